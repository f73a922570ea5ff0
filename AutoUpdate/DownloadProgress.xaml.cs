/*
 * Applies a prepared file update to the application directory and shows its progress through
 * DownloadProgressVM. When the control loads, it kills running processes named App.callExeName,
 * backs up each listed local file under updateFileDir\Old and queues the Change entries. A
 * thread-pool worker then downloads the queued files one at a time with WebClient into
 * updateFileDir\New, waiting on evtPerDownload for each file and stopping early once a failed or
 * cancelled download sets evtDownload. If every queued file arrived, New is moved over App.appDir;
 * otherwise Old is moved back, and App.Finished receives the error flag. A "reupdate" run with no
 * list moves New straight into App.appDir.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace AutoUpdate
{
    /// <summary>
    /// DownloadProgress.xaml 的交互逻辑
    /// </summary>
    public partial class DownloadProgress : UserControl
    {
        /// <summary>
        /// Entries to apply; a null or empty list sends the Loaded handler to the "reupdate"
        /// branch, which does nothing for any other App.operation.
        /// </summary>
        public List<ChangeFileInfo> ChangeFileInfos { get; set; }
        private string updateFileDirOld = string.Empty;
        private string updateFileDirNew = string.Empty;

        /// <summary>
        /// Non-signaled while downloading may continue; the completion handler sets it on failure,
        /// which ends the worker loop and leaves the failed entry queued.
        /// </summary>
        private ManualResetEvent evtDownload = null;
        /// <summary>
        /// Set by DownloadFileCompleted, so the worker, which blocks after starting each
        /// asynchronous download, can go on to the next file.
        /// </summary>
        private ManualResetEvent evtPerDownload = null;

        private WebClient clientDownload = null;
        /// <summary>
        /// Change entries still to download; an entry is removed only after it downloads without
        /// error, so a nonempty list after the loop means the update failed.
        /// </summary>
        private List<ChangeFileInfo> downLoadFileList;
        private DownloadProgressVM downloadProgressVM;

        public DownloadProgress(string version)
        {
            this.InitializeComponent();

            downloadProgressVM = new DownloadProgressVM();
            this.DataContext = downloadProgressVM;
            downloadProgressVM.Version = version;

            this.Loaded += new RoutedEventHandler(DownloadProgress_Loaded);
        }

        private void DownloadProgress_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each running process named App.callExeName is killed and awaited before any of
                // its files are moved or replaced below.
                Process[] ps = Process.GetProcessesByName(App.callExeName);
                if (ps.Length > 0)
                {
                    foreach (Process p in ps)
                    {
                        p.Kill();
                        p.WaitForExit();
                    }
                }

                if (ChangeFileInfos != null && ChangeFileInfos.Count > 0)
                {
                    //移动文件
                    updateFileDirOld = Path.Combine(App.updateFileDir, "Old");
                    downloadProgressVM.MaxCount = ChangeFileInfos.Count;
                    downLoadFileList = new List<ChangeFileInfo>();

                    foreach (var info in ChangeFileInfos)
                    {
                        downloadProgressVM.CurrentCount++;

                        var path = updateFileDirOld + info.LocalRelativePath;
                        if (File.Exists(info.LocalFullPath))
                        {
                            downloadProgressVM.TitleName = "移动文件：";
                            // An existing backup with the same name is deleted first, because
                            // File.Move throws when the target exists.
                            if (File.Exists(path + info.FileName))
                            {
                                File.Delete(path + info.FileName);
                            }
                            Directory.CreateDirectory(path);

                            path += info.FileName;
                            downloadProgressVM.TitleContent = info.FileName;
                            if (info.FileName.EndsWith(".exe")/*主进程不能直接移动*/)
                            {
                                // Copying leaves the executable in App.appDir; CopyFiles later
                                // deletes it and puts the downloaded one in its place.
                                File.Copy(info.LocalFullPath, path, true);
                            }
                            else
                            {
                                File.Move(info.LocalFullPath, path);
                            }
                        }

                        // Delete entries stop here: moving a non-.exe file into Old has already
                        // removed it from App.appDir, and nothing is downloaded for it.
                        if (info.ChangeType == ChangeType.Change)
                        {
                            downLoadFileList.Add(info);
                        }
                    }
                    if (downLoadFileList.Count > 0)
                    {
                        // Created signaled and then reset, so the worker loop starts in the state
                        // that lets it keep downloading.
                        evtDownload = new ManualResetEvent(true);
                        evtDownload.Reset();

                        // MaxCount starts at 1 and the worker adds each file size, so files of 100
                        // and 300 bytes give 401, of which the downloads add up to 400.
                        downloadProgressVM.MaxCount = 1;
                        downloadProgressVM.CurrentCount = 0;
                        //下载
                        ThreadPool.QueueUserWorkItem(ProcDownload);
                    }
                    else
                    {
                        // Nothing to download means the list held only deletions, so the update
                        // ends with no error.
                        if (App.Finished != null)
                            App.Finished(false);
                    }
                }
                else
                {
                    if (App.operation == "reupdate")
                    {
                        bool err = false;
                        try
                        {
                            downloadProgressVM.MaxCount = 1;
                            downloadProgressVM.CurrentCount = 1;
                            // Moves the files already in New over App.appDir; any exception is
                            // passed to App.Finished as an error.
                            CopyFiles(Path.Combine(App.updateFileDir, "New"), App.appDir);
                        }
                        catch (Exception)
                        {
                            err = true;
                        }
                        finally
                        {
                            if (App.Finished != null)
                                App.Finished(err);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure during the backup shows a message, and App.Finished is not called.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread: it runs the download loop, then either applies New or
        /// restores Old.
        /// </summary>
        private void ProcDownload(object state)
        {

            downloadProgressVM.TitleName = "下载文件：";

            string newPath = Path.Combine(App.updateFileDir, "New");
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            evtPerDownload = new ManualResetEvent(false);

            foreach (var info in downLoadFileList)
            {
                downloadProgressVM.MaxCount += info.Size;
            }

            // Bytes already counted for the current file; the progress handler adds only the
            // difference, so reports of 40 and then 100 bytes add 40 and then 60.
            long beforecount = 0;

            try
            {

                // WaitOne(0) polls the event without blocking; the loop runs until the list is
                // empty or a failure sets evtDownload.
                while (!evtDownload.WaitOne(0, false))
                {
                    if (downLoadFileList.Count == 0)
                        break;

                    ChangeFileInfo info = downLoadFileList[0];
                    downloadProgressVM.TitleContent = info.FileName;

                    // Construct a WebClient instance
                    if (clientDownload != null)
                        clientDownload.Dispose();
                    // Each file gets a new WebClient, so handlers attached for one file do not
                    // fire for the next; the previous client is disposed first.
                    clientDownload = new WebClient();
                    // Add progress and completed event handlers
                    clientDownload.DownloadProgressChanged += delegate (object sender, DownloadProgressChangedEventArgs e)
                    {
                        try
                        {
                            downloadProgressVM.CurrentCount += (e.BytesReceived - beforecount);
                            beforecount = e.BytesReceived;
                        }
                        catch (Exception)
                        { }
                    };
                    clientDownload.DownloadFileCompleted += delegate (object sender, AsyncCompletedEventArgs e)
                    {
                        try
                        {
                            // Resetting here makes the byte counts of the next file start from
                            // zero.
                            beforecount = 0;
                            if (e.Error != null || e.Cancelled)
                                evtDownload.Set();//下载失败，停止下载并恢复旧文件
                            evtPerDownload.Set();
                        }
                        catch (Exception)
                        { }
                    };
                    // Reset before the download starts, so WaitOne below blocks until the
                    // completion handler for this file sets it.
                    evtPerDownload.Reset();

                    // Separators are trimmed from both ends because Path.Combine discards newPath
                    // when the second part is rooted.
                    var fileDir = Path.Combine(newPath, info.LocalRelativePath.Trim('\\', '/'));
                    if (!Directory.Exists(fileDir))
                    {
                        Directory.CreateDirectory(fileDir);
                    }
                    string tempFilePath = Path.Combine(fileDir, info.FileName);
                    // Start an async download
                    clientDownload.DownloadFileAsync(new Uri(info.DownloadUrl), tempFilePath, info.Size);
                    evtPerDownload.WaitOne();// 等待异步进度说完再延续主线程

                    //移除
                    if (!evtDownload.WaitOne(0, false))
                        downLoadFileList.Remove(info);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The last client is disposed even when the loop exits through an exception.
                if (clientDownload != null)
                {
                    clientDownload.Dispose();
                    clientDownload = null;
                }
            }


            bool err = false;
            try
            {
                // An empty list means every queued file downloaded, so New is moved over
                // App.appDir; if that throws, Old is moved back and the run is marked as an error.
                if (downLoadFileList.Count <= 0)
                {
                    try
                    {
                        //复制过来
                        downloadProgressVM.TitleName = "复制文件中...";
                        downloadProgressVM.TitleContent = string.Empty;

                        downloadProgressVM.MaxCount = 1;
                        downloadProgressVM.CurrentCount = 0;
                        CopyFiles(newPath, App.appDir);
                    }
                    catch (Exception)
                    {
                        downloadProgressVM.TitleName = string.Empty;
                        downloadProgressVM.TitleContent = "升级出错，程序恢复中...";

                        downloadProgressVM.MaxCount = 1;
                        downloadProgressVM.CurrentCount = 0;
                        CopyFiles(Path.Combine(App.updateFileDir, "Old"), App.appDir);
                        err = true;
                    }
                }
                else
                {
                    downloadProgressVM.TitleName = string.Empty;
                    downloadProgressVM.TitleContent = "升级出错，程序恢复中...";

                    downloadProgressVM.MaxCount = 1;
                    downloadProgressVM.CurrentCount = 0;
                    // At least one download failed, so the backups in Old are moved back over
                    // App.appDir.
                    CopyFiles(Path.Combine(App.updateFileDir, "Old"), App.appDir);
                    err = true;
                }
            }
            catch (Exception)
            {
                err = true;
            }
            finally
            {
                // App.Finished is called here after success, after a restore, and after an
                // exception.
                if (App.Finished != null)
                    App.Finished(err);
            }
        }

        /// <summary>
        ///  篡改sourcePath,直接移动文件，移动后文件注意更新
        /// </summary>
        /// <param name="sourcePath">原文件夹目录,直接移动文件，移动后文件注意更新</param>
        /// <param name="destinationPath">目的文件夹移动到的目录</param>
        public static void CopyFiles(string sourcePath, string destinationPath)
        {
            try
            {
                if (Directory.Exists(sourcePath))
                {
                    if (!Directory.Exists(destinationPath))
                    {
                        Directory.CreateDirectory(destinationPath);
                    }

                    string[] files = Directory.GetFiles(sourcePath);
                    foreach (string file in files)
                    {
                        FileInfo fileInfo = new FileInfo(file);

                        string tempPath = Path.Combine(destinationPath, fileInfo.Name);
                        if (File.Exists(tempPath))
                        {
                            File.Delete(tempPath);
                        }
                        File.Move(file, tempPath);
                    }

                    string[] dirs = Directory.GetDirectories(sourcePath);
                    foreach (string dir in dirs)
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(dir);
                        CopyFiles(Path.Combine(sourcePath, dirInfo.Name), Path.Combine(destinationPath, dirInfo.Name));
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the callers in this class decide whether a failed move
                // leads to a restore.
                throw;
            }
        }
    }
}
