/*
 * Writes through FxLog into a fresh temp folder and reads back the day's log file, checking the
 * exact layout of each entry type, that entries under the chosen level are dropped though the
 * write still returns true, and when DeleteLog prunes old files.
 */
using System;
using System.IO;
using System.Reflection;
using WeltaLix;
using Xunit;

namespace Tests
{
    public class WeltaLixTests
    {
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fxlog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The tests expect entries in a file named for the current local date, yyyy-MM-dd.log,
        /// inside the given folder.
        /// </summary>
        static string TodayLog(string dir) => Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log");

        [Fact]
        public void WritesEachEntryTypeInItsLayout()
        {
            string dir = NewDir();
            var log = new FxLog(FxLogType.Debug, dir);
            MethodBase mb = MethodBase.GetCurrentMethod();

            Assert.True(log.WriteDebugLog("调试", true, mb));
            Assert.True(log.WriteWarmLog("warm", mb));
            Assert.True(log.WriteErrorLog("error"));
            Assert.True(log.WriteExceptionLog(new InvalidOperationException("boom")));
            // A null exception returns false and writes nothing, since the anchored pattern below
            // allows no fifth entry.
            Assert.False(log.WriteExceptionLog(null));

            // Each entry opens with 15 dashes, the HH:mm:ss time, 17 dashes and CRLF.
            const string head = @"-{15}\d\d:\d\d:\d\d-{17}\r\n";
            const string method = "\r\n方法：Tests.WeltaLixTests.WritesEachEntryTypeInItsLayout";
            // The labels are result (成功 success, 失败 failure), method and details; Debug with true
            // gets a success result and the method's full type and name, Warm the method without a
            // result, Error only details, and Exception a failure result, the message and a blank
            // line.
            Assert.Matches("^" + head + "【Debug】\r\n结果：成功" + method + "\r\n详情：调试\r\n"
                + head + "【Warm】" + method + "\r\n详情：warm\r\n"
                + head + "【Error】\r\n详情：error\r\n"
                + head + "【Exception】\r\n结果：失败\r\n详情：boom\r\n\r\n$", File.ReadAllText(TodayLog(dir)));
        }

        [Fact]
        public void SkipsEntriesBelowItsLevel()
        {
            string dir = NewDir();
            var log = new FxLog(FxLogType.Error, dir);

            // At Error level the Debug and Warm calls still return true though nothing is written.
            Assert.True(log.WriteDebugLog("debug"));
            Assert.True(log.WriteWarmLog("warm"));
            Assert.True(log.WriteErrorLog("error"));

            string text = File.ReadAllText(TodayLog(dir));
            Assert.DoesNotContain("debug", text);
            Assert.DoesNotContain("warm", text);
            Assert.Contains("详情：error", text);
        }

        [Fact]
        public void DeleteLogRemovesOldLogsOnlyWhenMoreThanFourFiles()
        {
            string dir = NewDir();
            DateTime old = DateTime.Now.AddDays(-3);
            string[] oldLogs = { "a.log", "b.LOG" };
            foreach (var name in oldLogs)
            {
                File.WriteAllText(Path.Combine(dir, name), "x");
                File.SetLastWriteTime(Path.Combine(dir, name), old);
            }
            File.WriteAllText(Path.Combine(dir, "old.txt"), "x");
            File.SetLastWriteTime(Path.Combine(dir, "old.txt"), old);
            File.WriteAllText(Path.Combine(dir, "new.log"), "x");
            File.SetLastWriteTime(Path.Combine(dir, "new.log"), DateTime.Now.AddDays(-2));

            var log = new FxLog(FxLogType.Debug, dir);
            Assert.True(log.DeleteLog());
            // With exactly four files nothing is removed, not even the three-day-old logs.
            Assert.Equal(4, Directory.GetFiles(dir).Length);

            File.WriteAllText(Path.Combine(dir, "fifth.log"), "x");
            Assert.True(log.DeleteLog());
            string[] left = Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName);
            Array.Sort(left, StringComparer.Ordinal);
            // With five files, a.log and b.LOG go, so the extension match ignores case; old.txt
            // stays as a non-log and new.log at two days stays, which puts the age cutoff between
            // two and three days.
            Assert.Equal(new[] { "fifth.log", "new.log", "old.txt" }, left);
        }
    }
}
