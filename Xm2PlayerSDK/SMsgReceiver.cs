/*
 * Groups a window handle, message callback and opaque user pointer that the XPlaySDK open,
 * download and capture calls take by value.
 */
using System;

namespace Xm2PlayerSDK
{
    //回调相关接口
    public struct SMsgReceiver
    {
        public IntPtr hWindow;                       //外用回调窗口句柄,UI专用
        public XNetSDK.PXSDK_MessageCallBack pMsgCallback;//消息回调
        public IntPtr pUserData;                     //外部使用者自定义数据，任何人不许改动,以便向量自身的确定归属
        /// <summary>
        /// Private constructor, so callers set the public fields directly.
        /// </summary>
        SMsgReceiver(IntPtr hWindow, XNetSDK.PXSDK_MessageCallBack pMsgCallback, IntPtr pUserData)
        {
            this.hWindow = hWindow;
            this.pMsgCallback = pMsgCallback;
            this.pUserData = pUserData;
        }
    }
}
