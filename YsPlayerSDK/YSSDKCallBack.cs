using System;

namespace YsPlayerSDK
{
    // Types that only YSSDK's DllImport declarations name; nothing here calls those functions.

    /// <summary>
    /// 会话消息回调
    /// </summary>
    public delegate void MsgHandler(IntPtr szSessionId, int iMsgType, int iErrorCode, string szMessage, IntPtr pUser);

    /// <summary>
    /// 码流数据回调
    /// </summary>
    public delegate void DataCallBack(int iDataType, IntPtr pData, int iLength, IntPtr pUser);

    /// <summary>
    /// 配置项
    /// </summary>
    public enum ConfigKey
    {
    }
}
