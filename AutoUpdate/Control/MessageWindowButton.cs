using System.Windows;
using System.Windows.Controls;


namespace AutoUpdate.Control
{
    /// <summary>
    /// Selects which pair of choice buttons a message window shows.
    /// </summary>
    public enum MessageWindowButton
    {
        /// <summary>
        /// "是" "否"可选
        /// </summary>
        YESNO,

        /// <summary>
        /// "立即升级" "以后再说"可选
        /// </summary>
        UPCANCEL
    }
}
