/*
 * Managed counterparts of XM SDK values: a log level, a configuration command number, a login
 * error code, and structs for SDK start-up, LAN search results, login, live view, record playback
 * and talk requests. The structs are laid out sequentially with ANSI strings so that each matches
 * a native struct field by field. Field order, field types and each SizeConst must therefore stay
 * as they are.
 */
using System;
using System.Runtime.InteropServices;

namespace Xm2PlayerSDK
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum EXSDK_LOG_LEVEL
    {
        XSDK_LOG_LEVEL_INFO = 2
    }

    /// <summary>
    /// 设备配置命令号, passed to the SDK as the int nCommand.
    /// </summary>
    public static class DEVOPT_NCONFIG_TYPE
    {
        public const int NCONFIG_SYSTEM_INFO = 1020;
    }

    /// <summary>
    /// 登录错误码
    /// </summary>
    public enum EXNETSDK_ERROR_CODE
    {
        /// <summary>
        /// Takes its value from Error.ERR_BJ_OFF_LINE, so a login result compared with either name
        /// matches the same code.
        /// </summary>
        EXNETSDK_DEV_NOT_ONLINE = (int)Error.ERR_BJ_OFF_LINE
    }

    /// <summary>
    /// SDK初始化参数; the strings are fixed-size character arrays on the native side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SXSDKInitParam
    {
        /// <summary>
        /// ByValTStr embeds the string as 64 ANSI characters inside the struct; a longer string is
        /// cut to 63 so the last place holds the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPlatUUID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPlatAppKey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPlatAppSecret;
        public int nPlatMovedCard;
        public int nLogLevel;
    }

    /// <summary>
    /// IPv4地址, the four bytes of the address.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SXSDK_IPAddress
    {
        /// <summary>
        /// Embedded as exactly four bytes inside the struct rather than as a pointer to an array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] c;
    }

    /// <summary>
    /// 局域网搜索到的设备网络信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SXSDK_CONFIG_NET_COMMON
    {
        public int ChannelNum;
        public int DeviceType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sSn;
        /// <summary>
        /// The address struct is nested inline, so its four bytes sit between sSn and TCPPort.
        /// </summary>
        public SXSDK_IPAddress HostIP;
        public int TCPPort;
    }

    /// <summary>
    /// 设备登录参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SXSDKLoginParam
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sDevId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sPassword;
        public int nDevPort;
        public EDEV_CNN_TYPE nCnnType;
    }

    /// <summary>
    /// 实时预览请求
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SXMediaRealPlayReq
    {
        public int nChannel;
        public int nStreamType;
        public int nRequestType;
        public IntPtr hShowWindows;
        public int nDecodeType;
        public SMsgReceiver result;
    }

    /// <summary>
    /// 录像回放请求, times as "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SXMediaRecordReq
    {
        public int nChannel;
        public int nStreamType;
        public int nRequestType;
        /// <summary>
        /// A time in the yyyy-MM-dd HH:mm:ss form takes 19 characters, within the 31 left beside
        /// the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sBeginTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sEndTime;
        public IntPtr hShowWindows;
        public int nDecodeType;
        public SMsgReceiver result;
    }

    /// <summary>
    /// 对讲请求
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SXMediaTalkReq
    {
        public int nBitRate;
        public int nSampleBit;
        public int nSampleRate;
        /// <summary>
        /// This field is a string, embedded as 32 ANSI characters between two int fields.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nEncodeType;
        public int nRequestType;
        public int nDecodeType;
        public SMsgReceiver result;
    }
}
