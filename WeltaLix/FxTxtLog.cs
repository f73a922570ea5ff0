/*
 * Writes log entries as plain text, one file per day under LogDir. WriteLog filters by level,
 * formats the entry, then calls CreateLog, which ensures the directory and today's file exist and
 * stores that file's path in logPath for the append that follows. DeleteLog removes older .log
 * files from the same directory. Each public operation catches exceptions and reports failure as
 * false.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace WeltaLix
{
    /// <summary>
    /// 文本格式日志实现
    /// </summary>
    public class FxTxtLog : BaseFxLog
    {
        /// <summary>
        /// Path of the current day's file; it is only valid after CreateLog has run, which WriteLog
        /// does before each append.
        /// </summary>
        private string logPath;
        /// <summary>
        /// 日志目录
        /// </summary>
        public string LogDir { get; set; }

        /// <summary>
        /// 创建log
        /// </summary>
        /// <returns></returns>
        public override bool CreateLog()
        {
            try
            {
                // Without a directory there is nowhere to write, so the caller gets false.
                if (string.IsNullOrEmpty(LogDir)) return false;

                if (!Directory.Exists(LogDir))
                {
                    Directory.CreateDirectory(LogDir);
                }

                // The file name comes from today's date, so a write just after midnight goes to a
                // fresh yyyy-MM-dd.log file.
                this.logPath = Path.Combine(new string[] { this.LogDir, DateTime.Now.Date.ToString("yyyy-MM-dd") + ".log" });
                if (!File.Exists(logPath))
                {
                    // The stream from File.Create is disposed at once so the append in WriteLog
                    // can open the file.
                    using (File.Create(logPath)) { }
                }
                return true;
            }
            catch (Exception)
            {

                // Any IO or permission failure is reported as false rather than thrown.
                return false;
            }
        }



        /// <summary>
        /// 删除3天以上的历史日志
        /// </summary>
        public override bool DeleteLog()
        {
            bool result = true;
            string fileSaveUrl = this.LogDir;
            // The cutoff is the date three days back with the time dropped; if today is day 10,
            // files last written on day 7 or earlier qualify.
            DateTime beforeTime = DateTime.Now.AddDays(-3);
            beforeTime = beforeTime.Date;
            try
            {
                if (Directory.Exists(fileSaveUrl))
                {
                    // This count includes every file in the folder, not only .log files.
                    string[] files = Directory.GetFiles(fileSaveUrl);
                    // 当文件夹内多于4个文件时才执行删除
                    if (files.Length > 4)
                    {
                        foreach (var item in files)
                        {
                            if (File.Exists(item))
                            {
                                FileInfo fi = new FileInfo(item);
                                // Only .log files, matched case-insensitively, are deleted, judged
                                // by last write time rather than by the date in their name.
                                if (fi.Extension.ToLower()== ".log"&&DateTime.Compare(fi.LastWriteTime.Date, beforeTime) <= 0)
                                {
                                    File.Delete(item);
                                }
                            }
                        } 
                    }
                }

            }
            catch (Exception)
            {
                // A failure partway through keeps the deletions already made and reports false.
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 写log
        /// </summary>
        /// <param name="fxLogInfo"></param>
        public override bool WriteLog(FxLogInfo fxLogInfo)
        {
            try
            {

                if (fxLogInfo == null) return false;
                // Levels compare by enum order, so a type below LogLevel is a skipped write that
                // still counts as success.
                if (fxLogInfo.LogType < this.LogLevel) return true;
                string content = GetContentFromFxLogInfo(fxLogInfo);

                if (string.IsNullOrEmpty(content)) return false;
                // If the file cannot be created the entry is dropped and false is returned.
                if (CreateLog())
                {
                    // Append mode adds to the end of the day's file, and ReadWrite sharing lets
                    // other readers and writers keep the file open meanwhile.
                    var fileStream = new FileStream(logPath, System.IO.FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    try
                    {
                        
                        // The byte count matches the UTF-8 bytes just produced, so the whole
                        // entry, including its non-ASCII labels, is written.
                        fileStream.Write(Encoding.UTF8.GetBytes(content), 0, Encoding.UTF8.GetByteCount(content));
                        fileStream.Flush();
                    }
                    finally
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the entry text: a dashed header with the current time, the type in brackets,
        /// optional result and method lines, then the content, with lines separated by CRLF.
        /// </summary>
        private string GetContentFromFxLogInfo(FxLogInfo info)
        {
            if (info == null) return string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append("---------------");
            sb.Append(DateTime.Now.ToString("HH:mm:ss"));
            sb.Append("-----------------\r\n");
            sb.AppendFormat("【{0}】", info.LogType);
            // When Result is null no result line appears, as in entries from the overloads that
            // take no result.
            if (info.Result != null)
            {
                sb.Append("\r\n结果：");
                sb.Append(info.Result.Value ? "成功" : "失败");
            }
            if (!string.IsNullOrEmpty(info.MethodName))
            {
                sb.Append("\r\n方法：");
                sb.Append(info.MethodName);
            }
            sb.Append("\r\n详情：");
            sb.Append(info.Content);
            sb.Append("\r\n");
            return sb.ToString();
        }

    }
}
