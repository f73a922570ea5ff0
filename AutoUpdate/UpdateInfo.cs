using System;

namespace AutoUpdate
{
    /// <summary>
    /// Either version is null when its element is missing or blank. CheckUpdateStatus proceeds only
    /// when both are set.
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// 当前版本号
        /// </summary>
        public Version AppVersion { get; set; }
        /// <summary>
        /// 最低支持的版本
        /// </summary>
        public Version MinVersion { get; set; }

    }
}
