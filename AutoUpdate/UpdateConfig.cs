using System.Collections.Generic;
using System.Security.Cryptography;

namespace AutoUpdate
{
    /// <summary>
    /// 升级主配置文件
    /// </summary>
    public class UpdateConfig
    {
        /// <summary>
        /// 构造升级文件信息
        /// </summary>
        public UpdateConfig()
        { }

        /// <summary>
        /// 版本号
        /// </summary>
        private string currentVersion = string.Empty;

        /// <summary>
        /// 版本号
        /// </summary>
        public string CurrentVersion
        {
            // Kept as text. Update.GetVersionConfig reads CurrentVersion from the XML directly and
            // parses it into System.Version there.
            get { return currentVersion; }
            set { currentVersion = value; }
        }

        /// <summary>
        /// 最低支持的版本号
        /// </summary>
        private string minVersion = string.Empty;

        /// <summary>
        /// 版本号
        /// </summary>
        public string MinVersion
        {
            // Empty by default. Only UpdateInfo.MinVersion is compared against the running
            // version.
            get { return minVersion; }
            set { minVersion = value; }
        }

        /// <summary>
        /// 新版本相信特例
        /// </summary>
        private string special = string.Empty;

        /// <summary>
        /// 新版本相信特例
        /// </summary>
        public string Special
        {
            // Special and Elaborate default to empty strings, never null, unless the setter
            // assigns null.
            get { return special; }
            set { special = value; }
        }

        /// <summary>
        /// 新版本相信描述
        /// </summary>
        private string elaborate = string.Empty;

        /// <summary>
        /// 新版本相信描述
        /// </summary>
        public string Elaborate
        {
            get { return elaborate; }
            set { elaborate = value; }
        }

        /// <summary>
        /// All the updated file
        /// </summary>
        private List<UpdateFileInfo> fileInfoList = new List<UpdateFileInfo>();

        /// <summary>
        /// Starts as an empty list so callers can enumerate it without a null check, unless the
        /// setter assigns null.
        /// </summary>
        public List<UpdateFileInfo> FileInfoList
        {
            get { return fileInfoList; }
            set { fileInfoList = value; }
        }
    }
}
