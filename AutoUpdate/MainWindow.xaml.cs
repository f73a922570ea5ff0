/*
 * Hosts the update UI and decides which files need updating. The constructor registers
 * UpdateFinish as App.Finished, which DownloadProgress calls to close this window and start
 * App.callExeName from App.appDir. On load, an "update" operation reads and deletes
 * updateConfig.xml from App.updateFileDir and builds the change list. A nonempty list is shown in
 * DownloadConfirm or DownloadProgress according to App.showConfirm, and an empty one closes the
 * window. A "reupdate" operation shows DownloadProgress with no list, which moves
 * updateFileDir\New into App.appDir.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace AutoUpdate
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Null until GetChangeFiles reads the config file; it is used only when the change list is
        /// nonempty, and that can happen only after it has loaded.
        /// </summary>
        private UpdateConfig updateConfig;
        private List<ChangeFileInfo> changeFileInfos;

        public MainWindow()
        {
            this.InitializeComponent();
            changeFileInfos = new List<ChangeFileInfo>();
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
            App.Finished = new App.OnFinished(UpdateFinish);
        }

        private void UpdateFinish(bool hasError)
        {
            // Dispatcher.Invoke is needed because App.Finished is called from the thread-pool
            // worker in DownloadProgress, and window calls must run on the UI thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.Close();

                String exePath = Path.Combine(App.appDir, App.callExeName + @".exe");
                var si = new ProcessStartInfo(exePath);
                si.UseShellExecute = true;
                si.WorkingDirectory = App.appDir;
                Process.Start(si);
            }));
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (App.operation == "update")
            {
                ///获取升级文件配置
                string updateConfigPath = Path.Combine(App.updateFileDir, "updateConfig.xml");
                GetChangeFiles(updateConfigPath);
                if (changeFileInfos != null && changeFileInfos.Count > 0)
                {
                    if (App.showConfirm)
                    {
                        DownloadConfirm downloadConfirm = new DownloadConfirm(updateConfig.CurrentVersion);
                        downloadConfirm.ChangeFileInfos = changeFileInfos;
                        mainContent.Children.Add(downloadConfirm);
                    }
                    else
                    {
                        DownloadProgress downloadProgress = new DownloadProgress(updateConfig.CurrentVersion);
                        downloadProgress.ChangeFileInfos = changeFileInfos;
                        mainContent.Children.Add(downloadProgress);
                    }
                }
                else
                {
                    // With no changes, including when the config file is missing, the window
                    // closes without starting the application.
                    this.Close();
                }
            }
            else if (App.operation == "reupdate")
            {
                DownloadProgress downloadProgress = new DownloadProgress(string.Empty);
                downloadProgress.ChangeFileInfos = null;
                this.mainContent.Children.Clear();
                mainContent.Children.Add(downloadProgress);
            }
        }
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            // Dragging with the left button anywhere in the window moves it.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Fills changeFileInfos with the config entries that differ from App.appDir; each holds
        /// the local path, the relative path and the size, and change entries also hold the
        /// download URL.
        /// </summary>
        private void GetChangeFiles(string updateConfigPath)
        {
            if (File.Exists(updateConfigPath))
            {
                updateConfig = Serializer.XmlDeserialize<UpdateConfig>(updateConfigPath, Encoding.UTF8);
                try
                {
                    // The config is deleted right after reading; a failed delete is ignored and
                    // the list is still built.
                    File.Delete(updateConfigPath);
                }
                catch (Exception)
                { }
                if (updateConfig != null && updateConfig.FileInfoList != null)
                {
                    foreach (var fileInfo in updateConfig.FileInfoList)
                    {
                        // FilePath is concatenated rather than combined, so it must start and end
                        // with a separator: appDir "C:\app", "\lib\" and "a.dll" give
                        // "C:\app\lib\a.dll".
                        var fullPath = AutoUpdate.App.appDir + fileInfo.FilePath + fileInfo.FileName;

                        ChangeFileInfo info = new ChangeFileInfo();
                        info.LocalFullPath = fullPath;
                        info.LocalRelativePath = fileInfo.FilePath;
                        info.Size = fileInfo.Length;

                        // A deletion is listed only when the local file exists; otherwise there is
                        // nothing to remove.
                        if (fileInfo.ChangeType == ChangeType.Delete)
                        {
                            info.ChangeType = ChangeType.Delete;
                            if (File.Exists(fullPath))
                            {
                                this.changeFileInfos.Add(info);
                            }
                        }
                        else
                        {
                            // The relative path is trimmed so that Path.Combine does not treat it
                            // as rooted and drop App.webPath.
                            info.DownloadUrl = Path.Combine(new string[] {
                                App.webPath, fileInfo.FilePath.Trim('\\', '/'), fileInfo.FileName });
                            info.ChangeType = ChangeType.Change;
                            if (File.Exists(fullPath))
                            {
                                //存在文件
                                var versionInfo = FileVersionInfo.GetVersionInfo(fullPath);
                                var localFileInfo = new FileInfo(fullPath);
                                // The local version is rebuilt from its four numeric parts because
                                // FileVersion is free text that Version may fail to parse.
                                if (versionInfo != null && !string.IsNullOrEmpty(versionInfo.FileVersion))
                                {
                                    //有版本号,取新版本作对比
                                    string localFileVersion = string.Format("{0}.{1}.{2}.{3}"
                                        , versionInfo.FileMajorPart
                                        , versionInfo.FileMinorPart
                                        , versionInfo.FileBuildPart
                                        , versionInfo.FilePrivatePart);
                                    Version newFileVersion = new Version(fileInfo.Version);
                                    Version localFileVersionObj = new Version(localFileVersion);
                                    if (localFileVersionObj < newFileVersion
                                        ||
                                        localFileInfo.LastWriteTime < Convert.ToDateTime(fileInfo.LastChangeTime))
                                    {
                                        this.changeFileInfos.Add(info);
                                    }
                                }
                                else
                                {
                                    //无版本号，最后修改日期作对比
                                    if (localFileInfo.LastWriteTime < Convert.ToDateTime(fileInfo.LastChangeTime))
                                    {
                                        // A file without a version is listed only when its last
                                        // write time is earlier than LastChangeTime, which
                                        // Convert.ToDateTime parses in the current culture.
                                        this.changeFileInfos.Add(info);
                                    }
                                }
                            }
                            else
                            {
                                //不存在文件
                                this.changeFileInfos.Add(info);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without the config file the list stays empty, so MainWindow_Loaded then closes
                // the window.
                MessageBox.Show("生成升级配置文档失败");
            }
        }
    }
}
