/*
 * Plain data record describing one file in an update: its name, path, last change time and version
 * as text, its length, and what kind of change applies to it. The properties only read and write
 * their backing fields, with no checks.
 */
using System;

namespace AutoUpdate
{
    public class UpdateFileInfo
    {
        private string fileName = string.Empty;
        private string filePath = string.Empty;
        private string lastChangeTime = string.Empty;
        private string version = string.Empty;
        private long length = 0;
        /// <summary>
        /// A new instance counts as ChangeType.Delete until ChangeType is set.
        /// </summary>
        private ChangeType changeType = ChangeType.Delete;

        public UpdateFileInfo() { }

        #region 公共属性

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        public string LastChangeTime
        {
            get { return lastChangeTime; }
            set { lastChangeTime = value; }
        }
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        public long Length
        {
            get { return length; }
            set { length = value; }
        }
        public ChangeType ChangeType
        {
            get { return changeType; }
            set { changeType = value; }
        }
        #endregion
    }
}
