/*
 * Declares P/Invoke entry points into the native player library for opening files, streams and
 * URLs, feeding raw data, and driving playback, sound, snapshots, colour, recording, display
 * region, OSD drawing and audio capture through int handles. Calls that take an SMsgReceiver
 * receive it by value, so its callback delegate is marshalled as a function pointer and the caller
 * must keep that delegate referenced while native code may call it.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
namespace Xm2PlayerSDK
{
    public class XPlaySDK
    {
        /// <summary>
        /// Same relative path as XNetSDK uses, so both classes bind one native library file.
        /// </summary>
        private const string DllPath = ".\\XM2DLL\\XNetSDK.dll";

        //pc端媒体流播放
        [DllImport(DllPath)]
        public static extern void XPLAY_GetXPlaySDKVersion(ref SXPLSDKVersion pSDKVersionInfo);

        [DllImport(DllPath)]
        public static extern int XPLAY_SetXAccessToken(string szServerIP, int nServerPort, string pXAccessToken);

        /// <summary>
        /// Strings here use the default ANSI marshalling, so the file name is converted to the
        /// system code page before the call.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XPLAY_OpenFilePlay(SMsgReceiver user, string szFileName, IntPtr hWnd, int nDecodeType, IntPtr pParam);

        /// <summary>
        /// The enum argument is passed as its underlying integer value.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XPLAY_OpenPlay(SMsgReceiver user, IntPtr hWnd, EDECODE_TYPE nStreamType, int nDecodeType, IntPtr pParam);


        /// <summary>
        /// A managed bool is marshalled by default as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XPLAY_OpenByURL(SMsgReceiver user, string szUrl, string pUrlExInfo, IntPtr hWnd, bool bFileStream, IntPtr pParam);

        /// <summary>
        /// pBuf is a raw pointer, so the memory must stay valid during the call and hold at least
        /// nSize bytes.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XPLAY_InputData(int hPlayer, IntPtr pBuf, int nSize);//非文件流时直接送数据

        //文件下载
        [DllImport(DllPath)]
        public static extern int XPLAY_DownloadByURL(SMsgReceiver user, string szUrl, string pUrlExInfo, string szFileName);

        //主控
        [DllImport(DllPath)]
        public static extern int XPLAY_Play(int hPlayer);

        [DllImport(DllPath)]
        public static extern int XPLAY_Stop(int hPlayer);

        [DllImport(DllPath)]
        public static extern int XPLAY_Pause(int hPlayer, bool bPause);

        [DllImport(DllPath)]
        public static extern int XPLAY_SetPlaySpeed(int hPlayer, int nSpeed);

        [DllImport(DllPath)]
        public static extern int XPLAY_SetPlayPosition(int hPlayer, int nPos);

        //音频
        [DllImport(DllPath)]
        public static extern int XPLAY_PlaySound(int hPlayer);

        [DllImport(DllPath)]
        public static extern int XPLAY_StopSound(int hPlayer);

        [DllImport(DllPath)]
        public static extern int XPLAY_SetVolume(int hPlayer, int nVolume);//0-30

        //抓图
        [DllImport(DllPath)]
        public static extern int XPLAY_CatchPicture(int hPlayer, string szFileName);

        [DllImport(DllPath)]
        public static extern int XPLAY_CatchPictureSyn(int hPlayer, string szFileName, int nTimeout);

        [DllImport(DllPath)]
        public static extern int XPLAY_CatchPictureBuffer(int hPlayer);

        //调节图像颜色
        [DllImport(DllPath)]
        public static extern int XPLAY_SetColor(int hPlayer, int nBrightness, int nContrast, int nSaturation, int nHue);

        //录像
        [DllImport(DllPath)]
        public static extern int XPLAY_StartRecordData(int hPlayer, string szFileName);

        [DllImport(DllPath)]
        public static extern int XPLAY_StopRecordData(int hPlayer);


        //视频
        [DllImport(DllPath)]
        public static extern int XPLAY_AdjustFluency(int hPlayer, int nLevel);

        [DllImport(DllPath)]
        public static extern int XPLAY_PlayOnlyPlayIFrame(int hPlayer, bool bPlayOnlyIFrame);


        /// <summary>
        /// The rectangle is passed by reference, so the native side reads the caller's struct
        /// directly.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XPLAY_PlaySetDisplayRegion(int hPlayer, ref XPlayRECT pSrcRect);

        //设置通过OSD
        public delegate void PXSDK_DrawCallBack(int hObject, IntPtr hDc, IntPtr pUserData);
        /// <summary>
        /// Native code keeps pProc only as a function pointer, so the caller must hold a reference
        /// to the delegate while drawing may occur, or the garbage collector can free it.
        /// </summary>
        [DllImport(DllPath)]
        public static extern int XPLAY_SetDrawOSD(int hPlayer, PXSDK_DrawCallBack pProc, IntPtr pUserData);

        //音频
        [DllImport(DllPath)]
        public static extern int XPLAY_StartCaptureAudio(SMsgReceiver user, int nBitsPerSample, int nSamplesPerSec, int nLength);

        [DllImport(DllPath)]
        public static extern int XPLAY_StopCaptureAudio(int hAudioPlayer);



        //播放Conver文件
        [DllImport(DllPath)]
        public static extern int XPLAY_PlayConvertFile(SMsgReceiver user, string szSourceFileName, string szDestFileName, int nType);
    }

}
