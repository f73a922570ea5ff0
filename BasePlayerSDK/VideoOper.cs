/*
 * VideoOperInfo holds per-video playback and retry counters, and VideoOper holds process-wide
 * defaults for run ticks, retry count and retry span.
 */
namespace BasePlayerSDK
{
    public class VideoOperInfo
    {
        /// <summary>
        /// 录像文件播放开始时间
        /// </summary>
        public int VideoTime { get; set; } = 0;
        /// <summary>
        /// 录像文件播放总时间
        /// </summary>
        public int PlayTime { get; set; } = 0;
        /// <summary>
        /// 是否自动播放
        /// </summary>
        public bool AutoVideo { get; set; } = false;
        /// <summary>
        /// 是否停止
        /// </summary>
        public bool IsClose { get; set; } = false;
        /// <summary>
        /// 是否回退
        /// </summary>
        public bool IsBack { get; set; } = false;
        //控制毫秒
        public int VideoTicks { get; set; } = 0;

        public bool IsRetry { get; set; } = false;
        public int RetryNum { get; set; } = 0;
        public int RetryTicks { get; set; } = 0;
        public int RunTicks { get; set; } = 0;
    }

    public class VideoOper
    {
        /// <summary>
        /// These are public mutable statics, so a change is seen by every reader in the process.
        /// </summary>
        public static int RunTicks = 600;
        public static int RetryNums = 3;
        public static int RetrySpan = 10;
    }
}
