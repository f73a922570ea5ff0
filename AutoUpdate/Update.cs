/*
 * Fetches updateConfig.xml from a web location, compares its versions with the running program's
 * product version, and hands off to a copied AutoUpdate.exe with encoded arguments.
 * CheckWebCanAccess must run first, because it stores the URL and the downloaded XML in static
 * fields that CheckUpdateStatus reads. CheckUpdateStatus then clears those fields in its finally
 * block, so each check needs a fresh CheckWebCanAccess call. The numeric codes that
 * CheckUpdateStatus and StartUpdate return are turned into messages by GetLastError. Restart
 * launches the updater in the three-argument restart form that App.OnStartup accepts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Windows;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Windows.Media.Animation;

namespace AutoUpdate
{
    /// <summary>
    /// 程序更新
    /// </summary>
    public class Update
    {
        /// <summary>
        /// Set by CheckWebCanAccess and cleared after each CheckUpdateStatus. Together with xmlcont
        /// it is the state shared between those two calls.
        /// </summary>
        private static string configUrl;
        private static string xmlcont;
        /// <summary>
        /// Set by StartUpdate and Restart to the folder of the entry executable. GetLastError's
        /// 1007 message builds paths from it and from updateFileDir.
        /// </summary>
        private static string appDir;
        private static string updateFileDir;

        /// <summary>
        /// Filled by GetVersionConfig from the YunIPs node, and left unchanged when that node is
        /// missing.
        /// </summary>
        private static List<ConfigIP> _ips;
        /// <summary>
        /// 配置的IP
        /// </summary>
        public static List<ConfigIP> Ips
        {
            get { return _ips; }
            set { _ips = value; }
        }

        private static string _callExeName;
        public static string CallExeName
        {
            get
            {
                // Derived once from the entry assembly's location and then cached, e.g.
                // "C:\App\Host.exe" yields "Host". Replace removes every ".exe" occurrence in the
                // file name, not only the extension.
                if (string.IsNullOrEmpty(_callExeName))
                {
                    _callExeName = Assembly.GetEntryAssembly().Location.Substring(
                                    Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar) + 1).Replace(".exe", "");
                }
                return _callExeName;
            }
        }

        /// <summary>
        /// 检查WEB是否可用
        /// </summary>
        /// <param name="webUrl">网站根路径</param>
        /// <returns></returns>
        public static bool CheckWebCanAccess(string webUrl)
        {
            try
            {
                if (string.IsNullOrEmpty(webUrl))
                    return false;
                // Stored before the download so that CheckUpdateStatus can later validate it as a
                // Uri.
                configUrl = webUrl;
                string updatePath = Path.Combine(configUrl, "updateConfig.xml");
                // GetUpdateXml reports network errors in a message box and returns empty text, so
                // a failed fetch gives false here instead of an exception.
                xmlcont = GetUpdateXml(updatePath);
                //是否获取到升级内容
                return !string.IsNullOrWhiteSpace(xmlcont);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the codes from CheckUpdateStatus and StartUpdate to user text, and any unlisted
        /// code gives the default unknown-error text. Only 1007 reads state: the appDir and
        /// updateFileDir left by the last StartUpdate.
        /// </summary>
        public static string GetLastError(uint errorCode)
        {
            string error = "未知异常";

            switch (errorCode)
            {
                //1000 升级配置错误
                case 1000:
                    error = "传入的配置文件路径错误,不能转变为url";
                    break;
                //1001 升级配置文件获取失败
                case 1001:
                    error = "获取升级配置文档失败";
                    break;
                //1002 不需要升级
                case 1002:
                    error = "当前程序已经是最新的，没必要更新";
                    break;
                //1003升级成功
                case 1003:
                    error = "程序检查完成，更新";
                    break;
                //1004当前程序版本太低，不满足最低升级要求
                case 1004:
                    error = "当前程序版本太低，不满足最低升级要求";
                    break;
                //1005升级配置中版本出现为空异常
                case 1005:
                    error = "获取升级配置中版本出现为空异常";
                    break;
                //1006缺少升级文件
                case 1006:
                    error = "缺失升级文件AutoUpdate";
                    break;
                //1007 升级文件内容没有
                case 1007:
                    // Parent of appDir, e.g. "C:\App" for "C:\App\Bin", which is where StartUpdate
                    // keeps the Update folder.
                    string appParentDir = appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar));

                    error = "该版本已经升级，但替换文件时出现错误" + "\r\n你可以在步骤1、2选择一个办法完成升级:" +
                        "\r\n1、复制【" + updateFileDir + "\\New】中的文件，粘贴到【" + appDir + "】中完成升级" +
                        "\r\n2、或者删除【" + appParentDir + "\\Update】文件夹重新升级";
                    break;
                //1008 临时文件生成错误
                case 1008:
                    error = "生成升级临时文件时，发生错误";
                    break;
                //1009 操作类型错误
                case 1009:
                    error = "未知的操作类型";
                    break;
            }

            return error;
        }

        /// <summary>
        /// 检查更软件更新
        /// </summary>
        /// <param name="showConfirm">是否显示更新确认</param> 
        /// <returns>返回错误码</returns>
        public static uint CheckUpdateStatus(bool showConfirm)
        {
            try
            {
                //检查网站地址是否正确
                try
                {
                    // Parses configUrl only to test that it is an absolute URI. An empty or
                    // relative value throws and yields 1000.
                    Uri uri = new Uri(configUrl);
                }
                catch (Exception)
                {
                    return 1000;
                }

                //is have update config file         
                if (string.IsNullOrEmpty(xmlcont))
                    return 1001; //get xml fail

                // XML or version text that cannot be parsed throws here. With no catch in this
                // method, the exception reaches the caller after the finally block clears the
                // shared fields.
                UpdateInfo update = GetVersionConfig(xmlcont);

                //is have version
                if (update.AppVersion != null && update.MinVersion != null)
                {
                    // Compares against the entry assembly's ProductVersion. Example: current 1.2
                    // with MinVersion 1.0 and CurrentVersion 1.3 passes both checks and reaches
                    // StartUpdate, current 0.9 gives 1004, and current 1.3 or higher gives 1002.
                    Version vCurrent = new Version(FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion);
                    if (vCurrent < update.MinVersion)
                    {
                        return 1004;
                    }

                    if (vCurrent >= update.AppVersion)
                    {
                        return 1002; //never updated
                    }
                    else
                    {
                        return StartUpdate(update, xmlcont, configUrl, showConfirm); //run update program
                    }
                }
                else
                    return 1005;//esits version is null error
            }
            finally
            {
                // Cleared on every exit path, so a later call without a new CheckWebCanAccess gets
                // 1000 from the empty URL.
                configUrl = string.Empty;
                xmlcont = string.Empty;
            }
        }

        /// <summary>
        /// 启动更新端
        /// </summary>
        /// <param name="updateInfo"></param>
        /// <param name="xmlcont"></param>
        /// <param name="webPath"></param>
        /// <param name="showConfirm"></param>
        private static uint StartUpdate(UpdateInfo updateInfo, string xmlcont, string webPath, bool showConfirm)
        {
            try
            {
                //退出主程序
                Process currentProcess = Process.GetCurrentProcess();
                // Counts processes that share this process's name. When more than one is running,
                // this one exits with code -2 instead of starting an update.
                Process[] sameNameProcesses = Process.GetProcessesByName(currentProcess.ProcessName);

                if (sameNameProcesses.Length > 1)
                {
                    Environment.Exit(-2);
                    return 1002; //不需要更新
                }

                //升级文件路径
                string exePath = Assembly.GetEntryAssembly().Location;

                // appDir becomes the folder of the entry executable, e.g. "C:\App\Bin\Host.exe"
                // gives "C:\App\Bin".
                appDir = Path.Combine(new string[] { exePath.Substring(0, exePath.LastIndexOf(Path.DirectorySeparatorChar)) });
                string updateTemp = Path.Combine(appDir, "AutoUpdate.exe");
                if (!File.Exists(updateTemp)) return 1006; //缺失升级文件

                // The Update folder goes beside appDir, in its parent: "C:\App\Bin" gives
                // "C:\App\Update". When no separator is found after the first character, it falls
                // back to a subfolder of appDir.
                int updateFileindex = appDir.LastIndexOf(Path.DirectorySeparatorChar);
                if (updateFileindex > 0)
                {
                    updateFileDir = Path.Combine(appDir.Substring(0, updateFileindex + 1), "Update");
                }
                else
                {
                    updateFileDir = Path.Combine(appDir, "Update");
                }

                if (Directory.Exists(updateFileDir))
                {
                    DirectoryInfo updateDirInfo = new DirectoryInfo(updateFileDir);
                    // An Update folder last written before today is deleted and recreated empty,
                    // which drops version folders left from earlier days.
                    if (updateDirInfo.LastWriteTime.Date < DateTime.Now.Date)
                    {
                        Directory.Delete(updateFileDir, true);
                        Directory.CreateDirectory(updateFileDir);
                    }
                }

                //版本号文件夹
                updateFileDir = Path.Combine(updateFileDir, CallExeName, updateInfo.AppVersion.ToString());
                //升级文件
                string updateTempCopy = Path.Combine(updateFileDir, "AutoUpdate.exe");
                // Selects the updater's mode: "update" for a first download or "reupdate" to retry
                // an earlier one. It becomes the first argument that App.OnStartup checks.
                string type = string.Empty;

                //本地升级动态库已经存在
                //可能的原因：1更新权限不足2全是更新包下载不完整

                string updateNewDll = Path.Combine(updateFileDir, "New");
                if (Directory.Exists(updateFileDir) && Directory.Exists(updateNewDll) &&
                    Directory.GetFiles(updateNewDll).Length > 0)
                {
                    if (MessageBox.Show("升级文件已经下载到本地，但替换文件时出现错误,是否重试", "升级提示",
                        MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        //当用360、QQ、免费等杀毒时存放进去运行异常
                        //360tray QQPCTray  KSafeTray

                        string runs = string.Empty;
                        // Looks for three tray processes of protection software by process name.
                        // Each one found adds its display name to a comma-led list.
                        if (Process.GetProcessesByName("360Tray").Length > 0)
                        {
                            runs += ",360安全卫士";
                        }
                        if (Process.GetProcessesByName("QQPCTray").Length > 0)
                        {
                            runs += ",腾讯安全管家";
                        }
                        if (Process.GetProcessesByName("KSafeTray").Length > 0)
                        {
                            runs += ",金山卫士";
                        }

                        if (!string.IsNullOrEmpty(runs))
                        {
                            // Substring(1) drops the leading comma. OK ends with 1007, while
                            // Cancel continues the retry without the confirmation step.
                            if (MessageBox.Show("系统检测到防护软件，请暂时退出" + runs.Substring(1) + "，再重试升级" +
                                               Environment.NewLine + Environment.NewLine + "点击【确定】，退出本次升级" +
                                               Environment.NewLine + "点击【取消】，继续升级", "升级提示",
                                MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                            {
                                type = "reupdate";
                                showConfirm = false;
                            }
                            else
                            {
                                return 1007; //防护软件不升级
                            }

                        }
                        else
                        {
                            // With no such process running, the retry proceeds directly and also
                            // skips the confirmation.
                            type = "reupdate";
                            showConfirm = false;
                        }
                    }
                    else
                    {
                        // Declining the retry reports 1007, whose message tells the user how to
                        // finish the copy by hand.
                        return 1007; // 失败，没授权，重试不了
                    }
                }
                else //第一次下载更新包
                {
                    type = "update";
                    //创建升级文件夹
                    Directory.CreateDirectory(updateFileDir);
                    string tempXmlFile = Path.Combine(updateFileDir, "updateConfig.xml");
                    // The downloaded XML is saved in the version folder next to the copied
                    // updater.
                    File.WriteAllText(tempXmlFile, xmlcont);
                    //拷贝升级文件
                    File.Copy(Path.Combine(appDir, "AutoUpdate.exe"), updateTempCopy, true);
                }

                if (!string.IsNullOrEmpty(type))
                {
                    //当前进程是更新进程，而更新文件也在该路径下，可能会被破坏
                    //所以  拷贝文件到其他路径下
                    ProcessStartInfo startInfo = new ProcessStartInfo(updateTempCopy);
                    startInfo.UseShellExecute = true;
                    startInfo.WorkingDirectory = updateTempCopy.Substring(0, updateTempCopy.LastIndexOf(Path.DirectorySeparatorChar));
                    // Builds the six arguments App.OnStartup expects for update and reupdate.
                    // Names and paths are Base64 of UTF-8, so spaces in paths cannot split them
                    // into extra arguments. showConfirm is written as "True" or "False", which
                    // Convert.ToBoolean reads back.
                    startInfo.Arguments = type + " " +
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(CallExeName)) + " " +
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(updateFileDir)) + " " +
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(appDir)) + " " +
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(webPath)) + " " +
                        showConfirm.ToString();
                    Process.Start(startInfo);
                    // 1003 is returned once the updater process has been started.
                    return 1003;
                }
                else
                {
                    return 1009; // 操作类型错误
                }
            }
            catch (Exception ex)
            {
                // Any failure while deleting, creating, writing, copying or launching is shown to
                // the user and reported as 1008.
                MessageBox.Show("生成升级临时文件时，发生错误：" + ex.Message);
                return 1008; // 无法生成临时文件
            }
        }
        /// <summary>
        /// 访问远程文件
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>配置文件内容</returns>
        private static string GetUpdateXml(string url)
        {
            HttpWebResponse myResp = null;
            StreamReader myReader = null;
            try
            {
                //打开远
                HttpWebRequest myReq = (HttpWebRequest.Create(url)) as HttpWebRequest;
                myReq.Method = "Get";
                // Timeout is in milliseconds, so the request gives up after eight seconds.
                myReq.Timeout = 8000;
                myResp = (HttpWebResponse)myReq.GetResponse();
                ///获取远方流
                myReader = new StreamReader(myResp.GetResponseStream(), Encoding.UTF8);
                //读远方流
                return myReader.ReadToEnd();
            }
            catch (Exception ex)
            {
                // Any failure, including a timeout or an HTTP error status, is shown in a message
                // box and returns empty text, which CheckWebCanAccess treats as no configuration.
                MessageBox.Show("访问网络时，发生错误：" + ex.Message);
                return string.Empty;
            }
            finally
            {
                // The reader and then the response are closed in finally, so both are released
                // whether reading succeeds or fails.
                if (myReader != null)
                {
                    //关闭文件
                    myReader.Close();
                    myReader.DiscardBufferedData();
                    myReader.Dispose();
                    myReader = null;
                }
                if (myResp != null)
                {
                    myResp.Close();
                    myResp = null;
                }
            }
        }

        /// <summary>
        /// 获取当前和最低支持的版本
        /// </summary>
        /// <returns>版本信息</returns>
        private static UpdateInfo GetVersionConfig(string cont)
        {
            UpdateInfo update = new UpdateInfo();

            XmlDocument doc = new XmlDocument();
            // With no resolver, the document does not fetch external resources that the XML
            // references while it loads.
            doc.XmlResolver = null;
            doc.LoadXml(cont);

            //读取升级当前版本
            XmlNode node = doc.SelectSingleNode("//UpdateConfig/CurrentVersion");
            // A missing node or blank text leaves the version null, which CheckUpdateStatus
            // reports as 1005. Malformed text makes new Version throw.
            if (node != null)
            {
                string appVersion = node.InnerText;
                update.AppVersion = !string.IsNullOrWhiteSpace(appVersion) ? new Version(appVersion) : null;
            }

            //读取支持最低升级版本
            node = doc.SelectSingleNode("//UpdateConfig/MinVersion");
            if (node != null)
            {
                string appVersion = node.InnerText;
                update.MinVersion = !string.IsNullOrWhiteSpace(appVersion) ? new Version(appVersion) : null;
            }

            //读取云端的IP
            node = doc.SelectSingleNode("//UpdateConfig/YunIPs");
            if (node != null)
            {
                // XmlSerializer for List<ConfigIP> expects a root named ArrayOfConfigIP, so the
                // children of YunIPs are wrapped in that element. For example, two ConfigIP
                // children yield a list of two entries.
                string nodeXml = "<ArrayOfConfigIP>" + node.InnerXml + "</ArrayOfConfigIP>";
                using (StringReader sreader = new StringReader(nodeXml))
                {
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ConfigIP>));
                    Ips = xmlSerializer.Deserialize(sreader) as List<ConfigIP>;
                }
            }
            return update;
        }


        /// <summary>
        /// 重新启动程序
        /// </summary>
        public static void Restart()
        {
            //退出主程序
            Process currentProcess = Process.GetCurrentProcess();
            // The same single-instance rule as StartUpdate: when another process with the same
            // name is running, this one exits with code -2.
            Process[] sameNameProcesses = Process.GetProcessesByName(currentProcess.ProcessName);

            if (sameNameProcesses.Length > 1)
            {
                Environment.Exit(-2);
            }

            //升级文件路径
            string exePath = Assembly.GetEntryAssembly().Location;

            // AutoUpdate.exe is launched directly from appDir rather than from a version folder,
            // because restart mode only relaunches the host and shuts down.
            appDir = Path.Combine(new string[] { exePath.Substring(0, exePath.LastIndexOf(Path.DirectorySeparatorChar)) });
            string updateTemp = Path.Combine(appDir, "AutoUpdate.exe");

            ProcessStartInfo startInfo = new ProcessStartInfo(updateTemp);
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = updateTemp.Substring(0, updateTemp.LastIndexOf(Path.DirectorySeparatorChar));
            // The two Base64 values after "restart" match the three-argument branch in
            // App.OnStartup.
            startInfo.Arguments = "restart " +
                Convert.ToBase64String(Encoding.UTF8.GetBytes(CallExeName)) + " " + Convert.ToBase64String(Encoding.UTF8.GetBytes(appDir));
            Process.Start(startInfo);
        }
    }
}
