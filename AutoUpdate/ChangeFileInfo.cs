/*
 * Plain data record for one application file that changes during an update: where to download it,
 * its absolute and relative local paths, its size and the kind of change.
 */
using System.IO;

namespace AutoUpdate
{
    /// <summary>
    /// 应用文件状态变化信息
    /// </summary>
    public class ChangeFileInfo
    {
        //文件下载地址 
        private string downloadUrl = string.Empty;
        public string DownloadUrl
        {
            get { return downloadUrl; }
            set { downloadUrl = value; }
        }

        //本地文件绝对路径
        private string localFullPath = string.Empty;
        public string LocalFullPath
        {
            get { return localFullPath; }
            set { localFullPath = value; }
        }

        //本地文件路相对对路径
        private string localRelativePath = string.Empty;
        public string LocalRelativePath
        {
            get { return localRelativePath; }
            set { localRelativePath = value; }
        }

        //文件大小
        private long size = 0;
        public long Size
        {
            get { return size; }
            set { size = value; }
        }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get
            {
                // Derived from the absolute path on each read, e.g. "C:\App\Bin\a.dll" gives
                // "a.dll". An empty path gives an empty name.
                return Path.GetFileName(localFullPath);
            }
        }

        //文件的状态类型
        private ChangeType changeType = ChangeType.Delete;
        public ChangeType ChangeType
        {
            get { return changeType; }
            set { changeType = value; }
        }
    }
}
