namespace FxPlayer
{
    /// <summary>
    /// Default save folders end with a backslash and contain no dot, so CreateDirectory creates
    /// each folder as given. A value with a dot would lose its last segment.
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 1萤石服务平台 或 2熙菱平台
        /// </summary>
        public string UserType { get; set; }
        public string Appkey { get; set; }
        public string Secretey { get; set; }
        /// <summary>
        /// 回看平台账号
        /// </summary>
        public string YSuser { get; set; }
        /// <summary>
        /// 回看平台密码
        /// </summary>
        public string YSpassword { get; set; }
        /// <summary>
        /// 萤石平台返回来的token
        /// </summary>
        public string YsAccessToken { get; set; }
        /// <summary>
        /// 截图保存地址
        /// </summary>
        public string SnapPath { get; set; } = @"D:\dradatix\image\";
        /// <summary>
        /// 录像保存地址
        /// </summary>
        public string VideoPath { get; set; } = @"D:\dradatix\video\";
    }
}
