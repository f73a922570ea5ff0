/*
 * Defines integer command codes, grouped into four nested classes whose values sit in separate
 * ranges: 100000 to 100288 in MonitorCommand, 200000 to 200020 in WebMonitorCommand, 300000 to
 * 300141 in MobileCommand and 400000 to 400011 in AlarmDeviceCommand. Because the ranges do not
 * overlap, the leading digit of a code shows which group declares it, for example 300097 belongs
 * to MobileCommand. Many request codes are paired with a reply named CallBack, Ack or ack, often
 * one higher, but several replies sit far from their request and some codes have no reply at all.
 * The codes hold no state and need no call order.
 */
namespace FxCustomSocket
{
    /// <summary>
    /// Works only as a container, so a caller reaches a code through the nested class, for example
    /// AsyncSocketCommand.MonitorCommand.KeepLive, which is 100028. Several nested classes reuse
    /// the same member names: Login is 100000 in MonitorCommand, 300000 in MobileCommand and 400000
    /// in AlarmDeviceCommand. The nested class name is what picks the value, so dropping or
    /// changing it silently switches to a different code.
    /// </summary>
    public class AsyncSocketCommand
    {
        /// <summary>
        /// Each member is a public const int, so C# copies the number into every assembly that
        /// refers to it when that assembly is compiled. Renumbering a code here therefore reaches
        /// other assemblies only after they are rebuilt. Being constants also lets these names
        /// appear directly as case labels in a switch statement.
        /// </summary>
        public class MonitorCommand
        {
            /// <summary>
            /// From here through 100033 every request is declared next to a reply exactly one
            /// higher. Login 100000 goes with LoginCallBack 100001, and SubmitAlarm 100032 goes
            /// with SubmitAlarmCallBack 100033.
            /// </summary>
            public const int Login = 100000;            //监控主机登录请求
            public const int LoginCallBack = 100001;    //监控主机登录反馈

            /// <summary>
            /// Separate from NewReportMonitorStatus at 100169 and from
            /// WebMonitorCommand.ReportMonitorStatus at 200004. Code that handles one of these
            /// numbers does not cover the other two.
            /// </summary>
            public const int ReportMonitorStatus = 100002; //主机接收监控并且上传监控状态
            public const int ReportMonitorStatusCallBack = 100003; //主机接收反馈，只是服务器发送报警信息
            public const int AddMonitorUser = 100004; //添加一个监控
            public const int AddMonitorUserCallBack = 100005; //添加一个监控的返回

            public const int AddAlarmCenter = 100006;     //添加新的报警中心
            public const int AddAlarmCenterCallBack = 100007;     //添加新的报警中心的回复
            public const int BindAlarmCenter = 100008; //绑定报警中心
            public const int BindAlarmCenterCallBack = 100009; //绑定报警中心的返回
            public const int UnBindAlarmCenter = 100010;   //解绑报警中心
            public const int UnBindAlarmCenterCallBack = 100011;   //解绑报警中心回馈

            public const int UpdateMonitorUser = 100012;          //更新一个MonitorUser
            public const int UpdateMonitorUserCallBack = 100013;  //更新一个MonitorUser的回复
            public const int UpdateAlarmCenter = 100014;          //更新AlarmCenter请求
            public const int UpdateAlarmCenterCallBack = 100015;          //更新AlarmCenter回复
            public const int DeleteMonitorUser = 100016;      //删除MonitorUser的请求
            public const int DeleteMonitorUserCallBack = 100017;      //删除MonitorUser的回复
            public const int DeleteAlarmCenter = 100018;      //删除Alarm Center
            public const int DeleteAlarmCenterCallBack = 100019;

            public const int GetAlarmCenterList = 100020;
            public const int GetAlarmCenterListCallBack = 100021;

            public const int GetMonitorUserList = 100022;   //报警中心请求监控列表
            public const int GetMonitorUserListCallBack = 100023; //发送监控台列表

            public const int GetMessageList = 100024;       //用户点击查看报警详细调用
            public const int GetMessageListCallBack = 100025;//返回报警详细

            public const int SendMMS = 100026;          //用户发送短信
            public const int SendMMSCallBack = 100027;   //用户发送短信返回信息

            /// <summary>
            /// The mobile group has its own KeepLive at 300060, and its reply is spelled
            /// KeepliveCallBack with a lower-case l at 300099. It is not one above the request,
            /// unlike the 100028 and 100029 pair here.
            /// </summary>
            public const int KeepLive = 100028;         //Monitor端的KeepLive
            public const int KeepLiveCallBack = 100029; //Server回复Monitor端的KeepLive

            public const int CXMonitorName = 100030;   //Agent Monitor查询所有监控主机的名字
            public const int CXMonitorNameCallBack = 100031;  //Agent Monitor查询所有的监控主机返回信息

            public const int SubmitAlarm = 100032;  // 监控主机提交报警信息
            public const int SubmitAlarmCallBack = 100033; // 返回给监控主机的确认报警信息

            /// <summary>
            /// Numbering resumes at 100035 after SubmitAlarmCallBack 100033, so 100034 is not
            /// assigned in this class. The request and reply steps of one continue: 100035 to
            /// 100036, then 100037 to 100038.
            /// </summary>
            public const int BindAlarmCenterToThisComputer = 100035; //绑定已存在的报警中心到这台电脑中
            public const int BindAlarmCenterToThisComputerCallBack = 100036; // 绑定已存在的报警中心到这台电脑中的返回命令

            /// <summary>
            /// The reply name drops the ByMonitorID part, so searching for the full request name
            /// will not find GetMonitorInfoCallBack. The pairing shows only in the adjacent values
            /// 100037 and 100038.
            /// </summary>
            public const int GetMonitorInfoByMonitorID = 100037;    //通过监控主机的Monitor ID查询监控主机的信息
            public const int GetMonitorInfoCallBack = 100038;       //返回监控主机信息

            /// <summary>
            /// The codes from 100039 through 100046 have no CallBack partner declared. Consecutive
            /// values in this run are independent messages, not request and reply.
            /// </summary>
            public const int ReportClientState = 100039;        //监控主机给报警中心当前的状态 0:正常 1：报警 2 报修

            public const int NeedReStart = 100040;      //服务器让探头发起重新连接

            public const int NeedPopWindow = 100041;       //服务器让客户端弹出窗口
            public const int NeedChangeServerIP = 100042;      //服务器让客户端快速切换到另外一台服务器

            public const int BuCheFangAction = 100043;   //电话布撤放的信息
            /// <summary>
            /// Similar names appear at other values: FxSetPanglu 100215, NewSetPangLuReturn 100173
            /// and WebMonitorCommand.SetPangLu 200005. C# names are case-sensitive, so SetPangLu
            /// and FxSetPanglu are unrelated identifiers with unrelated numbers.
            /// </summary>
            public const int SetPangLu = 100044;        //设置为旁路
            public const int QxPangLu = 100045;         //取消旁路

            public const int ReportConnID = 100046;     //客户端进入后，上传连接ID

            /// <summary>
            /// Its reply, ChangeCheckTypeCallBack, is declared at 100159, far from this request.
            /// The value one above, 100048, is SendAlarmMessage, so this pair has to be matched by
            /// name rather than by adding one.
            /// </summary>
            public const int ChangeCheckType = 100047;      //更改监测类型

            /// <summary>
            /// Separate from MobileCommand.SendAlarmMessage 300033 and
            /// MobileCommand.SendAlarmMessage1 300125. The three share a stem but carry different
            /// numbers.
            /// </summary>
            public const int SendAlarmMessage = 100048;     //发送告警短信
            public const int SendAlarmMessageCallBack = 100049;  //发送告警短信

            /// <summary>
            /// Stands alone with no reply code. The web group reuses the name for its own
            /// BindingToAlarmCenter at 200010.
            /// </summary>
            public const int BindingToAlarmCenter = 100050; //绑定监控用户到报警中心

            public const int GetBindingUserList = 100051;   //报警中心请求监控列表
            public const int GetBindingUserListCallBack = 100052; //发送监控台列表

            /// <summary>
            /// The camera and area requests from 100053 through 100073 are paired one step apart.
            /// For example, GetCarameraList 100053 goes with 100054 and UpdateCarmera 100072 goes
            /// with 100073.
            /// </summary>
            public const int GetCarameraList = 100053;  //获取监控之下的摄像头列表
            public const int GetCarameraListCallBack = 100054;  //获取监控之下摄像头列表返回结果

            public const int GetMonitorStateList = 100055;  //结果摄像头的状态 （芳筑版本接口）
            public const int GetMonitorStateListCallBack = 100056;  //结果摄像头的状态 （芳筑版本接口）

            /// <summary>
            /// Numbering jumps from GetMonitorStateListCallBack 100056 to 100063. That leaves
            /// 100057 through 100062 unassigned in this class.
            /// </summary>
            public const int DeleteCaram = 100063;  //删除摄像头
            public const int DeleteCaramCallBack = 100064; //删除摄像头回馈

            /// <summary>
            /// Has no reply code. The next value, 100066, starts the AddAreaID pair.
            /// </summary>
            public const int SendCaramInfo = 100065;    //添加摄像头摄像头

            public const int AddAreaID = 100066;    //添加区域ID到服务器
            public const int AddAreaIDCallBack = 100067;    //区域ID更新成功

            public const int GetAreaList = 100068;    //获取区域ID到客户端
            public const int GetAreaListCallBack = 100069;   //获取区域ID反馈

            public const int DeleteAreaID = 100070;   //删除区域的ID
            /// <summary>
            /// The reply name is DeleteAreaCallBack, without the ID that the request DeleteAreaID
            /// carries, so the two names do not share a full stem.
            /// </summary>
            public const int DeleteAreaCallBack = 100071; //删除区域ID的回馈

            public const int UpdateCarmera = 100072;   //服务器向另外一个服务器更新多个摄像头信息
            public const int UpdateCarmeraCallBack = 100073;   //服务器向另外一个服务器更新多个摄像头信息 返回通知

            /// <summary>
            /// MonitorOline is spelled without the n and has no reply. It differs from
            /// NewMonitorOnline 100175, whose reply is 100176, and from MobileCommand.MonitorOnline
            /// 300116.
            /// </summary>
            public const int MonitorOline = 100074;     //监控主机上线到服务器
            public const int MonitorOffline = 100075;   //监控主机下线到服务器

            public const int YongHuFanKui = 100076;   //YongHuFanKui

            public const int SetTipTimespan = 100077;   //修改设置允许用户发送短信的时间
            public const int SetTipTimespanCallBack = 100078;  //修改允许用户发送短信返回结果

            /// <summary>
            /// Spelled Nomarl, unlike MobileCommand.ReturnNormalMessage at 300118. Because the
            /// spellings differ, a text search for one name misses the other.
            /// </summary>
            public const int ReturnNomarlMessage = 100079;  //服务器通告恢复

            /// <summary>
            /// The request and reply are one apart, but the reply is named with Return rather than
            /// CallBack. The NewReportRepair 100249 and NewReturnRepairState 100250 pair below
            /// follows the same naming.
            /// </summary>
            public const int ReportRepair = 100080;         //报修已经附近的某一台设备故障
            public const int ReturnRepairState = 100081;     //告诉客户端报修的状态

            public const int GetOfflineMonitorUser = 100082;     //获取断链的用户信息
            public const int GetOfflineMonitorUserCallBack = 100083;     //获取断链的用户信息 回馈

            public const int ReturnSignalStrength = 100084;     //获取客户端的信号的强度和xiangmuliebiao

            public const int GetAllMessageList = 100085;    //用户点击查看所有告警的消息
            public const int GetAllMessageListCallBack = 100086;    //返回告警的消息

            public const int AutoHandAlarmMsgBySystem = 100087;     //服务器自动处理消息

            /// <summary>
            /// Has no reply here. MobileCommand.RepeatLogin uses a different value, 300056.
            /// </summary>
            public const int RepeatLogin = 100088;      //当用户重复登录的时候

            /// <summary>
            /// Replies in these two pairs use a Return...Result name pattern: CheckSn 100089 goes
            /// with ReturnCheckSnResult 100090, and CheckIPSn 100091 goes with
            /// ReturnCheckIPSnResult 100092.
            /// </summary>
            public const int CheckSn = 100089;  //Send SN
            public const int ReturnCheckSnResult = 100090; //Return Check SN Result

            public const int CheckIPSn = 100091; //依据用户登录IP和SN 查询该探头是否属于有效IP
            public const int ReturnCheckIPSnResult = 100092; //依据用户登录IP和SN 查询该探头是否属于有效IP 的返回值

            public const int AddMonitorShare = 100093;    //分享监控台和摄像头
            public const int AddMonitorShareCallBack = 100094;    //分享监控台和摄像头

            public const int GetMonitorShareList = 100095;    //获取我分享的探头列表
            public const int GetMonitorShareListCallBack = 100096;    //获取我分享的探头列表

            public const int GetTotalYundunUserList = 100097; // 获取云盾用户名和邮箱列表
            public const int GetTotalYundunUserListCallBack = 100098; // 获取云盾所有的用户和邮箱 回馈

            public const int QXMonitorShare = 100099; //是否分享监控台
            public const int QXMonitorShareCallBack = 100100; // 分享监控台回馈

            public const int GetAlarmDeviceInfo = 100101; //获取保存在服务器上的设置信息
            public const int GetAlarmDeviceInfoCallBack = 100102; //获取到的设置信息

            public const int SetAlarmDeviceInfo = 100103; //获取保存在服务器上的设置信息
            public const int SetAlarmDeviceInfoCallBack = 100104; //获取到的设置信息

            public const int UpdateAreaIDCallBack = 100105; //更新区域ID之后使用

            public const int RefreshMonitorUser = 100106; //刷新Monitor User监控列表
            public const int RefreshMonitorUserCallBack = 100107; //刷新Monitor User监控列表反馈

            /// <summary>
            /// Stands alone at 100108, while the GPS update after it pairs 100109 with 100110.
            /// MobileCommand has its own UpdateMonitorGPS at 300054.
            /// </summary>
            public const int ChangeCustomContent = 100108; //  修改自定义内容

            public const int UpdateMonitorGPS = 100109; //修改Monitor User的GPS
            public const int UpdateMonitorGPSCallBack = 100110;

            public const int UpdateNewArea = 100111; // 添加和更新房间区域
            public const int UpdateNewAreaCallBack = 100112; // 添加和更新房间区域的反馈

            public const int GetNewAreaList = 100113; // 获取房间区域列表
            public const int GetNewAreaListCallBack = 100114; // 获取房间区域列表反馈

            public const int UpdateCaramVideoUrl = 100115; // 更新摄像头的取流地址
            public const int UpdateCaramVideoUrlCallBack = 100116; // 更新摄像头的取流地址反馈

            public const int ChangVideoState = 100117; // 修改状态地址
            public const int ChangVideoStateCallBack = 100118; // 修改状态地址反馈

            public const int SendWeixinMessageResult = 100119; //发送短信回馈数据

            public const int AutoAddCamera = 100120; //升级程序强制摄像头

            /// <summary>
            /// Numbering skips from AutoAddCamera 100120 to 100123, so 100121 and 100122 are
            /// unassigned. MobileCommand.GetPremission is a separate code at 300043.
            /// </summary>
            public const int GetPremission = 100123; //获取权限
            public const int GetPremissionCallBack = 100124; //获取权限回馈

            public const int RefrshQRCode = 100125; //刷新二维码
            public const int RefrshQRCodeCallBack = 100126; //刷新二维码回馈

            public const int GetPhoneCardCode = 100127;     //获取验证码
            public const int GetPhoneCardCallBack = 100128; //获取验证码返回结果

            public const int UpdatePassword = 100129;       //修改密码
            public const int UpdatePasswordCallBack = 100130;   //修改密码返回

            public const int UpdateUser = 100131;       //修改Monitor Agent用户
            public const int UpdateUserCallBack = 100132;       //修改Monitor Agent用户

            public const int UpdateUserConfig = 100133;//修改Userconfig
            public const int UpdateUserConfigCallBack = 100134;//修改Userconfig

            public const int GetEmptyGPSList = 100135;      //获取禁区列表
            public const int GetEmptyGPSListCallBack = 100136;      //获取禁区列表 返回

            public const int AddEmployee = 100137;      //新增员工
            public const int AddEmployeeCallBack = 100138;      //新增员工

            public const int UpdateEmployee = 100138;   //更新员工
            public const int UpdateEmployeeCallBack = 100139;   //更新员工

            public const int DeleteEmployee = 100140;    //删除员工
            public const int DeleteEmployeeCallBack = 100141;   //删除员工

            public const int GetEmployeeList = 100142;  //获取员工列表
            public const int GetEmployeeListCallBack = 100143;  //获取员工列表

            public const int GetEmptyAreaMap = 100144;  //获取空白地图域
            public const int GetEmptyAreaMapCallBack = 100145;  //获取空白地图域

            public const int GetYunID = 100146; //验证码登录获取YunID
            public const int GetYunIDCallBack = 100147; //验证码登录返回YunID

            public const int UpdateSoftWare = 100148; //更新应用程序版本

            public const int GetSimpleMonitorUser = 100149; // 获取临时测试用户名
            public const int GetSimpleMonitorUserCallBack = 100150; // 获取临时测试用户名返回值

            public const int AuthorizeCamera = 100151; //分享摄像头
            public const int AuthorizeCameraCallBack = 100152; //分享摄像头结果

            public const int GetCameraAuthorize = 100153; // 获取摄像机分享信息
            public const int GetCameraAuthorizeCallBack = 100154; // 获取摄像机分享信息反馈

            /// <summary>
            /// Numbering skips from GetCameraAuthorizeCallBack 100154 to 100157, leaving 100155 and
            /// 100156 unassigned.
            /// </summary>
            public const int HandleAlarmByCenter = 100157; //告警大屏处理和关闭报警
            public const int HandleAlarmByCenterCallBack = 100158; //客户端发送过来的处理报警或者关闭告警接收结果

            public const int ChangeCheckTypeCallBack = 100159; //更改监听模式回发回复结果

            public const int GetMonitorMobile = 100160;  //获取监台的主人的手机号码
            public const int GetMonitorMobileCallBack = 100161;  //获取监台的主人的手机号码返回

            public const int GetMonitorCheFangList = 100162;  //获取监控板手机撤防列表
            public const int GetMonitorCheFangListCallBack = 100163;  //获取监控板手机撤防列表返回

            /// <summary>
            /// Not the same as GetMonitorStatus2 at 100283 or MobileCommand.GetMonitorStatus at
            /// 300119. State and Status name different codes.
            /// </summary>
            public const int GetMonitorState = 100164;//主机端请求布撤放的状态
            public const int GetMonitorStateCallBack = 100165;//返回布撤放的状态

            public const int ReportLog = 100166;        //上传客户端的错误日志

            public const int AddAreaMap = 100167;       //增加电子区域图
            public const int AddAreaMapCallBack = 100168;       //增加电子区域图 回馈

            /// <summary>
            /// In the New-prefixed run from 100169 to 100181, most requests pair with the next
            /// value. NewReportConnID 100177 stands alone, and 100178 and 100179 are replies with
            /// no New-named request. The closest request names are GetAlarmDeviceInfo 100101 and
            /// SetAlarmDeviceInfo 100103.
            /// </summary>
            public const int NewReportMonitorStatus = 100169; //检测端上线或者报警
            public const int NewReportMonitorStatusCallBack = 100170; // 发送给主机端检测端的状态

            public const int NewSubmitAlarm = 100171; //芳筑主机或检测端发送过来的射频报警信息或者 主机上传的告警信息
            public const int NewSubmitAlarmCallBack = 100172; // 返回给主机端或检测端的告警信息

            public const int NewSetPangLuReturn = 100173; //设置旁路的回发
            public const int NewSetPangLuReturnCallBack = 100174; //设置旁路的回发

            public const int NewMonitorOnline = 100175; //主机端上线
            public const int NewMonitorOnlineCallBack = 100176; // 告诉主机端上线成功

            public const int NewReportConnID = 100177; //芳筑主机端告诉服务器主机端ConnID的信息

            public const int NewGetAlarmDeviceInfoCallBack = 100178; //Reconnect 获取到的设置信息
            public const int NewSetAlarmDeviceInfoCallBack = 100179; //Reconnect 获取到的设置信息

            public const int NewMonitorOffline = 100180;    // 监控主机下线到服务器
            public const int NewMonitorOfflineCallBack = 100181; // 告诉检测端下线

            /// <summary>
            /// Stands alone at 100182 with no reply declared.
            /// </summary>
            public const int ConfirmMessage = 100182; //确认收到的信息

            public const int GetExccedPhoneNumber = 100183; //获取超额的手机号码列表
            public const int GetExccedPhoneNumberCallBack = 100184; //获取超额的手机号码列表

            public const int GetMonitorEventList = 100185; //获取一段时间内的报警信息和处理信息记录
            public const int GetMonitorEventListCallBack = 100186; //获取一段时间内的报警信息和处理信息记录

            public const int GetFeedList = 100187;        //获取一段时间内的据点巡查与事件处理记录
            public const int GetFeedListCallBack = 100188; //获取一段时间内的据点巡查与事件处理记录

            /// <summary>
            /// Has no reply, so GetOperateLog starts the next pair at 100190.
            /// MobileCommand.GetOperateLog is a separate code at 300083.
            /// </summary>
            public const int UpdateAlarmDeviceWaitingState = 100189; //当主机联网之后发送给服务器和Android应用程序
            public const int GetOperateLog = 100190; //获取操作日志信息
            public const int GetOperateLogCallBack = 100191; //获取操作日志信息

            public const int GetAllCameraList = 100192; //获取所有的摄像头列表
            public const int GetAllCameraListCallBack = 100193; //获取所有的摄像头列表

            public const int GetMonitorUserStatus = 100194; //监控板状态和一些信息
            public const int GetMonitorUserStatusCallBack = 100195; //监控板状态和一些信息

            public const int GetMonitorMobileInfo = 100196; //获取目标监控幅的手机基本信息
            public const int GetMonitorMobileInfoCallBack = 100197; //获取目标监控幅的手机基本信息

            public const int GetMonitorStrength = 100198; //监控板的信号强度
            public const int GetMonitorStrengthCallBack = 100199; //监控板的信号强度

            public const int GetShareAllCameraList = 100200; //获取所有的摄像头列表
            public const int GetShareAllCameraListCallBack = 100201; //获取所有的摄像头列表

            public const int GetHasDeleteMonitorList = 100202;   //根据公司获取已经被删除的主机信息从服务器
            public const int GetHasDeleteMonitorListCallBack = 100203;   //根据公司获取已经被删除的主机信息 列表回发

            public const int GetNoticeList = 100204;   //获取信息列表
            public const int GetNoticeListCallBack = 100205;   //获取信息列表 结果返回

            /// <summary>
            /// The host and zone setting requests from 100206 to 100213 step by one. Each Get or
            /// Set is followed directly by its CallBack.
            /// </summary>
            public const int GetHostsettingInfo = 100206; //获取设置参数
            public const int GetHostsettingInfoCallBack = 100207;//获取设置参数

            public const int SetHostsettingInfo = 100208;//设置设置参数
            public const int SetHostsettingInfoCallBack = 100209;//获取取参数

            public const int GetZoneSettingInfo = 100210; //获取防区设置参数
            public const int GetZoneSettingInfoCallBack = 100211;//获取防区取参数

            public const int SetZoneSettingInfo = 100212;//设置防区参数
            public const int SetZoneSettingInfoCallBack = 100213;//获取防区取参数

            /// <summary>
            /// The Lorsania codes from 100214 to 100216 have no reply codes declared.
            /// </summary>
            public const int FxReportMonitorStatus = 100214;//防区探头上线
            /// <summary>
            /// Spelled Panglu with a lower-case l, so it is a different identifier from SetPangLu
            /// 100044 as well as a different value.
            /// </summary>
            public const int FxSetPanglu = 100215;
            public const int FxQxPanglu = 100216;

            public const int DeleteZoneArea = 100217;    //删除防区
            public const int DeleteZoneAreaCallBack = 100218; // 删除防区返回

            public const int GetPotralList = 100219;       //请求可视巡更点的信息
            public const int GetPotralListCallBack = 100220;    //返回可视巡更点的信息

            /// <summary>
            /// MobileCommand has a code of the same name at 300104. After the reply at 100222 the
            /// value 100223 is skipped, and SetDeviceStatus begins at 100224.
            /// </summary>
            public const int GetMonitorEventHandleList = 100221;   //获取根据IgnoreId 获取防区内的警报
            public const int GetMonitorEventHandleListCallBack = 100222;   //获取根据IgnoreId 获取防区内的警报

            public const int SetDeviceStatus = 100224;         //使探头上下线
            public const int SetDeviceStatusCallBack = 100225; //使探头上下线回馈

            public const int AuthorizeDeviceSN = 100226; // 分享IPCamera监控摄像头
            public const int AuthorizeDeviceSNCallBack = 100227; // 分享IPCamera监控摄像头回馈

            /// <summary>
            /// Stands alone at 100228. 100229 and 100230 are not assigned, and the next pair starts
            /// at 100231.
            /// </summary>
            public const int KLionReportMonitorStatus = 100228;// 云禾摄像头上线消息

            public const int UpdateKLionDeviceArea = 100231; // 更新云禾摄像头区域ID 回馈
            public const int UpdateKLionDeviceAreaCallBack = 100232; // 更新云禾摄像头区域ID 回馈

            public const int TakesPhotosKLion = 100233;          //让云禾摄像头拍照
            public const int TakesPhotosKLionCallBack = 100234;  //让云禾摄像头拍照回馈

            /// <summary>
            /// Declared before SetPhonesYunDun even though its value, 100237, is higher. One reply,
            /// PhonesYunDunCallBack 100238, follows both names, and 100236 is unassigned.
            /// </summary>
            public const int GetPhonesYunDun = 100237;          //获取话机程序本地缓存信息
            public const int SetPhonesYunDun = 100235;  //获取话机程序本地语音
            public const int PhonesYunDunCallBack = 100238;  //获取话机程序本地语音

            /// <summary>
            /// The replies in this area use ACK or ack suffixes instead of CallBack.
            /// GetDerviceVersionack 100242 and SetDerviceUpdateack 100246 are lower-case, so the
            /// suffix casing varies even within one group.
            /// </summary>
            public const int GetDerviceLocalInfoList = 100239;  //请求根据关键词 查找设备信息 涉及修改
            public const int GetDerviceLocalInfoListACK = 100240;  //回发根据关键词 查找设备信息 涉及修改

            public const int GetDerviceVersion = 100241;        //请求程序 的软件信息
            public const int GetDerviceVersionack = 100242;     //回发程序 的软件信息

            public const int GetDerviceNewVersion = 100243;     //请求程序 的新软件信息
            public const int GetDerviceNewVersionack = 100244;  //请求程序 的新软件信息

            public const int SetDerviceUpdate = 100245;     //发送更新请求
            public const int SetDerviceUpdateack = 100246;  //发送更新请求回复

            /// <summary>
            /// 100247 and 100248 are skipped before this pair. FXFangQuOper then takes 100251 and
            /// 100252 is skipped, so the next used value is 100253.
            /// </summary>
            public const int NewReportRepair = 100249;      //通过ConnID主动上报故障 （修改）
            public const int NewReturnRepairState = 100250; //通过ConnID主动上报故障 （修改）

            public const int FXFangQuOper = 100251;         //芳筑防区撤放操作

            /// <summary>
            /// The contract codes are declared out of numeric order: 100259, 100261, 100253,
            /// 100257, 100255. Together they still use each value from 100253 through 100262
            /// exactly once, with each reply one above its request.
            /// </summary>
            public const int NewGetHeTongList = 100259;  //获取合同列表信息
            public const int NewGetHeTongListACK = 100260;  //获取合同列表信息Ack

            public const int NewDelHeTong = 100261;  //删除合同
            public const int NewDelHeTongACK = 100262;  //删除合同Ack

            public const int NewAddHeTong = 100253;  //添加合同信息
            public const int NewAddHeTongAck = 100254;  //添加合同信息返回

            public const int NewUpdateHeTong = 100257;  //修改合同信息
            public const int NewUpdateHeTongAck = 100258;  //修改合同信息返回

            /// <summary>
            /// The reply is named GetHeTongCallBack, without Xinxi, so it matches this request only
            /// by value.
            /// </summary>
            public const int GetHeTongXinxi = 100255;  //根据ID 获取合同信息
            public const int GetHeTongCallBack = 100256;  //根据ID 获取合同信息返回合同

            /// <summary>
            /// Numbering jumps from NewDelHeTongACK 100262 to 100271, leaving 100263 through 100270
            /// unassigned.
            /// </summary>
            public const int AddXiongMaiUser = 100271;     //通过ID添加微盾帐户触发码
            public const int AddXiongMaiUserCallBack = 100272;     //返回5秒内有效的验证码

            public const int AddCarameraExt = 100273;   //根据扩展ID创建报警中心用户
            public const int AddCarameraExtCallBack = 100274;   //返回创建报警摄像头用户结果

            /// <summary>
            /// 100275 and 100276 are skipped before this pair.
            /// </summary>
            public const int GetUserConfigExt = 100277; //获取制定的扩展配置信息
            public const int GetUserConfigExtCallBack = 100278; //当验证ID的时候 ID超时

            /// <summary>
            /// GetExpireStatis 100279 and GetExpiredStatis 100281 differ only by the letter d. They
            /// are distinct codes with distinct replies, 100280 and 100282.
            /// </summary>
            public const int GetExpireStatis = 100279; //获取监控主机统计信息
            public const int GetExpireStatisCallBack = 100280; //获取监控主机统计信息回调

            public const int GetExpiredStatis = 100281; //获取监控主机统计信息
            public const int GetExpiredStatisCallBack = 100282; //获取监控主机统计信息回调

            public const int GetMonitorStatus2 = 100283; //获取监控主机状态
            public const int GetMonitorStatus2CallBack = 100284; //获取监控主机状态回调

            public const int GetYSChannelExpire = 100285; //获取云视通过期状态
            public const int GetYSChannelExpireCallBack = 100286; //获取云视通过期状态回调

            /// <summary>
            /// Holds the highest values in this class, 100287 and 100288.
            /// </summary>
            public const int GetYSManagerToken = 100287; //获取云视通ToKen
            public const int GetYSManagerTokenCallBack = 100288; //获取云视通ToKen回调
        }

        /// <summary>
        /// Covers 200000 through 200020 with no gaps and no CallBack-named codes. Where a
        /// completion code exists, its name ends in Sucess or Return and its value sits apart from
        /// the stem code.
        /// </summary>
        public class WebMonitorCommand
        {
            public const int TipsBuFang = 200000;       //告知微信端用户布防状态
            public const int WxChat = 200001;           //告知布防状态 输入指令

            /// <summary>
            /// RecivePolice 200002 has the completion name RecivePoliceSucess at 200008, and
            /// HandlePolice 200003 has HandlePoliceSucess at 200009. Each is six apart rather than
            /// adjacent.
            /// </summary>
            public const int RecivePolice = 200002;     //电话平台界面中点击已接受按钮服务器通告处理中
            public const int HandlePolice = 200003;     //电话平台至服务器的确认处理

            public const int ReportMonitorStatus = 200004;      //当探头客户端断开的时候告知电话平台
            /// <summary>
            /// SetPangLu 200005 and QxPangLu 200006 have Return-suffixed names at 200013 and
            /// 200014. MobileCommand.SetPangLuReturn is a separate value, 300132.
            /// </summary>
            public const int SetPangLu = 200005;        //告知电话平台进入旁路模式
            public const int QxPangLu = 200006;         //取消旁路模式

            public const int ChangeAccessToken = 200007; //保存接入服务的AccessToken

            public const int RecivePoliceSucess = 200008; // 电话平台点击接受警报成功
            public const int HandlePoliceSucess = 200009; // 电话平台点击处理警报成功

            public const int BindingToAlarmCenter = 200010; // 绑定报警中心完成通知

            public const int YongHuFanKui = 200011; // 发送用户反馈

            public const int ReturnRepairState = 200012; // 电话平台端服务器通知监测端 命令条数 主机号 帐户名 本地名

            public const int SetPangLuReturn = 200013; // 设置旁路完成反馈
            public const int QxPangLuReturn = 200014; // 设置取消旁路

            /// <summary>
            /// The same name exists as MonitorCommand.AddMonitorUser 100004 and
            /// MobileCommand.AddMonitorUser 300039. Only this one, at 200015, has no reply code
            /// declared.
            /// </summary>
            public const int AddMonitorUser = 200015; //电话平台通知全国配送监控添加 监控命令名 监控ID 客户名称 客户ID 授权码

            public const int UpdateTips = 200016; // 确定语音播放完毕

            public const int UploadImageSucess = 200017; //上传图片成功的通知

            /// <summary>
            /// Separate from MonitorCommand.AutoAddCamera at 100120. Neither has a reply code.
            /// </summary>
            public const int AutoAddCamera = 200018; //全国配送的摄像头配置参数

            public const int WebLogin = 200019; //Web客户端登录成功反馈

            public const int SendNotice = 200020; //获取全部通告
        }

        /// <summary>
        /// Covers 300000 through 300141, with only 300011, 300013 and 300098 left unassigned. Many
        /// requests here are also followed directly by a CallBack one higher.
        /// </summary>
        public class MobileCommand
        {
            public const int Login = 300000;            //用户判断是哪一种不同的方式登录
            public const int LoginCallBack = 300001;    //用户判断是哪一种不同的方式登录结果获取
            /// <summary>
            /// Its reply, CheckMobileCallBack, is at 300020. The value one above, 300003, is
            /// SubmitCode, which pairs with 300004 instead.
            /// </summary>
            public const int CheckMobile = 300002;      //用户判断手机号码是否可以登录
            public const int SubmitCode = 300003;       //智能登录验证码
            public const int SubmitCodeCallBack = 300004;   //智能登录验证码获取

            public const int SubmitPassword = 300005;   //正常登录输入密码
            public const int SubmitPasswordCallBack = 300006; //正常登录输入密码返回指

            public const int ForgetPassword = 300007;   //忘记密码的指令
            public const int ForgetPasswordCallBack = 300008;   //忘记密码的指令

            public const int NeedSubmitPassword = 300009;   //忘记密码通知
            /// <summary>
            /// The reply at 300012 skips 300011, and UpdateGPS at 300014 skips 300013. Neither
            /// skipped value is assigned.
            /// </summary>
            public const int ChangeWorkStatus = 300010;     //修改员工工作状态
            public const int ChangeWorkStatusCallBack = 300012;     //修改员工工作状态返回
            public const int UpdateGPS = 300014;        //上报GPS
            public const int UpdateGPSCallBack = 300015; //上报GPS回馈

            public const int ReciveAlarm = 300016;      //接受警报
            public const int ReciveAlarmCallBack = 300017;  //当接受警报的时候 

            public const int HandlerAlarm = 300018;     //处理警报
            public const int HandlerAlarmCallBack = 300019;     //当处理报警的时候

            public const int CheckMobileCallBack = 300020; // 反馈验证结果

            public const int AddPremission = 300021; //添加权限表
            public const int AddPremissionCallBack = 300022; //添加权限表 反馈内容

            public const int ChangeUserRoles = 300023; //更改角色 管理员 业务员 巡更员
            public const int ChangeUserRolesCallBack = 300024; //更改反馈  管理员 业务员 巡更员

            public const int GetContactList = 300025; //获取联系人列表
            public const int GetContactListCallBack = 300026;

            public const int UpdateAutoCheck = 300027; //更新自动切换
            public const int UpdateAutoCheckCallBack = 300028; //更新自动切换

            public const int UpdateMobileVisbile = 300029; //更新查看可发送短信的个数
            public const int UpdateMobileVisbileCallBack = 300030; //的回馈

            public const int AddContactList = 300031; //添加联系人列表
            public const int AddContactListCallBack = 300032; //添加联系人列表 更新用户列表信息

            /// <summary>
            /// These four send codes, 300033 to 300036, are consecutive and none has a reply
            /// declared.
            /// </summary>
            public const int SendAlarmMessage = 300033;  //发送警报信息
            public const int SendStatusMessage = 300034; //发送状态消息
            public const int SendFaultMessage = 300035;  //发送故障消息
            public const int SendNoticeMessage = 300036; //发送通知消息

            public const int ChangeMonitorStatus = 300037; //当探头有异常的时候
            public const int ChangeMonitorStatusCallBack = 300038; // 探头的线路有异常的时候

            public const int AddMonitorUser = 300039; //添加自建Monitor
            public const int AddMonitorUserCallBack = 300040; //添加自建MonitorCallBack

            public const int TransferUserRole = 300041; //权限转移
            public const int TransferUserRoleCallBack = 300042; //权限转移回调

            public const int GetPremission = 300043; //获取权限
            public const int GetPremissionCallBack = 300044; //获取权限回馈

            public const int GetWaitSendMessage = 300045; //获得可发送短信列表

            /// <summary>
            /// This reply ends in Callback with a lower-case b, unlike
            /// MonitorCommand.GetMonitorMobileCallBack at 100161. The two names are distinct
            /// identifiers.
            /// </summary>
            public const int GetMonitorMobile = 300046; //获得监台通知手机号码
            public const int GetMonitorMobileCallback = 300047;//获得监台通知手机返回

            public const int UpdateContact = 300048; //重新分配权限设置
            public const int UpdateContactCallBack = 300049; //重新分配权限设置回复内容

            public const int UpdateWeidunUserPassword = 300050; //挂靠式探头修改登录名和密码
            public const int UpdateWeidunUserPasswordCallBack = 300051; //挂靠式探头修改登录名和密码回馈结果

            public const int DeleteWeidunUser = 300052;//删除挂靠卷探头
            public const int DeleteWeidunUserCallBack = 300053;//删除挂靠式探头回馈

            public const int UpdateMonitorGPS = 300054; //安保系统上传GPS
            public const int UpdateMonitorGPSCallBack = 300055; //安保系统上传GPS结果

            public const int RepeatLogin = 300056; //wangluochongfu2

            public const int ExitApp = 300057; //退出应用程序
            public const int GetMonitorEventList = 300058;//获取一段时间内的报警信息和处理信息记录
            public const int GetMonitorEventListCallBack = 300059;//获取一段时间内的报警信息和处理信息记录

            public const int KeepLive = 300060;     //报警器上线

            public const int FeedBack = 300061; //报修
            public const int ReciveFeedBack = 300062; //已经收到报修信息
            public const int ReciveFeedBackCallBack = 300063; //已经收到报修信息回执

            public const int HandleFeedBack = 300064; //已经解决该报修
            public const int HandleFeedBackCallBack = 300065; //已经解决该报修回执

            public const int GetFeedBackList = 300066; //获取报修列表
            public const int GetFeedBackListCallBack = 300067; //获取报修列表回执

            public const int UpdateWeiDunUserDistance = 300068; //修改巡更距离判断
            public const int UpdateWeiDunUserDistanceCallBack = 300069; //修改巡更距离判断

            public const int EnterAutoPratol = 300070; //用户进入首页通知服务器自动巡逻
            public const int EnterAutoPratolCallBack = 300071; //用户进入首页通知服务器自动巡逻

            public const int AutoPratolCallBack = 300072; //自动巡逻通知Client

            public const int GetPatrolMonitorUser = 300073; //返回根据巡更号查询已经布防的探头
            public const int GetPatrolMonitorUserCallBack = 300074; //返回根据巡更号查询已经布防的探头

            public const int UpdatePatrolResult = 300075; //根据巡更ID修改GPS数据
            public const int UpdatePatrolResultCallBack = 300076; //返回根据巡更ID修改GPS数据

            public const int AddPatrolResult = 300077; //添加巡更数据
            public const int AddPatrolResultCallBack = 300078; //返回添加巡更数据

            public const int GetMonitorEventByEventID = 300079;//获取单一时间的详细信息
            public const int GetMonitorEventByEventIDCallBack = 300080;//获取单一时间的详细信息

            public const int GetMonitorUserList = 300081; // 获取Monitor User列表
            public const int GetMonitorUserListCallBack = 300082; // 获取Monitor User列表反馈

            public const int GetOperateLog = 300083; // 获取操作日志
            public const int GetOperateLogCallBack = 300084; // 获取操作日志反馈

            public const int UpdateUserHeadImage = 300085; // 更新用户头像
            public const int UpdateUserHeadImageCallBack = 300086; // 根新用户头像反馈

            public const int GetWaitMessageCallBack = 300087; // 获取代发的信息

            public const int MonitorOffline = 300088; //监控板主机离线

            public const int GetMonitorOfflineList = 300089; // 获取离线探头的列表
            public const int GetMonitorOfflineListCallBack = 300090; //获取离线探头的列表回发

            public const int GetMonitorNewEventList = 300091; // 获取左侧时间的列表
            public const int GetMonitorNewEventListCallBack = 300092; // 主机监控命令名称列表反馈

            public const int StartReciveGPS = 300093; //开始监听GPS
            public const int StartReciveGPSCallBack = 300094; //开始监听GPS 回发

            public const int GetAddentanceList = 300095; //获取根据GPS查询一定距离内的工作人员列表
            public const int GetAddentanceListCallBack = 300096; //获取根据GPS查询一定距离内的工作人员列表 回发 文本是名称 距离 信号强度

            public const int NewLogin = 300097; // 用户进入登录界面
            public const int KeepliveCallBack = 300099;    //仅仅用于检测账户有效性豁免计费功能用。

            /// <summary>
            /// These two codes, 300100 and 300101, are consecutive but neither is a CallBack. Each
            /// stands alone.
            /// </summary>
            public const int AddUserConnection = 300100; //用户进入可视界面捆绑SessionId
            public const int DeleteUserConnection = 300101; //用户退出捆绑SessionId

            public const int GetPotralList = 300102; //请求可视界面的据点列表
            public const int GetPotralListCallBack = 300103; //请求可视界面的据点列表

            public const int GetMonitorEventHandleList = 300104; // 获取历史告警详情
            public const int GetMonitorEventHandleListCallBack = 300105; // 获取历史告警详情 回发

            public const int UpdateMonitorEventArriveTime = 300106; // 到场签到方返回
            public const int UpdateMonitorEventArriveTimeCallBack = 300107; // 用于预读写 测试 当前线程的问题

            public const int GetHistoryMonitorEvent = 300108; // 获取历史告警信息 过滤已经处理的
            public const int GetHistoryMonitorEventCallBack = 300109; // 获取历史告警信息 过滤已经处理的

            //以下命令从OffWorkingMobile客户端移植过来
            public const int GetMonitorUserListByGPS = 300110; //获取Monitor User列表 By GPS
            /// <summary>
            /// The two GPS-related pairs ported here step by one: 300110 to 300111 and 300112 to
            /// 300113.
            /// </summary>
            public const int GetMonitorUserListByGPSCallBack = 300111; //获取Monitor User列表 By GPS 回馈
            public const int UpdateWeidunUserAlarmDistance = 300112; //修改挂靠式监控台的告警距离
            public const int UpdateWeidunUserAlarmDistanceCallBack = 300113; //修改挂靠式监控台的告警距离

            public const int GetChefangMonitorUserList = 300114; //获取手机端撤防列表
            public const int GetChefangMonitorUserListCallBack = 300115; //获取手机端撤防列表 回馈结果

            /// <summary>
            /// These three consecutive codes, 300116 to 300118, have no replies declared.
            /// </summary>
            public const int MonitorOnline = 300116; //当探头上线的时候服务器推送给客户端
            public const int MonitorStatusChange = 300117; //当探头状态改变的时候服务器端推送给客户端
            public const int ReturnNormalMessage = 300118; //发送Monitor正常信息给Mobile Client

            public const int GetMonitorStatus = 300119; // 报警主机请求布撤放的状态
            public const int GetMonitorStatusCallBack = 300120; //返回信息状态

            public const int GetMonitorChefangList = 300121; //返回根据巡更号查询已经布防的探头
            public const int GetMonitorChefangListCallBack = 300122; // 返回根据巡更号查询已经布防的探头

            public const int DeleteMonitorUser = 300123;    //删除监控台
            public const int DeleteMonitorUserCallBack = 300124;//删除监控台回馈

            /// <summary>
            /// The digit suffix makes this a separate code, 300125, from SendAlarmMessage at
            /// 300033.
            /// </summary>
            public const int SendAlarmMessage1 = 300125;//通知监听坐席弹出报警框

            public const int GetQrCode = 300126; //获取二维码
            public const int GetQrCodeCallBack = 300127; //获取二维码回馈

            public const int AddFxMonitorUser = 300128;     // 添加芳筑探头
            public const int AddFxMonitorUserCallBack = 300129;     // 添加芳筑探头的回复

            public const int GetMonitorUserListByGPSWithTime = 300130;     //获取Monitor User列表 感知巡逻距离和报警距离
            public const int GetMonitorUserListByGPSWithTimeCallBack = 300131;     //获取Monitor User列表 感知巡逻距离和报警距离 回馈

            public const int SetPangLuReturn = 300132;// 正在布防状态下莫名其妙的提醒避让 通知服务器自动处理这种mgsq

            public const int AddKLionMonitorUser = 300133; // 添加联网摄像头（监控云禾摄像机）
            public const int AddKLionMonitorUserCallBack = 300134; // 添加监控云禾摄像机回应


            /// <summary>
            /// Separate from MonitorCommand.UpdateUser at 100131. The reply here is 300136.
            /// </summary>
            public const int UpdateUser = 300135; // 修改用户的中离开报警距离

            public const int UpdateUserCallBack = 300136; //修改用户中离开报警距离回执

            /// <summary>
            /// The reply is ChangeCheckTypeCallBack 300139, not 300138, because
            /// ChangeEquipmentStatus sits between them. This matches the way MonitorCommand
            /// separates its own ChangeCheckType from its reply.
            /// </summary>
            public const int ChangeCheckType = 300137; //修改旁路期间布撤放状态

            public const int ChangeEquipmentStatus = 300138;//报警器-安防侦检的监控模式向手机报警器发送语音模式，实现短信转语音的功能

            public const int ChangeCheckTypeCallBack = 300139;//修改监听模式的结果

            /// <summary>
            /// Holds the highest values in this class, 300140 and 300141.
            /// </summary>
            public const int GetUserInfo = 300140; //获取用户信息
            public const int GetUserInfoCallBack = 300141; //获取用户信息

        }

        /// <summary>
        /// Covers 400000 through 400011, with 400009 unassigned. ReportBatchID 400006 has no reply,
        /// so GetBatchList 400007 pairs with 400008.
        /// </summary>
        public class AlarmDeviceCommand
        {
            public const int Login = 400000; //登录
            public const int LoginCallBack = 400001; //登录回馈
            public const int GetAlarmDeviceSN = 400002; //请求本机的激活码
            public const int GetAlarmDeviceSNCallBack = 400003; //返回本机的激活码
            public const int ReportAlarmDeviceStatus = 400004; //当机组开启或者启动的时候发送机字启动信息
            public const int ReportAlarmDeviceStatusCallBack = 400005; //当机组开启或者启动的时候发送机字启动信息

            public const int ReportBatchID = 400006; //话机启动的时候上报计费批号，保存到服务器上面
            public const int GetBatchList = 400007; //根据激活码获取所有的计费批号列表
            public const int GetBatchListCallBack = 400008; //返回根据激活码获取所有的计费批号列表

            /// <summary>
            /// Resumes at 400010 after the unassigned 400009. The reply is one above, at 400011.
            /// </summary>
            public const int ReportDeviceID = 400010; //设备启动的时候上报启动和设备省市代码与区域代码
            public const int ReportDeviceIDCallBack = 400011; //设备启动的时候上报启动和设备省市代码与区域代码


        }
    }
}
