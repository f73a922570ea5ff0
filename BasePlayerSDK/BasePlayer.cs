/*
 * Defines a player base that holds shared playback state, the device description and the hosting
 * controls, and relays mouse and playback-finished notifications to subscribers. Concrete players
 * override the virtual FxBasePlayer operations, which here do nothing and report success.
 * Subclasses attach the protected handler methods to their controls' WinForms mouse events. Each
 * handler filters by button and click count and re-raises through a protected event, so
 * subscribers receive the player, not the control, as sender.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace BasePlayerSDK
{
    public class BasePlayer
    {
        #region 状态标识
        /// <summary>
        /// These flags are plain settable properties with no checks, and nothing in this class
        /// updates them, so overriding players and callers must keep them in step with the real
        /// device state.
        /// </summary>
        public bool IsMax { get; set; } = false;
        public bool IsOnVideo { get; set; } = false;
        public bool IsOnListen { get; set; } = false;
        public bool IsOnTalk { get; set; } = false;
        public bool IsOnPlay { get; set; } = false;
        public bool IsPlayBack { get; set; } = false;

        #endregion

        #region 控件相关
        public virtual string VideoExt { get; set; }
        public virtual string SnapExt { get; set; }


        #endregion

        public PlayerType PlayerType { get; set; }
        public VideoInfo Video { get; set; }

        public VideoOperInfo VideoOper { get; set; }
        /// <summary>
        /// PlayerBorder is a WPF Border, while PlayerView and BackView are WinForms PictureBox
        /// controls, so the player mixes both UI stacks.
        /// </summary>
        public Border PlayerBorder { get; set; }
        public PictureBox PlayerView { get; set; }
        public PictureBox BackView { get; set; }


        #region 鼠标事件
        /// <summary>
        /// The public accessors forward to the protected backing event. Only this class can invoke
        /// a field-like event, so subclasses raise it through the protected BasePlayer_* handler
        /// methods.
        /// </summary>
        protected event MouseEventHandler leftClick;
        public event MouseEventHandler LeftClick
        {
            add { leftClick += value; }
            remove { leftClick -= value; }
        }
        protected event MouseEventHandler rightClick;
        public event MouseEventHandler RightClick
        {
            add { rightClick += value; }
            remove { rightClick -= value; }
        }
        protected event MouseEventHandler leftDoubleClick;
        public event MouseEventHandler LeftDoubleClick
        {
            add { leftDoubleClick += value; }
            remove { leftDoubleClick -= value; }
        }
        protected event MouseEventHandler backDoubleClick;
        public event MouseEventHandler BackDoubleClick
        {
            add { backDoubleClick += value; }
            remove { backDoubleClick -= value; }
        }
        protected event MouseEventHandler backRightClick;
        public event MouseEventHandler BackRightClick
        {
            add { backRightClick += value; }
            remove { backRightClick -= value; }
        }
        /// <summary>
        /// Raises RightClick or LeftClick only for a single click (Clicks == 1). Other buttons,
        /// such as the middle button, and multi-click events are dropped.
        /// </summary>
        protected void BasePlayer_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && e.Clicks == 1)
            {
                rightClick?.Invoke(this, e);
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 1)
            {
                leftClick?.Invoke(this, e);
            }
        }
        /// <summary>
        /// Checks only the button, not the click count, unlike the back-view handler below.
        /// </summary>
        protected void BasePlayer_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                leftDoubleClick?.Invoke(this, e);
            }
        }

        protected void BasePlayer_BackDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Forwards only left-button events whose click count is at least 2, so a left single
            // click raises nothing.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks >= 2)
            {
                backDoubleClick?.Invoke(this, e);
            }
        }
        protected void BasePlayer_BackRightClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && e.Clicks == 1)
            {
                backRightClick?.Invoke(this, e);
            }
        }
        #endregion

        #region 回放完成事件
        public delegate void PlayBackFinish(object sender);
        protected event PlayBackFinish onFinish;
        public event PlayBackFinish OnFinish
        {
            add { onFinish += value; }
            remove { onFinish -= value; }
        }
        /// <summary>
        /// The incoming sender is ignored, and subscribers always get this player as sender.
        /// </summary>
        protected void BasePlayer_OnFinish(object sender)
        {
            onFinish?.Invoke(this);
        }
        #endregion

        #region 播放器回调函数
        /// <summary>
        /// Every default is a no-op that returns true, so an operation a player does not override
        /// reports success without doing anything. The meaning of the object argument is left to
        /// each override.
        /// </summary>
        public virtual bool FxBasePlayerInit(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerDispose(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerStartPlay(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerStopPlay(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerStartSound(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerStopSound(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerStartTalk(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerStopTalk(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerStartRecord(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerStopRecord(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerSetLevel(int level)
        {
            return true;
        }
        public virtual bool FxBasePlayerCapturePicture(object obj)
        {
            return true;
        }
        /// <summary>
        /// Empty by default, so messages are discarded unless a subclass overrides this.
        /// </summary>
        public virtual void FxBasePlayerShowMsg(string msg)
        {

        }
        public virtual bool FxBasePlayerBackStart(object obj)
        {
            return true;
        }
        public virtual bool FxBasePlayerBackStop(object obj)
        {
            return true;
        }
        #endregion
    }

}
