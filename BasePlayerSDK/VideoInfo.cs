using System;
using System.Collections.Generic;

namespace BasePlayerSDK
{
    /// <summary>
    /// Adds channel list and recording playback options to the basic device info.
    /// </summary>
    public class ShowVideoInfo : VideoInfo
    {
        /// <summary>
        /// 摄像头通道
        /// </summary>
        public List<PassageWayInfo> CameraNosAndName { get; set; }
        /// <summary>
        /// 录像文件播放开始时间
        /// </summary>
        public int VideoTime { get; set; } = 0;
        /// <summary>
        /// 录像文件播放总时间
        /// </summary>
        public int PlayTime { get; set; } = 10;
        /// <summary>
        /// 是否自动播放
        /// </summary>
        public bool AutoVideo { get; set; } = false;
        /// <summary>
        /// 是否停止
        /// </summary>
        public bool IsClose { get; set; } = true;
        /// <summary>
        /// 是否回退
        /// </summary>
        public bool IsBack { get; set; } = false;
    }
    /// <summary>
    /// One channel of a device and what it is doing now.
    /// </summary>
    public class PassageWayInfo
    {
        /// <summary>
        /// 通道名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 通道号
        /// </summary>
        public string No { get; set; } = string.Empty;
        /// <summary>
        /// 通道状态 0 停止 1 正在播放 2正在监听 3 正在对讲
        /// </summary>
        public int Stat { get; set; } = 0;
    }
    /// <summary>
    /// Connection details for one device channel; Type 1 is live view, 2 is a recording file.
    /// </summary>
    public class VideoInfo
    {
        /// <summary>
        /// 视频类型 1 直播 2 录像文件
        /// </summary>
        public int Type { get; set; } = 1;
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string DeviceSn { get; set; } = string.Empty;
        /// <summary>
        /// 设备密码
        /// </summary>
        public string Password { get; set; } = string.Empty;
        /// <summary>
        /// 通道号
        /// </summary>
        public int ChannelNo { get; set; } = 0;
        /// <summary>
        /// Digest用户名
        /// </summary>
        public string User { get; set; } = string.Empty;
        /// <summary>
        /// Digest用户密码
        /// </summary>
        public string Upwd { get; set; } = string.Empty;
        /// <summary>
        /// 是否加密
        /// </summary>
        public bool IsJiaMi { get; set; } = false;
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; } = string.Empty;
        /// <summary>
        /// 设备唯一标识
        /// </summary>
        public string DeviceNum { get; set; } = string.Empty;
        /// <summary>
        /// 摄像头名称
        /// </summary>
        public string PWName { get; set; } = string.Empty;
    }
}
