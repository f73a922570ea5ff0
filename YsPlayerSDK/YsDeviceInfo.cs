namespace YsPlayerSDK
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public class YsDeviceInfo
    {
        /// <summary>
        /// 设备序列
        /// </summary>
        public string DeviceSn { get; set; } = string.Empty;

        /// <summary>
        /// 设备Id 
        /// </summary>
        public string DeviceId { get; set; } = string.Empty;

        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; } = string.Empty;

        /// <summary>
        /// 设备编号
        /// </summary>
        public string DeviceNum { get; set; } = string.Empty;


        /// <summary>
        /// 通道名称
        /// </summary>
        public string PassageWayName { get; set; } = string.Empty;

        /// <summary>
        /// 播放密码
        /// </summary>
        public string Verification { get; set; } = "ABCDEF";


        /// <summary>
        /// 通道号
        /// </summary>
        public int ChannelNo { get; set; } = 0;

        /// <summary>
        /// 清晰度 1：流畅 2：标准 3：高清 4：超清
        /// </summary>
        public int VideoLevel { get; set; } = 1;

        /// <summary>
        /// 是否加密
        /// </summary>
        public bool IsJiaMi { get; set; } = false;

        /// <summary>
        /// 撤防状态 默认0 (0：布防，1：撤防，8：部分布防)
        /// </summary>
        public int Defence { get; set; } = 0;

        /// <summary>
        /// 是否在线
        /// </summary>
        public bool IsOnline { get; set; } = true;

        /// <summary>
        /// 是否分享和过期 1 分享未过期 2 未分享已过期 3 分享已过期
        /// </summary>
        public int IsExpire { get; set; } = 0;

        /// <summary>
        /// 0 未分享 1 分享
        /// </summary>
        public int IsShare { get; set; } = 0;
    }
}
