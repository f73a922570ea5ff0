/*
 * Startup of the updater process: it decodes the command-line arguments that Update.StartUpdate or
 * Update.Restart build into static fields that the rest of the updater reads. The first argument
 * selects the mode. "update" and "reupdate" need exactly six arguments, "restart" exactly three,
 * and any other shape leaves the fields empty. Restart mode relaunches the host program at once
 * through ReStart. The update modes leave the fields set and the application running, and when the
 * host name, update folder or program folder is still missing the application shuts down.
 */
using System;
using System.Data;
using System.Text;
using System.Windows;
using System.IO;
using System.Diagnostics;

namespace AutoUpdate
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        public delegate void OnFinished(bool hasError);
        /// <summary>
        /// Static callback slot whose argument reports whether the update ended with an error.
        /// </summary>
        public static OnFinished Finished;

        /// <summary>
        /// 需要执行退出的宿主程序名称
        /// </summary>
        public static string callExeName = string.Empty;
        /// <summary>
        /// 更新文件目录
        /// </summary>
        public static string updateFileDir = string.Empty;
        /// <summary>
        /// 主程序 目录
        /// </summary>
        public static string appDir = string.Empty;
        /// <summary>
        /// 更新文件来源
        /// </summary>
        public static string webPath = string.Empty;
        /// <summary>
        /// Parsed from the sixth argument. Update.StartUpdate passes false when it retries an
        /// earlier download.
        /// </summary>
        public static bool showConfirm = false;

        /// <summary>
        /// Holds the first argument ("update", "reupdate" or "restart") once it matches a
        /// recognised form, and stays empty otherwise.
        /// </summary>
        public static string operation = string.Empty;

        /// <summary>
        /// 程序初始化时，做几次判断，当是下载更新时，开启软件进行更新
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                if (e != null && e.Args != null && e.Args.Length > 0)
                {
                    // The exact count matters: indexes 1 to 5 are the host name, update folder,
                    // program folder, web path and confirm flag, in the order Update.StartUpdate
                    // writes them.
                    if ((e.Args[0] == "update" || e.Args[0] == "reupdate") &&
                        e.Args.Length == 6)
                    {
                        //升级状态------[operation,hostname，updateFileDir，hoseDir，downPath]                          
                        operation = e.Args[0];
                        // Each text argument is Base64 of UTF-8. Invalid Base64 throws and lands
                        // in the catch below, which only shows the message.
                        callExeName = Encoding.UTF8.GetString(Convert.FromBase64String(e.Args[1]));
                        updateFileDir = Encoding.UTF8.GetString(Convert.FromBase64String(e.Args[2]));
                        appDir = Encoding.UTF8.GetString(Convert.FromBase64String(e.Args[3]));
                        webPath = Encoding.UTF8.GetString(Convert.FromBase64String(e.Args[4]));
                        showConfirm = Convert.ToBoolean(e.Args[5]);

                    }
                    else if (e.Args[0] == "restart" && e.Args.Length == 3)
                    {
                        operation = e.Args[0];
                        callExeName = Encoding.UTF8.GetString(Convert.FromBase64String(e.Args[1]));
                        appDir = Encoding.UTF8.GetString(Convert.FromBase64String(e.Args[2]));

                        // The relaunch happens before the check below. Restart mode never sets
                        // updateFileDir, so that check also shuts down.
                        ReStart(true);
                    }
                }

                //程序参数错误,则直接退出
                if (string.IsNullOrEmpty(callExeName) || string.IsNullOrEmpty(updateFileDir) ||
                    string.IsNullOrEmpty(appDir))
                {
                    // Unrecognised modes and wrong argument counts reach here, because those paths
                    // leave the fields empty.
                    App.Current.Shutdown();
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// 重新启动宿主程序
        /// </summary>
        /// <param name="restart"></param>
        public static void ReStart(bool restart)
        {
            try
            {
                // Nothing happens when no host name was parsed, so the application stays open in
                // that case.
                if (!string.IsNullOrEmpty(callExeName))
                {
                    if (restart)
                    {
                        // The host is found as appDir plus callExeName with ".exe", e.g.
                        // "C:\App\Bin" and "Host" give "C:\App\Bin\Host.exe". If that file is
                        // missing, only the shutdown happens.
                        string masterPath = Path.Combine(appDir, callExeName + ".exe");
                        if (File.Exists(masterPath))
                        {
                            ProcessStartInfo modInfo = new ProcessStartInfo(masterPath);
                            modInfo.UseShellExecute = true;
                            modInfo.WorkingDirectory = appDir;
                            Process.Start(modInfo);
                        }
                    }
                    App.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                // A launch failure is shown to the user, and the Shutdown call after Process.Start
                // is then skipped.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
