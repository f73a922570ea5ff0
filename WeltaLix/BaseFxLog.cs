namespace WeltaLix
{
    /// <summary>
    /// Base for log sinks; every method here does nothing and reports success, so a subclass that
    /// skips an override silently logs nothing.
    /// </summary>
    public class BaseFxLog
    {
        /// <summary>
        /// Minimum severity; entries whose type compares below this value are skipped by the text
        /// sink.
        /// </summary>
        public FxLogType LogLevel { get; set; }

        /// <summary>
        /// 创建日志
        /// </summary>
        /// <returns></returns>
        public virtual bool CreateLog()
        {
            return true;
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="fxLogInfo"></param>
        /// <returns></returns>
        public virtual bool WriteLog(FxLogInfo fxLogInfo)
        {
            return true;
        }

        /// <summary>
        /// 删除历史无用日志
        /// </summary>
        /// <returns></returns>
        public virtual bool DeleteLog()
        {
            return true;
        }




    }
}
