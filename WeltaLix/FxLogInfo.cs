namespace WeltaLix
{
    /// <summary>
    /// One log entry; a null Result omits the outcome line, and an empty MethodName omits the
    /// method line.
    /// </summary>
    public class FxLogInfo
    {
        /// <summary>
        /// 日志内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 方法名称
        /// </summary>
        public string MethodName { get; set; }
        /// <summary>
        /// 执行结果
        /// </summary>
        public bool? Result { get; set; }
        /// <summary>
        /// 日志类型
        /// </summary>
        public FxLogType LogType { get; set; }

    }
}
