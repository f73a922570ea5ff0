/*
 * Confirmation panel shown before downloading: it displays the target version and how many files
 * will change. It then either closes the main window or swaps itself for a DownloadProgress panel
 * that carries the same file list. ChangeFileInfos must be assigned before the control loads,
 * because the Loaded handler reads the count only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

namespace AutoUpdate
{
    /// <summary>
    /// DownloadConfirm.xaml 的交互逻辑
    /// </summary>
    public partial class DownloadConfirm : UserControl
    {
        private List<ChangeFileInfo> changeFileInfos;
        public List<ChangeFileInfo> ChangeFileInfos
        {
            get { return changeFileInfos; }
            set { changeFileInfos = value; }
        }

        string version = string.Empty;
        public DownloadConfirm(string version)
        {
            InitializeComponent();
            this.version = version;
            this.Loaded += new RoutedEventHandler(DownloadConfirm_Loaded);
        }

        void DownloadConfirm_Loaded(object sender, RoutedEventArgs e)
        {
            // A null list is shown as zero files rather than failing.
            tbVersion.Text = version;
            tbContent.Text = string.Format("系统有{0}个文件需要更新，是否现在更新?",
                ChangeFileInfos == null ? 0 : ChangeFileInfos.Count);
        }

        /// <summary>
        /// 取消更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            App.Current.MainWindow.Close();
        }

        /// <summary>
        /// 开始更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            // The version text and file list are handed on to the progress panel, which replaces
            // this one inside the main window's mainContent container.
            MainWindow main = App.Current.MainWindow as MainWindow;
            main.mainContent.Children.Clear();
            DownloadProgress control = new DownloadProgress(this.tbVersion.Text);
            control.ChangeFileInfos = ChangeFileInfos;
            main.mainContent.Children.Add(control);
        }
    }
}
