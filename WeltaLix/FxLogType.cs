/*
 * Severity levels, compared by their numeric order to filter entries.
 */
using System;

namespace WeltaLix
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum FxLogType
    {
        Debug,
        Warm,
        Error,
        Exception
    }
}
