/*
 * Declares the entry points of OpenNetStream.dll, all loaded from the same relative path under
 * YSDLL. Every entry except OpenSDK_GetLastErrorDesc returns an int, and YSHelper treats 0 as
 * success. After a failed call, OpenSDK_GetLastErrorCode gives the reason. A buffer handed back
 * through an out IntPtr must be copied out and then released with OpenSDK_Data_Free. Play, search,
 * sound and talk calls are keyed by the session id that OpenSDK_AllocSessionEx produces. String
 * parameters use the default DllImport marshaling, which sends them as ANSI text.
 */
using System;
using System.Runtime.InteropServices;

namespace YsPlayerSDK
{
    public class YSSDK
    {
        /// <summary>
        /// YSHelper.YSLibInit calls this first with the app key, and it sets the token only if this
        /// returns 0.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_Init(String appKey);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_InitLib(String szAuthAddr, String szPlatform, String appKey);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_FiniLib();

        /// <summary>
        /// The session id comes back as a pointer and a length. The callback delegate must stay
        /// referenced from managed code while the library may call it, or the garbage collector can
        /// collect it.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_AllocSessionEx(MsgHandler callBack, IntPtr userID, ref IntPtr szSessionId, ref int sIDLth);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_FreeSession(String szSessionId);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_SetAccessToken(String szAccessToken);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_SetAppID(String szAppId);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_SetConfigInfo(ConfigKey iKey, int iValue);

        /// <summary>
        /// The same lifetime rule applies to pDataCallBack. userData is handed over as a raw
        /// pointer.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_SetDataCallBack(String szSessionId, DataCallBack pDataCallBack, IntPtr userData);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_SetVideoLevel(String szDevSerial, int iChannelNo, int iVideoLevel);

        /// <summary>
        /// On success, json points to length bytes of reply text. YSHelper reads it as ANSI and
        /// then frees it with OpenSDK_Data_Free.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_Data_GetDeviceInfo(String szAccessToken, String szDeviceSerial, out IntPtr json, out int length);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_Data_Free(IntPtr pBuf);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_StartRealPlayEx(String szSessionId, IntPtr playWnd, String szDevSerial, int iChannelNo, String safeKey);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_StopRealPlayEx(String szSessionId);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_StartPlayBackEx(String szSessionId, IntPtr hPlayWnd, String szDevSerial, int iChannelNo, String szSafeKey, String szStartTime, String szStopTime);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_StartSearchEx(String szSessionId, String szDevSerial, int iChannelNo, String szStartTime, String szStopTime);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_PlayBackResume(String szSessionId);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_PlayBackPause(String szSessionId);

        /// <summary>
        /// szOsdTime defaults to an empty string when callers omit it.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_SetPlayBackScale(String szSessionId, int iScale, String szOsdTime = "");

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_StopPlayBackEx(String szSessionId);

        /// <summary>
        /// The save path is passed as raw bytes rather than a String, so the caller chooses its
        /// encoding.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_CapturePicture(String szSessionId, byte[] imageSavePath);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_GetVolume(String szSessionId);

        /// <summary>
        /// The volume is an unsigned 16-bit value, so negative numbers cannot be passed.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_SetVolume(String szSessionId, ushort uVolume);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_OpenSound(String szSessionId);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_CloseSound(String szSessionId);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_StartVoiceTalkEx(String szSessionId, String szDevSerial, int iChannelNo);

        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_StopVoiceTalk(String szSessionId);

        /// <summary>
        /// The reply buffer must be copied and then freed with OpenSDK_Data_Free, as YSHelper does.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_HttpSendWithWait(string szUri, string szHeaderParam, string szBody, out IntPtr iMessage, out int iLength);

        /// <summary>
        /// The description belongs to the library: read it with Marshal.PtrToStringAnsi and do not
        /// free it.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern IntPtr OpenSDK_GetLastErrorDesc();

        /// <summary>
        /// YSHelper reads this right after OpenSDK_Data_GetDeviceInfo returns non-zero and passes
        /// it back unchanged.
        /// </summary>
        [DllImport(@".\YSDLL\OpenNetStream.dll")]
        public static extern int OpenSDK_GetLastErrorCode();
    }
}
