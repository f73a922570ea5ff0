/*
 * Wraps the Xm network SDK in a helper that starts the library with platform credentials and then
 * finds devices, either by a local network search or through a cloud login. Callers set UUID,
 * Appkey, AppSecret and MoveCard, through the constructor or the properties, before calling
 * XMLibInit, because init copies them into the SDK parameter structure. GetDeviceInfo chooses the
 * search path by whether a video entity is given. Both paths turn SDK results into XmDeviceInfo
 * wrappers that each hold an XmDeviceNode. XMLibUnInit releases the library.
 */
using BasePlayerSDK;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Xm2PlayerSDK
{
    /// <summary>
    /// 该类进行封装Xm播放器SDK调用接口
    /// </summary>
    public class XmHelper
    {
        private string uuid;//平台系统唯一标志
        private string appKey;//平台生成的应用Key
        private string appSecret;//平台生成的应用密钥
        private int moveCard;//是否支持内网搜索 1 支持  0不支持

        public string UUID
        {
            get { return uuid; }
            set { uuid = value; }
        }

        public string Appkey
        {
            get { return appKey; }
            set { appKey = value; }
        }

        public string AppSecret
        {
            get { return appSecret; }
            set { appSecret = value; }
        }

        public int MoveCard
        {
            get { return moveCard; }
            set { moveCard = value; }
        }
        public XmHelper()
        {

        }

        public XmHelper(string uuid, string appKey, string appSecret, int moveCard)
        {
            UUID = uuid;
            Appkey = appKey;
            AppSecret = appSecret;
            MoveCard = moveCard;
        }

        /// <summary>
        /// Copies the four stored properties into the init structure and sets INFO logging. A
        /// negative SDK return gives false; zero or a positive value counts as success.
        /// </summary>
        public bool XMLibInit()
        {
            SXSDKInitParam initParam = new SXSDKInitParam();
            initParam.szPlatUUID = UUID;//平台系统唯一标志（采用uuidgen生成）
            initParam.szPlatAppKey = Appkey;
            initParam.szPlatAppSecret = AppSecret;
            initParam.nPlatMovedCard = MoveCard;// 1->支持内网搜索 0->不支持
            initParam.nLogLevel = (int)EXSDK_LOG_LEVEL.XSDK_LOG_LEVEL_INFO;
            int ret;
            ret = XNetSDK.XSDK_Init(ref initParam);
            if (ret < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always returns true, because the SDK uninit result is not checked.
        /// </summary>
        public bool XMLibUnInit()
        {
            XNetSDK.XSDK_UnInit();
            return true;
        }

        /// <summary>
        /// 根据所传参数，查询设备信息
        /// </summary>
        /// <param name="xmVideo">视频实体，为null则搜索局域网</param>
        /// <param name="errorMsg">云登录返回的错误信息</param>
        /// <param name="waitSeconds">超时时间</param>
        /// <returns></returns>
        public List<XmDeviceInfo> GetDeviceInfo(ShowVideoInfo xmVideo, out int errorMsg, int waitSeconds)
        {
            // A null video runs the local search with room for 50 devices. On that path
            // waitSeconds is ignored and errorMsg is always 0.
            if (xmVideo == null)//局域网搜索
            {
                errorMsg = 0;
                return GetDeviceInfoByLocal(50);
            }
            else//公网
            {
                // errorMsg is 0 after a successful login, the last login result code after
                // failure, the SystemInfo request's code if that fails, and -1 if the video has
                // no device serial number.
                return GetDeviceInfoByYun(xmVideo, out errorMsg, waitSeconds);
            }
        }

        #region 私有方法

        /// <summary>
        /// 将结构转为字节数组
        /// </summary>
        /// <param name="structobj"></param>
        /// <returns></returns>
        private byte[] StructToBytes(object structobj)
        {
            int size = Marshal.SizeOf(structobj);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            byte[] bytes = new byte[size];
            Marshal.StructureToPtr(structobj, buffer, false);
            Marshal.Copy(buffer, bytes, 0, size);
            Marshal.FreeHGlobal(buffer);
            return bytes;
        }

        /// <summary>
        /// Writes the bytes from last to first, each as two uppercase hex digits with no separator,
        /// so {0x0A, 0x01, 0xFF} becomes "FF010A". A null or empty array gives an empty string.
        /// </summary>
        private string byteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = bytes.Length - 1; i >= 0; i--)
                {
                    returnStr += bytes[i].ToString("X2");//X2指定格式输出
                }
            }
            return returnStr;
        }

        /// <summary>
        /// 局域网搜索
        /// </summary>
        /// <param name="nMaxCount"></param>
        private List<XmDeviceInfo> GetDeviceInfoByLocal(int nMaxCount)
        {
            // Stays null when the SDK reports no devices or an exception is thrown, so in those
            // cases callers get null rather than an empty list.
            List<XmDeviceInfo> XMdevList = null;
            try
            {
                // A preallocated array of nMaxCount structures that the SDK fills in place.
                SXSDK_CONFIG_NET_COMMON[] pDevNetCommon = new SXSDK_CONFIG_NET_COMMON[nMaxCount];
                // nRet is the number of entries the SDK filled.
                int nRet = XNetSDK.XSDK_SearchDevicesSyn(pDevNetCommon, nMaxCount);
                if (nRet > 0)
                {
                    XMdevList = new List<XmDeviceInfo>();
                    for (int i = 0; i < nRet; i++)
                    {
                        SXSDK_CONFIG_NET_COMMON devInfo = pDevNetCommon[i];
                        // Entries without a serial number are dropped. With nRet 3 and one blank
                        // sSn the list holds 2 items, and the list can end up empty but not null.
                        if (!string.IsNullOrEmpty(devInfo.sSn))
                        {
                            XmDeviceInfo netComm = new XmDeviceInfo();
                            netComm.NetCommon = new XmDeviceNode();
                            netComm.NetCommon.ChannelNum = devInfo.ChannelNum;
                            netComm.NetCommon.DeviceType = devInfo.DeviceType;
                            netComm.NetCommon.SN = devInfo.sSn;
                            // HostIP is stored as the byteToHexStr string built from the raw
                            // address bytes, not in dotted form.
                            netComm.NetCommon.HostIP = byteToHexStr(devInfo.HostIP.c);//四个字节转为Ip
                            netComm.NetCommon.TCPPort = devInfo.TCPPort;
                            XMdevList.Add(netComm);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return XMdevList;
        }
        /// <summary>
        /// 公网搜索
        /// </summary>
        /// <param name="xmVideo"></param>
        /// <param name="errorMsg">登录返回错误信息</param>
        /// <param name="waitSeconds">登录等待时间</param>
        /// <returns></returns>
        private List<XmDeviceInfo> GetDeviceInfoByYun(ShowVideoInfo xmVideo, out int errorMsg, int waitSeconds)
        {
            // reCount limits the login loop to five attempts.
            int reCount = 0;//重登记数
            // The method returns -1 when the video is null or has no serial number, because the
            // loop is never entered.
            errorMsg = -1;//错误信息
            List<XmDeviceInfo> XMdevList = null;
            try
            {
                if (xmVideo != null && !string.IsNullOrEmpty(xmVideo.DeviceSn))
                {
                    SXSDKLoginParam loginParam = new SXSDKLoginParam();
                    loginParam.sDevId = xmVideo.DeviceSn;
                    // An empty user name falls back to "admin".
                    loginParam.sUserName = string.IsNullOrEmpty(xmVideo.User) ? "admin" : xmVideo.User;
                    loginParam.sPassword = xmVideo.Upwd;
                    // ChannelNo is sent as the device port, and the same value later becomes
                    // TCPPort in the result.
                    loginParam.nDevPort = xmVideo.ChannelNo;
                    loginParam.nCnnType = EDEV_CNN_TYPE.EDEV_CNN_TYPE_AUTO;

                    do
                    {
                        int lHandle = XNetSDK.XSDK_DevLoginSyn(ref loginParam, waitSeconds);//尝试与设备建立连接
                        // A positive handle means the login succeeded. A zero or negative handle
                        // is treated as an error code.
                        if (lHandle > 0)//登录成功
                        {
                            // The reply buffer is 40960 bytes and its length is passed by ref. The
                            // SystemInfo request uses a fixed 4000 timeout that does not depend on
                            // waitSeconds.
                            int nBufLen = 40960;
                            IntPtr pBuf = Marshal.AllocHGlobal(nBufLen);
                            int nRet = XNetSDK.XSDK_DevGetSysConfigSyn(lHandle, "SystemInfo", pBuf, ref nBufLen, 4000, DEVOPT_NCONFIG_TYPE.NCONFIG_SYSTEM_INFO);
                            // A failed request leaves the buffer unwritten, so nothing is read and
                            // its code becomes errorMsg. The buffer and the login are released
                            // before the reply is parsed.
                            string strSysInfo = nRet < 0 ? null : Marshal.PtrToStringAnsi(pBuf);
                            errorMsg = nRet < 0 ? nRet : 0;
                            Marshal.FreeHGlobal(pBuf);
                            XNetSDK.XSDK_DevLogout(lHandle);
                            // Trailing NULs and a final newline are stripped before parsing; a
                            // null result leaves XMdevList null while errorMsg stays 0.
                            XmSystemInfo systemInfo = strSysInfo == null ? null : FxJsonHelper.JsonToObject<XmSystemInfo>(strSysInfo.TrimEnd('\0').TrimEnd('\n'), Encoding.UTF8);
                            if (systemInfo != null)
                            {
                                XMdevList = new List<XmDeviceInfo>();
                                XmDeviceInfo netComm = new XmDeviceInfo();
                                netComm.NetCommon = new XmDeviceNode();
                                // The total channel count is digital plus video input channels, so
                                // DigChannel 4 and VideoInChannel 8 give 12.
                                netComm.NetCommon.ChannelNum = systemInfo.SystemInfo.DigChannel + systemInfo.SystemInfo.VideoInChannel;
                                // DeviceType is fixed at 0 on this path, and HostIP is left unset.
                                netComm.NetCommon.DeviceType = 0;
                                netComm.NetCommon.SN = systemInfo.SystemInfo.SerialNo;
                                netComm.NetCommon.TCPPort = loginParam.nDevPort;
                                XMdevList.Add(netComm);
                            }
                        }
                        else
                        {
                            // The failed handle becomes the error code, and the next attempt waits
                            // 1000 longer. A starting waitSeconds of 5000 gives attempts at 5000,
                            // 6000, 7000, 8000 and 9000.
                            errorMsg = lHandle;
                            waitSeconds += 1000;
                        }
                        // The loop repeats only while the last code is the device-not-online code
                        // and fewer than five attempts have run. Any other failure code, or a
                        // successful SystemInfo request that sets errorMsg to 0, ends it.
                        reCount++;
                    } while (errorMsg == (int)EXNETSDK_ERROR_CODE.EXNETSDK_DEV_NOT_ONLINE && reCount < 5);
                }
            }
            catch (Exception)
            {

            }
            // After an exception the method still returns, with XMdevList and errorMsg holding the
            // values they had when it was thrown.
            return XMdevList;
        }

        #endregion
    }

    /// <summary>
    /// The result wrapper. The searches in XmHelper fill only NetCommon, so Ret and SessionID keep
    /// their default values.
    /// </summary>
    public class XmDeviceInfo
    {
        public XmDeviceNode NetCommon { get; set; }
        public int Ret { get; set; }
        public string SessionID { get; set; }

        public XmDeviceInfo()
        {
        }
    }

    /// <summary>
    /// Device fields. The local search fills ChannelNum, DeviceType, SN, HostIP and TCPPort. The
    /// cloud search fills the same fields except HostIP. All other properties keep their defaults.
    /// </summary>
    public class XmDeviceNode
    {

        public int ChannelNum { get; set; }

        public int DeviceType { get; set; }

        public string GateWay { get; set; }

        public string HostIP { get; set; }

        public string HostName { get; set; }

        public int HttpPort { get; set; }

        public string MAC { get; set; }

        public string MonMode { get; set; }

        public int NetConnectState { get; set; }

        public string OtherFunction { get; set; }

        public string SN { get; set; }

        public int SSLPort { get; set; }

        public string Submask { get; set; }

        public int TCPMaxConn { get; set; }

        public int TCPPort { get; set; }

        public int UDPPort { get; set; }

        public bool UseHSDownLoad { get; set; }

        public string Version { get; set; }
        public XmDeviceNode()
        {

        }
    }
}
