using System;
using System.Collections.Generic;
using BasePlayerSDK;

namespace FxPlayer
{
    /// <summary>
    /// 萤石摄像头信息
    /// </summary>
    public class YsVideoInfo
    {
        /// <summary>
        /// 1回看视频
        /// 2直播回播
        /// </summary>
        public int Type { get; set; } = 1;
        /// <summary>
        /// 萤石设备序列号
        /// </summary>
        public string MonitorSn { get; set; }
        /// <summary>
        /// 预览监视器名字
        /// </summary>
        public string MonitorName { get; set; }
        /// <summary>
        /// 萤石摄像头密码 ABCDEF
        /// </summary>
        public string Pwd { get; set; } = "ABCDEF";
        /// <summary>
        /// 视频播放时间 秒
        /// 录像回放-视频时间
        /// 直播回放-变换时间：如1000，则录像播放到1000秒时，将播放画面1、2、3切换成画面4、5、6
        /// 仅在Time>0才有效
        /// </summary>
        public int VideoTime { get; set; } = 0;
        /// <summary>
        /// 播放账号下第一个视频通道信息
        /// </summary>
        public List<PassageWayInfo> PassageWay { get; set; }
        /// <summary>
        /// 视频播放完成后自动播放下一个视频
        /// </summary>
        public bool AutoVideo { get; set; } = false;
        /// <summary>
        /// true镜头播放结束后释放 true false
        /// </summary>
        public bool IsClose { get; set; } = true;
    }

}
