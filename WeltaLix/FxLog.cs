/*
 * Provides a process-wide logging front end: a static instance is created on first request, and
 * every write method packs its arguments into an FxLogInfo and hands it to the BaseFxLog held in
 * ifxLog. Both constructors set that backing logger to an FxTxtLog, so level filtering, file
 * creation and formatting all happen there. The bool from the backing logger is passed back to
 * callers unchanged.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;
namespace WeltaLix
{
    public class FxLog
    {
        /// <summary>
        /// Shared instance returned by both GetInstall overloads; it stays null until the first
        /// call to either one.
        /// </summary>
        private static FxLog fxLog;
        /// <summary>
        /// 初始化log实例 单例
        /// </summary>
        /// <param name="loglevel"></param>
        public static FxLog GetInstall(FxLogType loglevel, string path)
        {
            // Only the first call builds the instance, so a loglevel and path passed on any later
            // call are ignored and the existing logger is returned.
            if (fxLog == null)
            {
                fxLog = new FxLog(loglevel, path);
            }
            return fxLog;
        }
        /// <summary>
        /// 初始化log实例 单例
        /// </summary>
        public static FxLog GetInstall()
        {
            // If an instance already exists, even one built with a level and path, it is returned
            // as it is.
            if (fxLog == null)
            {
                fxLog = new FxLog();
            }
            return fxLog;
        }
        /// <summary>
        /// 无参构造
        /// </summary>
        public FxLog()
        {
            FxTxtLog fxTxtLog = new FxTxtLog();
            // No level is set here, so LogLevel keeps the enum default Debug and every entry type
            // passes the filter; files go to a log folder under the current directory.
            fxTxtLog.LogDir = Path.Combine(Environment.CurrentDirectory, "log");
            ifxLog = fxTxtLog;
        }
        public FxLog(FxLogType level, string path)
        {
            FxTxtLog fxTxtLog = new FxTxtLog();
            // A null or empty path falls back to the same log folder the parameterless constructor
            // uses.
            if (string.IsNullOrEmpty(path))
            {
                fxTxtLog.LogDir = Path.Combine(Environment.CurrentDirectory, "log");
            }
            else
            {
                fxTxtLog.LogDir = path;
            }
            // Entries whose type ranks below this level are skipped by FxTxtLog.WriteLog; with
            // Error, for example, the Debug and Warm calls return true without writing anything.
            fxTxtLog.LogLevel = level;
            ifxLog = fxTxtLog;
        }
        /// <summary>
        /// Backing logger set by either constructor and not reassigned afterwards; every write and
        /// delete call goes through it.
        /// </summary>
        private BaseFxLog ifxLog;
        /// <summary>
        /// 写Debug 日志
        /// </summary>
        /// <param name="log"></param>
        public bool WriteDebugLog(string log)
        {
            return ifxLog.WriteLog(new FxLogInfo()
           {
               LogType = FxLogType.Debug,
               Content = log
           });
        }
        /// <summary>
        /// 写error 日志
        /// </summary>
        /// <param name="log"></param>
        public bool WriteErrorLog(string log)
        {
            return ifxLog.WriteLog(new FxLogInfo()
            {
                LogType = FxLogType.Error,
                Content = log
            });
        }
        /// <summary>
        /// 写警告 日志
        /// </summary>
        /// <param name="log"></param>
        public bool WriteWarmLog(string log)
        {
            return ifxLog.WriteLog(new FxLogInfo()
            {
                LogType = FxLogType.Warm,
                Content =log
            });

        }
        /// <summary>
        /// 写Debug 日志
        /// </summary>
        /// <param name="log"></param>
        public bool WriteDebugLog(string log, bool result, MethodBase mb)
        {
            // Setting Result makes the text entry gain a success or failure line; the method name
            // is DeclaringType.FullName plus the member name, for example MyApp.Service.Run.
            return ifxLog.WriteLog(new FxLogInfo()
            {
                LogType = FxLogType.Debug,
                Content = log,
                Result = result,
                MethodName = string.Format("{0}.{1}", mb.DeclaringType.FullName, mb.Name),
            });
        }
        /// <summary>
        /// 写Debug 日志
        /// </summary>
        /// <param name="log"></param>
        public bool WriteDebugLog(string log, MethodBase mb)
        {
            return ifxLog.WriteLog(new FxLogInfo()
            {
                LogType = FxLogType.Debug,
                Content = log,
                MethodName = string.Format("{0}.{1}", mb.DeclaringType.FullName, mb.Name),
            });
        }
        /// <summary>
        /// 写error 日志
        /// </summary>
        /// <param name="log"></param>
        public bool WriteErrorLog(string log, MethodBase mb)
        {
            return ifxLog.WriteLog(new FxLogInfo()
            {
                LogType = FxLogType.Error,
                Content = log,
                MethodName = string.Format("{0}.{1}", mb.DeclaringType.FullName, mb.Name),
            });
        }
        /// <summary>
        /// 写警告 日志
        /// </summary>
        /// <param name="log"></param>
        public bool WriteWarmLog(string log, MethodBase mb)
        {
            return ifxLog.WriteLog(new FxLogInfo()
            {
                LogType = FxLogType.Warm,
                Content = log,
                MethodName = string.Format("{0}.{1}", mb.DeclaringType.FullName, mb.Name),
            });

        }
        /// <summary>
        /// 异常日志
        /// </summary>
        /// <param name="ex"></param>
        public bool WriteExceptionLog(Exception ex)
        {
            // A null exception writes nothing and reports false.
            if (ex == null) return false;
            // Message and stack trace are joined with CRLF into Content, and Result false marks
            // the entry as a failure.
            return ifxLog.WriteLog(new FxLogInfo()
            {
                LogType = FxLogType.Exception,
                Result = false,
                Content = string.Concat(ex.Message, "\r\n", ex.StackTrace),
            });
        }
        /// <summary>
        /// 写log
        /// </summary>
        /// <param name="logInfo"></param>
        /// <returns></returns>
        public bool WriteLog(FxLogInfo logInfo)
        {
            // Passes a caller-built record straight through; a null record makes FxTxtLog return
            // false.
            return ifxLog.WriteLog(logInfo);
        }
        /// <summary>
        /// 删除过期无效日志
        /// </summary>
        public bool DeleteLog()
        {
            // This class does not run clean-up by itself; callers decide when old files are
            // removed.
            return ifxLog.DeleteLog();
        }
    }

}
