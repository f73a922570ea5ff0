/*
 * Holds the text and progress figures shown while an update downloads, and tells listeners when
 * any of them changes. Each property setter stores the new value and then calls
 * NotifyPropertyChange with that property's name, so a bound view reads the fresh value.
 */
using System.ComponentModel;

namespace AutoUpdate
{
    public class DownloadProgressVM : INotifyPropertyChanged
    {
        #region 成员变量
        private string version = string.Empty;
        private string titleName = string.Empty;
        private string titleContent = string.Empty;
        /// <summary>
        /// Starts at 1 while currentCount starts at 0, so the pair reads as 0 of 1 before any total
        /// is set.
        /// </summary>
        private long maxCount = 1;
        private long currentCount = 0;

        public event PropertyChangedEventHandler PropertyChanged;  //属性改变事件声明 
        #endregion

        #region 公共属性

        public string Version
        {
            get { return version; }
            set
            {
                // Every assignment raises the event, even when the new value equals the old one.
                version = value;
                NotifyPropertyChange("Version");
            }
        }

        public string TitleName
        {
            get { return titleName; }
            set
            {
                titleName = value;
                NotifyPropertyChange("TitleName");
            }
        }
        public string TitleContent
        {
            get { return titleContent; }
            set
            {
                titleContent = value;
                NotifyPropertyChange("TitleContent");
            }
        }
        public long MaxCount
        {
            get { return maxCount; }
            set
            {
                maxCount = value;
                NotifyPropertyChange("MaxCount");
            }
        }
        public long CurrentCount
        {
            get { return currentCount; }
            set
            {
                currentCount = value;
                NotifyPropertyChange("CurrentCount");
            }
        }

        #endregion

        public void NotifyPropertyChange(string propertyName)
        {
            // The event is null when nothing has subscribed, and raising it then would throw a
            // NullReferenceException.
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
