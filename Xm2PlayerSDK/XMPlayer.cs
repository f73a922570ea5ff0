/*
 * Wraps the XNetSDK network client and the XPlaySDK local player behind BasePlayer, so a host can
 * log in to a device by serial number and show live video in a PictureBox, with sound, two-way
 * talk, local recording, snapshots and time-based playback on top. Each public FxBasePlayer
 * override hands off to a private OpenSDK_ method, which calls the SDK and keeps the returned
 * handle in loginID, playID, talkID, micID or backID; -1 means no session. Login
 * (FxBasePlayerInit) must come first, and live play needs loginID. Sound, recording and snapshots
 * need playID, because they act on the player handle looked up from it. Errors are logged and
 * drawn over the video as a label, and FxBasePlayerDispose stops every session before logging out.
 */
using BasePlayerSDK;
using WeltaLix;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xm2PlayerSDK
{
    public class XMPlayer : BasePlayer
    {
        /// <summary>
        /// 登录ID
        /// </summary>
        private int loginID = -1;

        /// <summary>
        /// 播放ID
        /// </summary>
        private int playID = -1;

        /// <summary>
        /// 对讲ID
        /// </summary>
        private int talkID = -1;

        /// <summary>
        /// 麦克风ID
        /// </summary>
        private int micID = -1;

        /// <summary>
        /// 回放ID
        /// </summary>
        private int backID = -1;

        /// <summary>
        /// 画面清晰度
        /// </summary>
        private int pLevel = 5;
        /// <summary>
        /// 视频录像数据存储格式
        /// </summary>
        public override string VideoExt { get; set; } = ".h264";

        /// <summary>
        /// 图片数据存储格式
        /// </summary>
        public override string SnapExt { get; set; } = ".jpg";

        #region SDK回调
        /// <summary>
        /// 播放回调
        /// </summary>
        private XNetSDK.PXSDK_MessageCallBack _playCallback;

        /// <summary>
        /// 回放回调
        /// </summary>
        private XNetSDK.PXSDK_MessageCallBack _backCallback;
        #endregion

        /// <summary>
        /// 预览页面加载动画
        /// </summary>
        /// <returns></returns>
        CircleLoading SetImageView()
        {
            // The spinner is built inside a try so that a failing control gives null instead of an
            // exception; both callers add it to the view only when it is not null.
            try
            {
                CircleLoading loading = new CircleLoading()
                {
                    AutoSize = true,
                    Dock = DockStyle.Fill,
                    InnerCircleRadius = 5,
                    OutnerCircleRadius = 15,
                    ThemeColor = Color.White
                };
                // Clicks on the spinner go to the same handler as clicks on the view, so the view
                // still reacts while the spinner covers it.
                loading.MouseClick += BasePlayer_MouseClick;
                // The spinner is started before it is returned, so callers only add it to the
                // view.
                loading.Start();
                return loading;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces whatever covers the video with a centered white label. An empty message leaves
        /// the view with no child controls at all, which is how the loading spinner is removed
        /// without text being shown.
        /// </summary>
        void ShowMessageInPlayer(string message = "")
        {
            try
            {
                // Invoke runs the body on the thread that owns PlayerView and waits for it to
                // finish, so this can be called from SDK or worker threads. If the view's handle
                // is not created yet, Invoke throws, and the catch below logs that instead of
                // passing it on.
                PlayerView.Invoke(new Action(() =>
                {
                    // Clearing first removes the loading spinner or an earlier message, so at most
                    // one label sits over the video.
                    PlayerView.Controls.Clear();
                    //添加提示内容
                    if (!string.IsNullOrEmpty(message))
                    {
                        Label label = new Label();
                        label.Text = message;
                        label.Font = new Font(label.Font.FontFamily, 13);
                        label.ForeColor = Color.White;
                        label.Dock = DockStyle.Fill;
                        // The label covers the whole view, so its clicks are passed on to the
                        // player handler the same way the view's clicks are.
                        label.MouseClick += BasePlayer_MouseClick;
                        label.TextAlign = ContentAlignment.MiddleCenter;
                        PlayerView.Controls.Add(label);
                    }
                }));
            }
            catch (Exception ex)
            {
                // A failed message display is only logged, so an error shown during a failed SDK
                // call never masks that call's own false result.
                FxLog.GetInstall().WriteExceptionLog(ex);
            }

        }

        /// <summary>
        /// 值是否合法
        /// </summary>
        /// <returns></returns>
        private bool IsVideoIllegal()
        {
            // True when there is no Video, the channel number is negative, or the device serial is
            // null or empty. For example, ChannelNo = 0 with DeviceSn "ABC" is legal, while
            // ChannelNo = -1 is not. Live play refuses to start while this is true.
            return !(Video != null &&
                    Video.ChannelNo >= 0 &&
                    !string.IsNullOrEmpty(Video.DeviceSn)
                    );
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="error"></param>
        private void ShowLastErrorInfo(int error)
        {
            string currentStatus;
            // Maps an SDK return code to a label that carries its code in brackets. Codes that
            // match no case fall through to default, so an unknown value still gets a readable
            // message.
            switch (error)
            {
                case (int)Error.NET_ERROR:
                    currentStatus = "[1000]网络错误";
                    break;
                case (int)Error.NET_SEND_BUFSIZE_FULL:
                    currentStatus = "[1001]发送缓冲区已满";
                    break;
                case (int)Error.NET_SEND_FAILED:
                    currentStatus = "[1002]网络发送失败";
                    break;
                case (int)Error.NET_RECV_FAILED:
                    currentStatus = "[1003]网络接收失败";
                    break;
                case (int)Error.NET_TIMEOUT:
                    currentStatus = "[1004]网络超时";
                    break;
                case (int)Error.NET_NO_OBJECT:
                    currentStatus = "[1005]没有对象";
                    break;
                case (int)Error.NET_IS_ERROR_MAKE:
                    currentStatus = "[1006]创建失败";
                    break;
                case (int)Error.NET_NO_CONNECT:
                    currentStatus = "[1007]连接失败";
                    break;
                case (int)Error.NET_TIME_OUT:
                    currentStatus = "[1008]超时";
                    break;
                case (int)Error.NET_NO_ACTIVE:
                    currentStatus = "[1009]无连接";
                    break;
                case (int)Error.NET_SOCKTT:
                    currentStatus = "[1010]socket异常";
                    break;
                case (int)Error.NET_CLOSSESOCKET:
                    currentStatus = "[1011]socket关闭异常";
                    break;
                case (int)Error.NET_BUFSIZE_NOT_ENOUGH:
                    currentStatus = "[1012]创建缓存失败";
                    break;
                case (int)Error.NET_BUSY:
                    currentStatus = "[1013]网络忙";
                    break;
                case (int)Error.NET_LISTEN:
                    currentStatus = "[1014]监听异常";
                    break;
                case (int)Error.NET_RECV:
                    currentStatus = "[1015]接收异常";
                    break;
                case (int)Error.NET_NOBUF:
                    currentStatus = "[1016]无缓冲区";
                    break;
                case (int)Error.NET_DNSERROR:
                    currentStatus = "[1017]网络错误或DNS配置错误";
                    break;
                case (int)Error.NET_NEED_AUTH:
                    currentStatus = "[1018]开发者账号未鉴权";
                    break;
                case (int)Error.D_ERR_UNKNOWN:
                    currentStatus = "[70101]未知错误";
                    break;
                case (int)Error.D_ERR_PROTOCOL:
                    currentStatus = "[70102]版本不支持";
                    break;
                case (int)Error.D_ERR_ILLEGAL_REQUEST:
                    currentStatus = "[70103]非法请求";
                    break;
                case (int)Error.D_ERR_USER_IS_LOGIN:
                    currentStatus = "[70104]用户已登录";
                    break;
                case (int)Error.D_ERR_USER_NO_LOGIN:
                    currentStatus = "[70105]用户未登录";
                    break;
                case (int)Error.D_ERR_USERNAMEORPWD_ERROR:
                    currentStatus = "[70106]用户名或密码不正确";
                    break;
                case (int)Error.D_ERR_USER_NO_RIGHT:
                    currentStatus = "[70107]无设备功能权限";
                    break;
                case (int)Error.D_ERR_TIMEOUT:
                    currentStatus = "[70108]超时";
                    break;
                case (int)Error.D_ERR_NOT_FIND_FILE:
                    currentStatus = "[70109]搜索失败，未找到相应的文件";
                    break;
                case (int)Error.D_ERR_SEARCH_RESULT_ALL:
                    currentStatus = "[70110]搜索成功，返回所有文件";
                    break;
                case (int)Error.D_ERR_SEARCH_RESULT_PART:
                    currentStatus = "[70111]搜索成功，返回部分文件";
                    break;
                case (int)Error.D_ERR_USER_EXIST:
                    currentStatus = "[70112]用户已存在";
                    break;
                case (int)Error.D_ERR_USER_NOIST:
                    currentStatus = "[70113]用户不存在";
                    break;
                case (int)Error.D_ERR_GROUP_EXIST:
                    currentStatus = "[70114]用户组已存在";
                    break;
                case (int)Error.D_ERR_GROUP_NOIST:
                    currentStatus = "[70115]用户组不存在";
                    break;
                case (int)Error.D_ERR_SPREADER_PC:
                    currentStatus = "[70116]盗版软件";
                    break;
                case (int)Error.D_ERR_MESSAGE_MALFORMED:
                    currentStatus = "[70117]消息格式不正确";
                    break;
                case (int)Error.D_ERR_PTZPROTOCOL_ABSENT:
                    currentStatus = "[70118]未设置PTZ协议";
                    break;
                case (int)Error.D_ERR_FILE_NOEXIST:
                    currentStatus = "[70119]未找到录像文件";
                    break;
                case (int)Error.D_ERR_CFG_NOT_ENABLE:
                    currentStatus = "[70120]配置未启用";
                    break;
                case (int)Error.D_ERR_CHANNEL_UNCONNECTED:
                    currentStatus = "[70121]数字频道未连接";
                    break;
                case (int)Error.D_ERR_NATCONN_OVER:
                    currentStatus = "[70122]NAT链接已用尽，不允许新的NAT连接";
                    break;
                case (int)Error.D_ERR_TCP_VIDEO_CONN_OVER:
                    currentStatus = "[70123]TCP视频链路达到最大值，不允许新的TCP视频链接";
                    break;
                case (int)Error.D_ERR_DES_USER_ENCRYPT:
                    currentStatus = "[70124]用户名和密码的加密算法不正确";
                    break;
                case (int)Error.D_ERR_ADMIN_CLOSE:
                    currentStatus = "[70125]已创建其他用户，无法再使用管理员登录";
                    break;
                case (int)Error.D_ERR_NAS_EXIST:
                    currentStatus = "[70130]NAS地址已存在";
                    break;
                case (int)Error.D_ERR_PATH_EXIST:
                    currentStatus = "[70131]路径正在使用，无法操作";
                    break;
                case (int)Error.D_ERR_NAS_MAX:
                    currentStatus = "[70132]NAS已达到支持的最大值，不允许进一步添加";
                    break;
                case (int)Error.D_ERR_KEYBOARD_REMOTE_BIND:
                    currentStatus = "[70140]消费品遥控器绑定了错误的密钥";
                    break;
                case (int)Error.D_ERR_RESPONSE_RESTART:
                    currentStatus = "[70150]成功，设备需要重启";
                    break;
                case (int)Error.D_ERR_BACKUP_FAILED:
                    currentStatus = "[70160]视频备份失败";
                    break;
                case (int)Error.D_ERR_NO_RECORDER:
                    currentStatus = "[70161]没有录制设备或设备未录制";
                    break;
                case (int)Error.D_ERR_ADDING_DEVICE:
                    currentStatus = "[70162]正在添加设备";
                    break;
                case (int)Error.D_ERR_INCOOREST_PASSWORD:
                    currentStatus = "[70163]设备返回了错误的密码";
                    break;
                case (int)Error.D_ERR_SPACE_NO_ENOUSH:
                    currentStatus = "[70164]设备空间不足";
                    break;
                case (int)Error.D_ERR_USE_ERROR:
                    currentStatus = "[70165]设备正忙，当前未使用";
                    break;
                case (int)Error.D_ERR_NOT_AUTH:
                    currentStatus = "[70202]未登录";
                    break;
                case (int)Error.D_ERR_PASSWORD_NOT_VALID:
                    currentStatus = "[70203]登录设备密码错误";
                    break;
                case (int)Error.D_ERR_NOT_VALIED_USER:
                    currentStatus = "[70205]非法用户";
                    break;
                case (int)Error.D_ERR_ACCOUNT_IN_USE:
                    currentStatus = "[70206]帐户被锁定，登录错误";
                    break;
                case (int)Error.D_ERR_ACCOUNT_IN_BLACKLIST:
                    currentStatus = "[70207]帐户已列入黑名单";
                    break;
                case (int)Error.D_ERR_USER_CONFLICT:
                    currentStatus = "[70208]用户已使用";
                    break;
                case (int)Error.D_ERR_INVALID_INPUT:
                    currentStatus = "[70209]输入无效";
                    break;
                case (int)Error.D_ERR_INDEX_DUPLICATE:
                    currentStatus = "[70210]如果要添加的用户已经存在，则索引重复";
                    break;
                case (int)Error.D_ERR_OBJECT_NOT_EXIST:
                    currentStatus = "[70211]用于查询时对象不存在";
                    break;
                case (int)Error.D_ERR_NOT_EXIST:
                    currentStatus = "[70212]对象不存在";
                    break;
                case (int)Error.D_ERR_TARGET_IN_USED:
                    currentStatus = "[70213]目标正在使用中，如果组已使用，则无法删除";
                    break;
                case (int)Error.D_ERR_SUBSET_BEYOUND:
                    currentStatus = "[70214]子集超出范围";
                    break;
                case (int)Error.D_ERR_WRITE_PWD_FAILED:
                    currentStatus = "[70215]密码不正确";
                    break;
                case (int)Error.D_ERR_WRITE_PWD_UNMATCH:
                    currentStatus = "[70216]密码不匹配";
                    break;
                case (int)Error.D_ERR_WRITE_RESERVED_USER:
                    currentStatus = "[70217]保留帐户";
                    break;
                case (int)Error.D_ERR_NOT_QUALIFIED:
                    currentStatus = "[70218]系统维护期间无法登录";
                    break;
                case (int)Error.D_ERR_INVALID_UNLOCKPWD:
                    currentStatus = "[70219]试用期已结束，解锁密码不正确";
                    break;
                case (int)Error.D_ERR_RESTART_APP:
                    currentStatus = "[70602]需要重新启动应用程序";
                    break;
                case (int)Error.D_ERR_RESTART_DEV:
                    currentStatus = "[70603]需要重新启动设备";
                    break;
                case (int)Error.D_ERR_WRITE_FILE_FAILED:
                    currentStatus = "[70604]写入文件失败";
                    break;
                case (int)Error.D_ERR_NOT_SUPPORT:
                    currentStatus = "[70605]功能不支持";
                    break;
                case (int)Error.D_ERR_AUTH_FAILD:
                    currentStatus = "[70606]验证失败";
                    break;
                case (int)Error.D_ERR_CFG_PRASE_FAILD:
                    currentStatus = "[70607]配置解析错误";
                    break;
                case (int)Error.D_ERR_CFG_NOT_EXIST:
                    currentStatus = "[70609]配置不存在";
                    break;
                case (int)Error.D_ERR_JSON_PRASE_FAILD:
                    currentStatus = "[69999]Json解析异常";
                    break;
                case (int)Error.E_USER_CANCEL:
                    currentStatus = "[90000]用户取消";
                    break;
                case (int)Error.E_NOT_VALID_FILE:
                    currentStatus = "[90001]非法文件";
                    break;
                case (int)Error.E_FUNCTION_EXPIRED:
                    currentStatus = "[90003]功能超期";
                    break;
                case (int)Error.E_OVER_MAXCONN:
                    currentStatus = "[90004]达到最大连接数";
                    break;
                case (int)Error.ERR_BJ_OFF_LINE:
                    currentStatus = "[99975]离线状态";
                    break;
                case (int)Error.ERR_BJ_USER_IN_BLACKLIST:
                    currentStatus = "[99976]用户列为黑名单";
                    break;
                case (int)Error.ERR_BJ_USER_IS_LOCK:
                    currentStatus = "[99977]用户被锁定";
                    break;
                case (int)Error.ERR_BJ_USER_CONFLICT:
                    currentStatus = "[99978]用户已在其他地方登录";
                    break;
                case (int)Error.ERR_BJ_USER_PW_NO_VAILD:
                    currentStatus = "[99979]用户名或密码错误";
                    break;
                case (int)Error.ERR_BJ_PRAS_MSG:
                    currentStatus = "[99980]协议解析错误";
                    break;
                case (int)Error.ERR_BJ_BUFF_NO_ENOUGH:
                    currentStatus = "[99981]缓冲区大小不够或缓冲区满";
                    break;
                case (int)Error.ERR_BJ_SEND_BUFF_FULL:
                    currentStatus = "[99982]发送缓冲区已满";
                    break;
                case (int)Error.ERR_BJ_MONITOR_FAIL:
                    currentStatus = "[99983]监听服务器启动失败";
                    break;
                case (int)Error.ERR_BJ_MONITOR_BIND:
                    currentStatus = "[99984]监听端口绑定失败（端口被占用）";
                    break;
                case (int)Error.ERR_BJ_SERVER_ERR:
                    currentStatus = "[99985]服务器内部错误";
                    break;
                case (int)Error.ERR_BJ_OBJECT_BUSY:
                    currentStatus = "[99986]对象正忙";
                    break;
                case (int)Error.ERR_BJ_SEND:
                    currentStatus = "[99987]网络发送错误";
                    break;
                case (int)Error.ERR_BJ_RECIEVE:
                    currentStatus = "[99988]网络接受错误";
                    break;
                case (int)Error.ERR_BJ_CREATE_BUFF:
                    currentStatus = "[99989]创建缓冲区失败";
                    break;
                case (int)Error.ERR_BJ_NOT_FIND:
                    currentStatus = "[99990]未找到";
                    break;
                case (int)Error.ERR_BJ_TIME_OUT:
                    currentStatus = "[99991]超时";
                    break;
                case (int)Error.ERR_BJ_OBJ_EXIST:
                    currentStatus = "[99992]对象已存在";
                    break;
                case (int)Error.ERR_BJ_NET:
                    currentStatus = "[99993]网络错误";
                    break;
                case (int)Error.ERR_BJ_NOT_SUPPORT:
                    currentStatus = "[99994]不支持";
                    break;
                case (int)Error.ERR_BJ_IO_READ:
                    currentStatus = "[99995]读取文件失败";
                    break;
                case (int)Error.ERR_BJ_IO_WIRTE:
                    currentStatus = "[99996]写入文件失败";
                    break;
                case (int)Error.ERR_BJ_OPEN_FAIL:
                    currentStatus = "[99997]打开文件失败";
                    break;
                case (int)Error.ERR_BJ_CREATE_FAIL:
                    currentStatus = "[99998]创建文件失败";
                    break;
                case (int)Error.ERR_BJ_PARA:
                    currentStatus = "[99999]参数异常";
                    break;
                case (int)Error.ERR_BJ_ERR:
                    currentStatus = "[100000]错误";
                    break;
                case (int)Error.ERR_KERNEL2_OBJNOTEXIST:
                    currentStatus = "[1239510]对象不存在";
                    break;
                case (int)Error.ERR_KERNEL2_VALNOTEXIST:
                    currentStatus = "[1239511]值不存在";
                    break;
                default:
                    // For an unknown code the label is built from the number itself, e.g. error -5
                    // gives "[-5]未知错误".
                    currentStatus = string.Format("[{0}]未知错误", error);
                    break;
            }

            // The log line puts the raw code in front of the label. An unknown -5 is logged as
            // "[-5][-5]未知错误", and mapped codes also show their code twice.
            FxLog.GetInstall().WriteErrorLog(string.Format("[{0}]{1}", error, currentStatus));
            // The same label is drawn over the video, and that replaces the loading spinner or any
            // earlier message.
            ShowMessageInPlayer(currentStatus);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public XMPlayer() : base()
        {
            // Marks this player as one that supports playback, so BackView below is made together
            // with the main view.
            IsPlayBack = true;
            //主预览
            PlayerView = new PictureBox()
            {
                Dock = DockStyle.Fill,
                BackColor = Color.DimGray
            };
            // Live view mouse events go to the base class handlers, so the host sees the same
            // click and double-click behaviour on every player type.
            PlayerView.MouseDoubleClick += BasePlayer_MouseDoubleClick;
            PlayerView.MouseClick += BasePlayer_MouseClick;
            // The spinner is shown from construction on and stays until live play starts or a
            // message replaces it.
            var loading = SetImageView();
            if (loading != null)
            {
                PlayerView.Controls.Add(loading);
            }

            //背景预览
            BackView = new PictureBox()
            {
                BackColor = Color.Transparent
            };
            // BackView has its own handlers, so clicks on the playback picture are told apart from
            // clicks on the live view.
            BackView.MouseDoubleClick += BasePlayer_BackDoubleClick;
            BackView.MouseClick += BasePlayer_BackRightClick;
        }

        #region SDKMethod

        /// <summary>
        /// 登录
        /// </summary>
        private bool OpenSDK_Login()
        {
            try
            {
                // An empty user name falls back to "admin", the port is fixed at 34567 and the
                // connection type is left to the SDK's automatic choice; DeviceSn identifies the
                // device instead of an IP address.
                SXSDKLoginParam loginParam = new SXSDKLoginParam
                {
                    sDevId = Video.DeviceSn,
                    sUserName = string.IsNullOrEmpty(Video.User) ? "admin" : Video.User,
                    sPassword = Video.Upwd,
                    nDevPort = 34567,
                    nCnnType = EDEV_CNN_TYPE.EDEV_CNN_TYPE_AUTO
                };
                //登录实例
                int result = XNetSDK.XSDK_DevLoginSyn(ref loginParam, 10 * 1000);
                //登录错误
                if (result <= 0)
                {
                    // The synchronous login, which waits up to 10 000 ms, returns a positive login
                    // handle on success and a zero or negative error code otherwise. The code is
                    // shown over the view, and loginID stays -1.
                    ShowLastErrorInfo(result);
                    return false;
                }
                //保存登录ID
                loginID = result;
                // The handle kept in loginID is what live play, talk and playback send to the SDK
                // later.
                return true;
            }
            catch (Exception ex)
            {
                // If building the request or the native call throws, it is logged and login counts
                // as failed, so FxBasePlayerInit returns false.
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 注销
        /// </summary>
        private bool OpenSDK_Logout()
        {
            // Logout returns true whenever it is reached, including when no login was open.
            bool result = true;
            // The SDK logout is called only for a positive handle. Resetting to -1 keeps a second
            // Dispose from logging out the same handle twice.
            if (this.loginID > 0)
            {
                XNetSDK.XSDK_DevLogout(this.loginID);
                this.loginID = -1;
            }
            // IsOnPlay is cleared even though this does not stop the play session itself; Dispose
            // stops live play before it calls this.
            IsOnPlay = false;
            return result;
        }

        /// <summary>
        /// 开始预览
        /// </summary>
        private bool OpenSDK_StartRealPlay(IntPtr handle)
        {
            try
            {
                // Live play needs a legal Video (see IsVideoIllegal) and a positive loginID, so
                // calling it before FxBasePlayerInit succeeds just returns false.
                if (IsVideoIllegal() || loginID <= 0)
                    return false;

                // resultPlay starts at -1, so if the SDK call below is skipped it is treated as a
                // failure and reported as code -1.
                int resultPlay = -1;
                if (this.loginID > 0)
                {
                    // pLevel chooses the stream (it starts at 5 and is set to 0 or 1 by
                    // FxBasePlayerSetLevel). hShowWindows is the window the SDK decodes and draws
                    // into.
                    SXMediaRealPlayReq realPlayReq = new SXMediaRealPlayReq()
                    {
                        nChannel = Video.ChannelNo,
                        nStreamType = this.pLevel,
                        nRequestType = 0,
                        hShowWindows = handle,
                        nDecodeType = 0
                    };
                    // The delegate is stored in a field so the garbage collector does not reclaim
                    // it while native code still holds the callback pointer; a local would leave
                    // the SDK calling a collected delegate. A talk session may hold it already, so it
                    // is made only once.
                    if (_playCallback == null)
                        _playCallback = RealPlayMediaCallBack;
                    realPlayReq.result.pMsgCallback = _playCallback;
                    // A positive return is the play handle; zero or below is an error code.
                    resultPlay = XNetSDK.XSDK_MediaRealPlay(loginID, ref realPlayReq, 0, 0);
                }

                // On failure the error label takes the view's place and false is returned through
                // IsOnPlay.
                if (resultPlay <= 0)
                {
                    IsOnPlay = false;
                    ShowLastErrorInfo(resultPlay);
                    return IsOnPlay;
                }

                //保存播放ID
                playID = resultPlay;
                // Once playID is set, sound, recording and snapshots can look up the player handle
                // from it.
                IsOnPlay = true;
                // Clearing the overlay removes the loading spinner or message, so the decoded
                // video drawn into PlayerView shows through.
                PlayerView.Controls.Clear();
                return IsOnPlay;
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Callback shared by the live play request, the talk request and the microphone capture
        /// receiver, because all three are handed _playCallback. It returns 1 for every message.
        /// </summary>
        private int RealPlayMediaCallBack(int hObject, int nMsgId, int dataLen, int nParam2, int nParam3, IntPtr szString, IntPtr data, long lParam, int nSeq, IntPtr pUserData, IntPtr pMsg)
        {
            // Only message id 30009 is handled, and its data goes to the talk session; every other
            // message is accepted and ignored.
            if (nMsgId == 30009)
            {
                if (talkID > 0)
                {
                    // dataLen bytes are copied out of native memory before sending, because data
                    // is an IntPtr owned by the SDK and the send call takes a managed array.
                    byte[] buff = new byte[dataLen];
                    // If no talk is open, talkID is -1 and nothing is copied, so audio that
                    // arrives after talk stops is dropped.
                    System.Runtime.InteropServices.Marshal.Copy(data, buff, 0, dataLen);
                    XNetSDK.XSDK_SendTalkData(talkID, buff, dataLen);
                }
            }
            // The return value does not depend on the message.
            return 1;
        }

        /// <summary>
        /// 停止预览
        /// </summary>
        private bool OpenSDK_StopRealPlay()
        {
            try
            {
                // A positive playID means a play session is open. Without one, IsOnPlay is reset
                // and the stop counts as done.
                if (playID > 0)
                {
                    //关闭设备播放实例
                    if (XNetSDK.XSDK_MediaStop(playID) >= 0)
                    {
                        // The handle is cleared only after the SDK confirms the stop, so a later
                        // call can try again.
                        playID = -1;
                        IsOnPlay = false;
                        return true;
                    }
                    else
                    {
                        // When the SDK refuses the stop, playID and IsOnPlay are kept, and callers
                        // such as OpenSDK_SetLevel still go on with their next steps.
                        IsOnPlay = true;
                        return false;
                    }

                }
                else
                {
                    IsOnPlay = false;
                }
                // Reached when there was nothing to stop, which counts as success.
                return true;
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 设置清晰度
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        private bool OpenSDK_SetLevel(int level)
        {
            // Setting the same level again changes nothing. Because pLevel starts at 5 and callers
            // pass only 0 or 1, the first call always restarts play.
            if (pLevel != level)
            {
                // The stream type is fixed when play is requested, so changing it needs a stop and
                // a new request.
                OpenSDK_StopRealPlay();
                pLevel = level;
                // The new stream opens on the same view window. Its result becomes the method's
                // result, and a failed restart leaves the error label over the view.
                return OpenSDK_StartRealPlay(PlayerView.Handle);
            }
            return true;
        }

        /// <summary>
        /// 开始声音
        /// </summary>
        private bool OpenSDK_StartSound()
        {
            try
            {
                // Sound needs the player behind a play session, found through playID.
                if (playID < 0)
                    return false;

                // The network handle is turned into the local player's handle, which the XPLAY_
                // sound calls need.
                int playHandle = XNetSDK.XSDK_GetPlayHandle(playID);
                if (playHandle > 0)
                {
                    int result = XPlaySDK.XPLAY_PlaySound(playHandle);
                    if (result >= 0)
                    {
                        IsOnListen = true;
                    }
                    else
                    {
                        ShowLastErrorInfo(result);
                        IsOnListen = false;
                    }
                }
                // Returns the listen state as it is now. If no player handle was found, the
                // earlier state is returned unchanged, so an earlier true can still come back.
                return IsOnListen;

            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 关闭声音
        /// </summary>
        private bool OpenSDK_StopSound()
        {
            try
            {
                // Already silent or no play session counts as success, so Dispose and StartTalk
                // can call this without checks.
                if (playID <= 0 || !IsOnListen)
                    return true;


                // The sound is stopped on the local player handle behind playID, the same one the
                // start call used.
                int playHandle = XNetSDK.XSDK_GetPlayHandle(playID);
                if (playHandle > 0)
                {
                    int result = XPlaySDK.XPLAY_StopSound(playHandle);

                    if (result >= 0)
                    {
                        IsOnListen = false;
                    }
                    else
                    {
                        ShowLastErrorInfo(result);
                        IsOnListen = true;
                    }
                }
                // True means sound is now off. A refused stop leaves IsOnListen true and returns
                // false.
                return !IsOnListen;
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 开始对讲
        /// </summary>
        private bool OpenSDK_StartTalk()
        {
            try
            {
                // Talk runs on the login session, not on live play, so it only needs loginID.
                if (loginID < 0)
                    return false;

                // If sound is playing it is switched off first through the public stop method, so
                // speaker output and talk are not on at the same time.
                if (IsOnListen)
                {
                    IsOnListen = true;
                    FxBasePlayerStopSound(null);
                }
                else
                {
                    IsOnListen = false;
                }

                // A positive result is the talk handle; zero or below is an error code, which is
                // shown over the view.
                int result = StartTalk(loginID);
                if (result > 0)
                {
                    // talkID being set is what allows the callback to forward captured audio to
                    // the device.
                    talkID = result;
                    IsOnTalk = true;
                    return true;
                }
                else
                {
                    // On failure any earlier talk handle is kept, and only the flag and the error
                    // label change.
                    IsOnTalk = false;
                    ShowLastErrorInfo(result);
                    return false;
                }

            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens a talk session on the given login and then starts microphone capture. It returns
        /// the talk result, or -1 if an exception came before the SDK call.
        /// </summary>
        private int StartTalk(int loginID)
        {
            // Starting at -1 means an exception thrown before XSDK_StartTalk still reports failure
            // to OpenSDK_StartTalk.
            int result = -1;
            try
            {
                //对讲实例参数
                SXMediaTalkReq sXMediaTalkReq = new SXMediaTalkReq()
                {
                    nBitRate = 128,
                    nSampleBit = 8,
                    nSampleRate = 8000,
                    nEncodeType = "G711_ALAW",
                    nRequestType = 103,
                    nDecodeType = 2
                };
                // The talk request reuses the live-play callback, which forwards the captured
                // microphone audio; it is made here when live play has not made it yet.
                if (_playCallback == null)
                    _playCallback = RealPlayMediaCallBack;
                // The same delegate goes to the talk request and, below, to the capture receiver,
                // so captured audio reaches RealPlayMediaCallBack.
                sXMediaTalkReq.result.pMsgCallback = _playCallback;
                // The request asks for G711 A-law at 8000 Hz with 8-bit samples and a bit rate of
                // 128.
                result = XNetSDK.XSDK_StartTalk(loginID, ref sXMediaTalkReq);
                // The microphone is opened only when the device took the talk request.
                if (result <= 0)
                    return result;

                // The capture receiver is built from the talk request's callback, which is the
                // _playCallback field, so the delegate stays referenced for as long as capture
                // runs.
                SMsgReceiver pMsgReceiver = new SMsgReceiver()
                {
                    pMsgCallback = sXMediaTalkReq.result.pMsgCallback
                };
                //开启对讲麦克风
                micID = XPlaySDK.XPLAY_StartCaptureAudio(pMsgReceiver, 16, 8000, 640);
            }
            catch (Exception ex)
            {
                // An exception from capture is logged, and the talk result already stored in
                // result is still returned, so talk can be reported as started without a
                // microphone.
                FxLog.GetInstall().WriteExceptionLog(ex);
            }
            // micID is kept separately and stopped in OpenSDK_StopTalk.
            return result;
        }

        /// <summary>
        /// 停止对讲
        /// </summary>
        private bool OpenSDK_StopTalk()
        {
            try
            {
                // A negative talkID counts as already stopped, so Dispose calls are harmless.
                if (talkID < 0)
                    return true;

                // On a refused stop the handle and IsOnTalk stay set, so a later call retries with
                // the same talkID.
                int stop = XNetSDK.XSDK_MediaStop(talkID);
                if (stop >= 0)
                {
                    talkID = -1;
                    IsOnTalk = false;
                }
                else
                {
                    // The error label is shown over the video, but the microphone below is still
                    // stopped.
                    ShowLastErrorInfo(stop);
                    IsOnTalk = true;
                }

                // After talk ends, sound is switched off if it is still on. The return value shows
                // whether talk stopped and sound is off.
                if (IsOnListen && !IsOnTalk)
                {
                    FxBasePlayerStopSound(null);
                }
                // micID is set back once capture stops, so a later stop does not stop it again.
                if (micID >= 0)
                {
                    // Capture is stopped whether or not the network talk stop succeeded.
                    XPlaySDK.XPLAY_StopCaptureAudio(micID);
                    micID = -1;
                }
                // Succeeds only when talk is off and sound is off. A failed sound stop above makes
                // this false even though talk ended.
                return !IsOnTalk && !IsOnListen;
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 开始录像
        /// </summary>
        /// <param name="filePath"></param>
        private bool OpenSDK_StartRecord(string filePath)
        {
            try
            {
                // Recording acts on the player behind the live play session, so it needs playID.
                if (playID < 0)
                    return false;

                // An existing file at the path is deleted first, so the recording is written to a
                // new file instead of mixing with old data.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }
                //获取播放句柄
                int playHandle = XNetSDK.XSDK_GetPlayHandle(playID);
                // Without a valid player handle recording is marked off and false is returned.
                if (playHandle > 0)
                {
                    //本地录像
                    if (XPlaySDK.XPLAY_StartRecordData(playHandle, filePath) >= 0)
                    {
                        IsOnVideo = true;
                    }
                    else
                    {
                        IsOnVideo = false;
                    }
                }
                else
                {
                    IsOnVideo = false;
                }
                // Returns whether recording is now on.
                return IsOnVideo;
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 关闭录像
        /// </summary>
        private bool OpenSDK_StopRecord()
        {
            try
            {
                // With no play session there is nothing to stop, and this returns false, unlike
                // the stop methods for sound and talk.
                if (playID < 0)
                    return false;

                //获取播放句柄
                int playHandle = XNetSDK.XSDK_GetPlayHandle(playID);
                // The same player handle lookup as OpenSDK_StartRecord.
                if (playHandle > 0)
                {
                    //本地录像
                    if (XPlaySDK.XPLAY_StopRecordData(playHandle) >= 0)
                    {
                        IsOnVideo = false;
                    }
                    else
                    {
                        IsOnVideo = true;
                    }
                }
                else
                {
                    // A missing player handle leaves IsOnVideo true, so the stop reports failure
                    // and the flag still says recording.
                    IsOnVideo = true;
                }
                // True means recording has stopped.
                return !IsOnVideo;
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 截取图片
        /// </summary>
        /// <param name="filePath"></param>
        private bool OpenSDK_CapturePicture(string filePath)
        {
            try
            {
                // A snapshot needs the live play session's player, so it fails without playID.
                if (playID < 0)
                    return false;

                // An existing file is deleted first, so a stale picture at the path is not taken
                // for a fresh one.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }

                //获取播放句柄
                int playHandle = XNetSDK.XSDK_GetPlayHandle(playID);
                if (playHandle > 0)
                {
                    // The frame is saved by the local player, and any result of zero or more
                    // counts as success.
                    return XPlaySDK.XPLAY_CatchPicture(playHandle, filePath) >= 0;
                }
                // Reached when no player handle could be found for playID.
                return false;
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }

        }

        /// <summary>
        /// 回放录像回调
        /// </summary>
        /// <returns></returns>
        private int RecordMediaCallBack(int hMedia, int nDataType, int nDataLen, int nParam2, int nParam3, IntPtr szString, IntPtr pData, long pDataInfo, int nSeq, IntPtr pUserData, IntPtr pMsg)
        {
            // Playback messages are taken and ignored; the method is kept in _backCallback so the
            // delegate stays referenced while playback runs.
            return 1;
        }

        /// <summary>
        /// 按时间开始录像回放
        /// </summary>
        private bool OpenSDK_PlayBackByTimeEx(int phandle, IntPtr handle, DateTime startTime)
        {
            // false is returned unless the SDK gives back a positive playback handle.
            bool result = false;
            try
            {
                // Playback needs a login and a BackView to draw in.
                if (loginID < 0 || BackView == null) return result;
                // A playback already running is stopped first, so its SDK session is not lost.
                OpenSDK_PlayBackStop();

                // The first argument (phandle) is not used in building this request.
                SXMediaRecordReq sXMediaRecordReq = new SXMediaRecordReq();
                //初始化录像播放
                DateTime beginTime = startTime.AddSeconds(-30);
                // The request covers from 30 s before to 40 s after the given time, e.g. 12:00:00
                // asks for 11:59:30 to 12:00:40.
                DateTime endTime = startTime.AddSeconds(40);
                // Times are sent as "yyyy-MM-dd HH:mm:ss" text in the local time of startTime,
                // with no time zone.
                sXMediaRecordReq.sBeginTime = beginTime.ToString("yyyy-MM-dd HH:mm:ss");
                sXMediaRecordReq.sEndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                sXMediaRecordReq.nStreamType = 0;
                sXMediaRecordReq.nChannel = Video.ChannelNo;
                sXMediaRecordReq.nRequestType = 103;
                sXMediaRecordReq.nDecodeType = 0;
                sXMediaRecordReq.hShowWindows = handle;
                // Kept in a field so the delegate stays referenced while native code holds its
                // pointer.
                _backCallback = RecordMediaCallBack;
                sXMediaRecordReq.result.pMsgCallback = _backCallback;

                // The request is drawn into the BackView window and waits up to 4000 ms; a
                // positive result is the playback handle.
                int resultBack = XNetSDK.XSDK_MediaRecordPlay(loginID, ref sXMediaRecordReq, 0, 4 * 1000);
                if (resultBack <= 0)
                {
                    // On failure no error label is shown; only false is returned.
                    backID = -1;
                }
                else
                {
                    // backID being set lets OpenSDK_PlayBackStop end this session later.
                    backID = resultBack;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
            }
            return result;
        }

        /// <summary>
        /// 停止回放
        /// </summary>
        /// <returns></returns>
        private bool OpenSDK_PlayBackStop()
        {
            // false both when no playback is open and when the SDK refuses the stop.
            bool result = false;
            try
            {
                // Only a positive backID is stopped. After a stop it becomes 0, which this check
                // also treats as no session.
                if (backID > 0)
                {
                    result = XNetSDK.XSDK_MediaStop(backID) >= 0;
                    if (result)
                    {
                        backID = 0;
                        // Refresh makes BackView repaint itself after the stream stops.
                        BackView.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
            }
            // Callers such as Dispose and PlayBackByTimeEx ignore this result.
            return result;
        }
        #endregion

        /// <summary>
        /// 初始化播放资源
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerInit(object obj)
        {
            // The spinner is put back on the UI thread before login, so the view shows activity
            // while the synchronous login waits.
            PlayerView.Invoke(new Action(() =>
            {
                PlayerView.Controls.Clear();
                var loading = SetImageView();
                if (loading != null)
                {
                    PlayerView.Controls.Add(loading);
                }
            }));

            // Returns the login result; live play cannot start until this has returned true.
            return OpenSDK_Login();
        }

        /// <summary>
        /// 释放播放资源
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerDispose(object obj)
        {
            // Shuts down in dependency order: recording and sound use the player behind playID, so
            // they stop before live play. Talk and playback run on the login, so every session
            // ends before logout.
            try
            {
                // Each stop runs only when its flag says it is on, so a player that never played
                // skips the SDK calls.
                if (IsOnVideo)
                {
                    FxBasePlayerStopRecord(null);
                }
                if (IsOnListen)
                {
                    FxBasePlayerStopSound(null);
                }
                if (IsOnTalk)
                {
                    FxBasePlayerStopTalk(null);
                }
                // Playback is stopped without a flag check because the stop method checks backID
                // itself.
                OpenSDK_PlayBackStop();
                FxBasePlayerStopPlay(null);
                // Only the logout result is returned, so a failed earlier stop does not show up
                // here.
                return OpenSDK_Logout();
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 开始预览视频流
        /// </summary>
        /// <param name="obj">视频信息</param>
        /// <returns></returns>
        public override bool FxBasePlayerStartPlay(object obj)
        {
            // The view's window handle is where the SDK draws the live video.
            return OpenSDK_StartRealPlay(PlayerView.Handle);
        }

        /// <summary>
        /// 停止预览视频流
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerStopPlay(object obj)
        {
            return OpenSDK_StopRealPlay();
        }

        /// <summary>
        /// 开启声音
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerStartSound(object obj)
        {
            return OpenSDK_StartSound();
        }

        /// <summary>
        /// 关闭声音
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerStopSound(object obj)
        {
            return OpenSDK_StopSound();
        }

        /// <summary>
        /// 开启对讲
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerStartTalk(object obj)
        {
            return OpenSDK_StartTalk();
        }

        /// <summary>
        /// 关闭对讲
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerStopTalk(object obj)
        {
            return OpenSDK_StopTalk();
        }
        /// <summary>
        /// 开始录制视频
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerStartRecord(object obj)
        {
            // Convert.ToString turns a null obj into an empty string, which the check below
            // rejects.
            string filePath = Convert.ToString(obj);
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }
            return OpenSDK_StartRecord(filePath);
        }

        /// <summary>
        /// 停止录制视频
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerStopRecord(object obj)
        {
            return OpenSDK_StopRecord();
        }

        /// <summary>
        /// 图片抓拍
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerCapturePicture(object obj)
        {
            // Like recording, a null or empty path is refused before any file or SDK work.
            string filePath = Convert.ToString(obj);
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }
            return OpenSDK_CapturePicture(filePath);
        }

        /// <summary>
        /// 弹出提示
        /// </summary>
        /// <param name="msg"></param>
        public override void FxBasePlayerShowMsg(string msg)
        {
            // Empty messages are ignored here, so this cannot be used to clear the overlay the way
            // ShowMessageInPlayer("") does.
            if (!string.IsNullOrEmpty(msg))
            {
                ShowMessageInPlayer(msg);
            }
        }

        /// <summary>
        /// 调整视频清晰度
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public override bool FxBasePlayerSetLevel(int level)
        {
            // The level is flipped before it reaches the SDK: 0 becomes 1 and any other value,
            // such as 1 or 5, becomes 0.
            level = level == 0 ? 1 : 0;
            return OpenSDK_SetLevel(level);
        }

        /// <summary>
        /// 开始按时间回放
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerBackStart(object obj)
        {
            // obj must be text DateTime.Parse can read with the current culture. A null obj or
            // text it cannot parse throws out of this method, as there is no try here.
            DateTime time = DateTime.Parse(obj.ToString());
            // The main view's handle is passed as the first argument and BackView's handle as the
            // window that playback draws into.
            return OpenSDK_PlayBackByTimeEx((int)PlayerView.Handle, BackView.Handle, time);
        }

        /// <summary>
        /// 停止按时间回放
        /// </summary>
        /// <returns></returns>
        public override bool FxBasePlayerBackStop(object obj)
        {
            // Returns false when no playback was running, as well as when the SDK refuses the
            // stop.
            return OpenSDK_PlayBackStop();
        }
    }
}
