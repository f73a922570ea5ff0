using System;
using System.Runtime.InteropServices;
using Basic;

namespace Xm2PlayerSDK
{
    /// <summary>
    /// P/Invoke declarations for the native network library; every call resolves the DLL relative
    /// to the working directory, not the executable's folder.
    /// </summary>
    public class XNetSDK
    {
        /// <summary>
        /// A relative path, so starting the process from another directory makes every call throw
        /// DllNotFoundException.
        /// </summary>
        private const string DllPath = ".\\XM2DLL\\XNetSDK.dll";

        //初始释放系统相关
        /// <summary>
        /// XNetSDK初始化,创建SDK接入线程和设备接入线程，防止使用其他接口时，出现相关线程没有创建，导致调用出错问题。
        /// pParam参数SdkVersion尺寸检测，方便C++侧检验参数传入正确类型
        /// </summary>
        /// <param name="pParam"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_Init(ref SXSDKInitParam pParam);

        /// <summary>
        /// 释放XNetSDK资源，设备接入线程和SDK接入线程
        /// </summary>
        [DllImport(DllPath)]
        public static extern void XSDK_UnInit();

        /// <summary>
        /// 获取SDK版本号
        /// </summary>
        /// <param name="pSDKVersionInfo"></param>
        [DllImport(DllPath)]
        public static extern void XSDK_GetSDKVersion(ref SXPLSDKVersion pSDKVersionInfo);

        /// <summary>
        /// 设置是否激活，当激活时，若检测到网络接口IP匹配时，自动转发到对应设备；去激活时，将检测到的设备摘掉，不传递通知到业务层
        /// </summary>
        /// <param name="nActive">1.激活 0.取消激活</param>
        [DllImport(DllPath)]
        public static extern void XSDK_SetActive(int nActive);

        /// <summary>
        /// 获取SDK激活状态
        /// </summary>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_GetActive();

        /// <summary>
        /// 异步登录设备接口。
        /// 这里为了兼容UserID机制，使用szLoginId做为同一设备多次登录,其他关键登录参数固定不能变化，否则认为不同设备
        /// 异步接口，需要捕获回调，确定登录是否成功，然后调用GetSysConfig拿到设备具体信息。
        /// </summary>
        /// <param name="pParam"></param>
        /// <param name="nTimeout"></param>
        /// <param name="nSeq"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevLogin(ref SXSDKLoginParam pParam, int nTimeout, int nSeq);

        /// <summary>
        /// 同步登录设备接口。
        /// 这里为了兼容UserID机制，使用szLoginId做为同一设备多次登录,其他关键登录参数固定不能变化，否则认为不同设备
        /// 同一个进程内的不同句柄间若想分享流数据，创建句柄的时候把SXSDKLoginParam.nFakeDevHandle设为第一次登录创建的句柄
        /// 同步接口，登录接口会等到设备连接成功或者超过nTimeout后才会返回
        /// </summary>
        /// <param name="pParam"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevLoginSyn(ref SXSDKLoginParam pParam, int nTimeout);

        /// <summary>
        /// 注销登录设备接口。
        /// 设备对象在到达最大使用数后会在SDK内部进行释放
        /// </summary>
        /// <param name="hDevice"></param>
        [DllImport(DllPath)]
        public static extern void XSDK_DevLogout(int hDevice);

        /// <summary>
        /// 异步获取设备指定指令集对应的设备端的配置信息
        /// nCommand:这里去掉了旧版的nSeq,szResult,pMsg 3个参数。因为XSDK_SearchDevices创建了空句柄，这时候没有Port用于帧包头nSeq;因为该传输层解析是自动的，而且会把结果通过PushMessage的int_ptr szResult,void* pMsg;远端返回的消息通过filltheader接口转化成本地帧头。
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="szCommandName"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <param name="nCommand"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevGetSysConfig(int hDevice, string szCommandName, int nSeq, int nTimeout, int nCommand);

        /// <summary>
        /// Synchronous read into a caller-owned buffer; pInOutBufferSize goes in as the buffer
        /// capacity and comes back as the bytes written, so it must be reset before the buffer is
        /// reused.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DevGetSysConfigSyn(int hDevice, string szCommandName, IntPtr pOutBuffer, ref int pInOutBufferSize, int nTimeout, int nCommand); // 弃用pMsg参数，与之前C#版本保持一致

        /// <summary>
        /// 异步获取设备指定指令集对应的设备端的通道配置
        /// 这里去掉了旧版的nSeq,szResult,pMsg 3个参数。因为XSDK_SearchDevices创建了空句柄，这时候没有Port用于帧包头nSeq;因为该传输层解析是自动的，而且会把结果通过PushMessage的int_ptr szResult,void* pMsg;远端返回的消息通过filltheader接口转化成本地帧头。
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="szCommandName"></param>
        /// <param name="nChannel"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <param name="nCommand"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevGetChnConfig(int hDevice, int nChannel, string szCommandName, int nSeq, int nTimeout, int nCommand);

        /// <summary>
        /// Channel variant of the synchronous read; the same in/out buffer-size rule applies.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DevGetChnConfigSyn(int hDevice, int nChannel, string szCommandName, IntPtr pOutBuffer, ref int pInOutBufferSize, int nTimeout, int nCommand); // 弃用pMsg参数，与之前C#版本保持一致

        /// <summary>
        /// 异步设置端的配置信息
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="szCommandName"></param>
        /// <param name="pConfig"></param>
        /// <param name="nConfigLen"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <param name="nCommand"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSetSysConfig(int hDevice, string szCommandName, byte[] pConfig, int nConfigLen, int nSeq, int nTimeout, int nCommand);

        /// <summary>
        /// 同步设置端的配置信息
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="szCommandName"></param>
        /// <param name="pConfig"></param>
        /// <param name="nConfigLen"></param>
        /// <param name="pOutBuffer"></param>
        /// <param name="pInOutBufferSize"></param>
        /// <param name="nTimeout"></param>
        /// <param name="nCommand"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSetSysConfigSyn(int hDevice, string szCommandName, byte[] pConfig, int nConfigLen, IntPtr pOutBuffer, ref int pInOutBufferSize, int nTimeout, int nCommand);

        /// <summary>
        /// 设置通道配置，主要用于设置1,2,3,4通道/属性,强制使用 nCommand=1110
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="nChannel"></param>
        /// <param name="szCommandName"></param>
        /// <param name="pConfig"></param>
        /// <param name="nConfigLen"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <param name="nCommand"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSetChnConfig(int hDevice, int nChannel, string szCommandName, byte[] pConfig, int nConfigLen, int nSeq, int nTimeout, int nCommand);

        /// <summary>
        /// Synchronous channel write; pOutBuffer and pInOutBufferSize follow the same capacity-in,
        /// length-out rule as the read calls.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSetChnConfigSyn(int hDevice, int nChannel, string szCommandName, byte[] pConfig, int nConfigLen, IntPtr pOutBuffer, ref int pInOutBufferSize, int nTimeout, int nCommand);

        /// <summary>
        /// Sends a raw payload with an explicit message id; nConfigLen should not exceed the length
        /// of pConfig, because the native side reads that many bytes.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSendData(int hDevice, string szCommandName, byte[] pConfig, int nConfigLen, int nSeq, int nTimeout, int nCommand, int nMsgId);

        /// <summary>
        /// Extended send; the four trailing byte arguments are passed through as they are, and
        /// their meaning depends on the message being sent.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSendDataEx(int hDevice, string szCommandName, byte[] pConfig, int nConfigLen, int nSeq, int nTimeout, int nCommand, int nMsgId, byte nChannelOrTotalPacket, byte nEndFlagOrCurPacket, byte nReserved1, byte nReserved2);

        /// <summary>
        /// bListener is an int flag rather than a bool, so pass 1 to start listening and 0 to stop.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSetAlarmListener(int hDevice, int bListener);

        //设备查询相关接口
        /// <summary>
        /// 搜索设备接口。
        /// 这里搜索到的设备，没有创建设备对象，可以拥有设备对象，复用之前登录的设备对象；尽量不要创建设备对象，使用后释放。。。
        /// </summary>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_SearchDevices(int nTimeout);

        /// <summary>
        /// Fills pRet with up to nMaxCount entries and returns how many it filled.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_SearchDevicesSyn([In, Out] SXSDK_CONFIG_NET_COMMON[] pRet, int nMaxCount);

        //查询检索相关接口
        /// <summary>
        /// 设备PTZ转动,强制修改nCommand=1400
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="nChannel"></param>
        /// <param name="szPTZCommand"></param>
        /// <param name="nStep"></param>
        /// <param name="bStop"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevPtzControl(int hDevice, int nChannel, string szPTZCommand, int nStep, bool bStop);

        /// <summary>
        /// 设备PTZ预置点,强制修改nCommand=1400
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="nChannel"></param>
        /// <param name="szPTZCommand"></param>
        /// <param name="nPreset"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevPtzPreset(int hDevice, int nChannel, string szPTZCommand, int nPreset);

        /// <summary>
        /// 设置通道的预设路径
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="nChannel"></param>
        /// <param name="nPresetPoint"></param>
        /// <param name="nStep"></param>
        /// <param name="nTourIndex"></param>
        /// <param name="bAdd"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_SetPtzTourPoint(int hDevice, int nChannel, int nPresetPoint, int nStep, int nTourIndex, bool bAdd);

        /// <summary>
        /// bStart selects whether the tour identified by nTourIndex starts or stops on the given
        /// channel.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DevPtzTour(int hDevice, int nChannel, int nTourIndex, bool bStart);

        /// <summary>
        /// Deletes the tour stored at nTourIndex on the channel.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DeleteDevPtzTour(int hDevice, int nChannel, int nTourIndex);
        //录像检索相关
        /// <summary>
        /// 异步查询设备录像文件
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="pParam"></param>
        /// <param name="nTimeout"></param>
        /// <param name="nSeq"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevFindFile(int hDevice, ref SXSDKQueryRecordReq pParam, int nTimeout, int nSeq);

        /// <summary>
        /// Files must point to unmanaged memory large enough for nMaxCount record entries; the
        /// return value should be checked before reading any entries.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DevFindFileSyn(int hDevice, ref SXSDKQueryRecordReq pParam, IntPtr Files, int nMaxCount, int nTimeout);

        /// <summary>
        /// pFiles is declared by value, so if SXSDKSearchByTimeRes is a struct the native results
        /// are not copied back to the caller.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_DevFindFileByTimeSyn(int hDevice, ref SXSDKSearchByTimeReq pParam, SXSDKSearchByTimeRes pFiles, int nTimeout);

        /// <summary>
        /// 同步查询设备录像日历
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="pParam"></param>
        /// <param name="pCalendarInfo"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_SearchCalendarSyn(int hDevice, ref SXSDKSearchCalendarReq pParam, ref SXSDKSearchCalendarRes pCalendarInfo, int nTimeout);

        //系统辅助相关
        /// <summary>
        /// 同步设备时钟
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="szTime"></param>
        /// <param name="nSeq"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSynTime(int hDevice, string szTime, int nSeq);

        /// <summary>
        /// 远程图像抓拍
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="nChannel"></param>
        /// <param name="szPicType"></param>
        /// <param name="nSeq"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSnap(int hDevice, int nChannel, string szPicType, int nSeq);

        /// <summary>
        /// 远程图像抓拍，返回第一帧图像flags==AV_CC_ANSWERFRAME标志的帧，一般图像大于4M时用这个接口,调用前需要在XSDK_DevSnap之后sleep2毫秒
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="nChannel"></param>
        /// <param name="szPicType"></param>
        /// <param name="pOutBuffer"></param>
        /// <param name="pInOutBufferSize"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSnapSyn(int hDevice, int nChannel, string szPicType, IntPtr pOutBuffer, ref int pInOutBufferSize);

        /// <summary>
        /// 请求设备产生关键帧
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="nChannel"></param>
        /// <param name="nStreamType"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MakeKeyFrame(int hDevice, int nChannel, int nStreamType);

        //多媒体相关
        /// <summary>
        /// 打开通道实时视频
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="pParam"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaRealPlay(int hDevice, ref SXMediaRealPlayReq pParam, int nSeq, int nTimeout);

        /// <summary>
        /// 打开通道录放视频,通道OPRecordPlay命令打开录放
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="pParam"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaRecordPlay(int hDevice, ref SXMediaRecordReq pParam, int nSeq, int nTimeout);

        /// <summary>
        /// 打开通道文件回放拉流，通过文件名拉流,第一帧关键帧之前的录像会丢弃掉
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="pParam"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaRecordPlayByName(int hDevice, ref SXMediaRecordReq pParam, int nSeq, int nTimeout);

        /// <summary>
        /// 打开通道下载视频,通道OPNetTransFile命令下载文件
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="pParam"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaRecordDownload(int hDevice, ref SXMediaRecordReq pParam, int nSeq, int nTimeout);

        /// <summary>
        /// 打开通道文件下载拉流，通过文件名拉流
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="pParam"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaRecordDownloadByName(int hDevice, ref SXMediaRecordReq pParam, int nSeq, int nTimeout);

        /// <summary>
        /// 获取视频源的播放器句柄
        /// </summary>
        /// <param name="hDataSource"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_GetPlayHandle(int hDataSource);

        /// <summary>
        /// 设置视频源的播放开始暂停
        /// </summary>
        /// <param name="hMedia"></param>
        /// <param name="bPause"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaPause(int hMedia, bool bPause);

        /// <summary>
        /// 设置视频源的播放时间点
        /// </summary>
        /// <param name="hMedia"></param>
        /// <param name="szTime"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaSeekToTime(int hMedia, string szTime);

        /// <summary>
        /// 设置视频源的播放速度
        /// </summary>
        /// <param name="hMedia"></param>
        /// <param name="nSpeed"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaSetSpeed(int hMedia, int nSpeed);

        /// <summary>
        /// Asynchronous face-image fetch; like the other media requests, its outcome arrives
        /// through the message callback matched by nSeq.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaGetFaceImage(int hDevice, ref SXMediaFaceImageReq pParam, int nSeq, int nTimeout);

        /// <summary>
        /// 停止数据拉流,播放或下载可以停止
        /// </summary>
        /// <param name="nMediaId"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_MediaStop(int nMediaId);
        //配置管理
        /// <summary>
        /// 修改局域网设备IP
        /// </summary>
        /// <param name="lpInputbuffer"></param>
        /// <param name="buffersize"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_ModifyDevIP(byte[] lpInputbuffer, int buffersize, int nTimeout);

        /// <summary>
        /// Asynchronous password change; the outcome comes through the callback keyed by nSeq, not
        /// through the return value.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_ModifyDevicePassword(int hDevice, string pUserName, string pOldPwd, string pNewPwd, int nSeq, int nTimeout);

        //升级相关
        /// <summary>
        /// 设备升级，szFileName: 文件名传入文件完整路径
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="szFileName"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevUpgrade(int hDevice, string szFileName, int nSeq, int nTimeout);

        /// <summary>
        /// 音视频流推送服务
        /// </summary>
        /// <param name="szServerIP"></param>
        /// <param name="nServerPort"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_StartDASServer(string szServerIP, int nServerPort);

        /// <summary>
        /// hServer is the handle returned by XSDK_StartDASServer.
        /// </summary>
        [DllImport(DllPath)]
        public static extern void XSDK_StopDASServer(int hServer);

        /// <summary>
        /// Looks up the device handle registered under szDeviceId on the push server.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_GetDASDevHandle(string szDeviceId);

        //对讲
        [DllImport(DllPath)]
        public static extern int XSDK_StartTalk(int hDevice, ref SXMediaTalkReq pParam);

        /// <summary>
        /// hMedia is the talk handle returned by XSDK_StartTalk; nBufLen must not exceed the length
        /// of pBuffer.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_SendTalkData(int hMedia, byte[] pBuffer, int nBufLen);

        //透明通道功能
        /// <summary>
        /// 打开透明便民通道
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="szComType">标识串口类型（232为CAN，485为UART）</param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_OpenTransCom(int hDevice, string szComType);

        /// <summary>
        /// 关闭透明便民通道
        /// </summary>
        /// <param name="hTranport"></param>
        [DllImport(DllPath)]
        public static extern void XSDK_CloseTransCom(int hTranport);

        /// <summary>
        /// 透明通道数据接发
        /// </summary>
        /// <param name="hDevice">透明通道句柄</param>
        /// <param name="nSerialType">标识串口类型（232为CAN，485为UART）</param>
        /// <param name="pBuffer">数据缓冲区指针</param>
        /// <param name="nBufLen">数据缓冲区长度</param>
        /// <param name="nSeq">序列号</param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_TransComWrite(int hDevice, int nSerialType, byte[] pBuffer, int nBufLen, int nSeq);

        /// <summary>
        /// 获取设备通过Email等方式修改设置密码相关信息
        /// </summary>
        /// <param name="nDevPort"></param>
        /// <param name="sDevId"></param>
        /// <param name="szCommandName"></param>
        /// <param name="nSeq"></param>
        /// <param name="nTimeout"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_GetResetPswInfo(int nDevPort, string sDevId, string szCommandName, int nSeq, int nTimeout);

        /// <summary>
        /// Counterpart of XSDK_GetResetPswInfo; it writes nConfigLen bytes from pConfig to the
        /// device.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XSDK_SetResetPswInfo(int nDevPort, string sDevId, string szCommandName, byte[] pConfig, int nConfigLen, int nSeq, int nTimeout);

        [DllImport(DllPath)]
        public static extern int XSDK_SendFileToDev(int hDevice, string fileName, int nSeq, int nTimeout);

        /// <summary>
        /// NVR 跨 IPC 通道对讲
        /// 前提是已知设备类型是NVR
        /// </summary>
        /// <param name="hDevice">NVR设备句柄</param>
        /// <param name="nChannel">通道号</param>
        /// <param name="pParam">SXMediaTalkReq</param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_Talk_NVRCrossIPC(int hDevice, int nChannel, ref SXMediaTalkReq pParam);

        /// <summary>
        /// 发送云升级的指令，目前只支持IPC WIFI产品通过4G转wifi数据流量模块升级4G模块
        /// </summary>
        /// <param name="hDevice">北写SDK登录设备返回的设备对象句柄[in]</param>
        /// <param name="pParam">云升级相关参数[in]</param>
        /// <returns>0->云升级发送成功；非0->失败，详见...</returns>
        [DllImport(DllPath)]
        public static extern int XSDK_Upgrade_Cloud(int hDevice, ref SXCloudUpgradeVersion pParam);

        /// <summary>
        /// 停止正在进行的云升级
        /// </summary>
        /// <param name="hDevUpgrade">XSDK_Upgrade_Cloud 返回的的云升级任务句柄[in]</param>
        [DllImport(DllPath)]
        public static extern void XSDK_Stop_Upgrade_Cloud(int hDevUpgrade);

        /// <summary>
        /// 异步获取设备在线状态
        /// </summary>
        /// <param name="sDeviceSn">SXDevSrvInfo.szDevSerial[in]</param>
        /// <param name="nSeq">命令序列号[in],这里与TransComm方案统一，用于监听回调使用，调用之前需要标识自己想监听的nSeq X-31280192</param>
        /// <param name="nTimeout">命令超时时间[in]</param>
        /// <returns>1:在线，0:离线</returns>
        [DllImport(DllPath)]
        public static extern int XSDK_GetDevServerStatus(string sDeviceSn, int nSeq, int nTimeout);

        /// <summary>
        /// 取消设备在线状态监听
        /// </summary>
        /// <param name="sDeviceSn">SXDevSrvInfo.szDevSerial[in]</param>
        [DllImport(DllPath)]
        public static extern void XSDK_CancelDevServerStatusListen(string sDeviceSn);

        /// <summary>
        /// 异步导出文件
        /// </summary>
        /// <param name="hDevice">设备句柄[in]</param>
        /// <param name="sFileName">导出的文件名[in]</param>
        /// <param name="nFileSize">导出文件大小[in]</param>
        /// <param name="nSeq">命令序列号[in]</param>
        /// <param name="nTimeout">命令超时时间[in]</param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_ExportFileFromDev(int hDevice, string sFileName, int nFileSize, int nSeq, int nTimeout);

        /// <summary>
        /// 判断设备端是否支持系统级别功能,这里只支持650后的设备即v3版本
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="sJson"></param>
        /// <param name="bDefEnable">判断不通过情况下,默认值是开还是关</param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern bool XSDK_IsSysFunctionSupport(int hDevice, string sJson, bool bDefEnable);

        /// <summary>
        /// 格式化对应磁盘
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="pStorageControl"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_StorageManage(int hDevice, ref XSDK_StorageDeviceControl pStorageControl);

        /// <summary>
        /// 根据字符串源字符串数据计算出结果字模信息
        /// </summary>
        /// <param name="szSourceData"></param>
        /// <param name="dstInfo"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_GetFontLatticeInfo(string szSourceData, ref XSDK_LatticeInfo dstInfo);

        /// <summary>
        /// 根据点阵信息创建对应字模图片，然后通过修改图片OSD接口设置叠加标题到图片
        /// </summary>
        /// <param name="hDevice"></param>
        /// <param name="nFontWidth"></param>
        /// <param name="nFontHeight"></param>
        /// <param name="pTitleLattice"></param>
        /// <param name="nTitleLatticeLen"></param>
        /// <returns></returns>
        [DllImport(DllPath)]
        public static extern int XSDK_DevSetTitleByLattice(int hDevice, short nFontWidth, short nFontHeight, byte[] pTitleLattice, int nTitleLatticeLen);

        //消息回调
        public delegate int PXSDK_MessageCallBack(int hObject, int nMsgId, int nParam1, int nParam2, int nParam3, IntPtr szString, IntPtr pObject, long lParam, int nSeq, IntPtr pUserData, IntPtr pMsg);
    }
}
