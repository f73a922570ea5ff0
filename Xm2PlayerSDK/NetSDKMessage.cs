namespace Xm2PlayerSDK
{
    /// <summary>
    /// 音视频状态
    /// </summary>
    public enum EMediaChnState
    {
        /// <summary>
        /// The values are not contiguous: 2 to 4 for the network states, then 8 and 9 for data
        /// received and data end.
        /// </summary>
        EState_Media_NetDisConnect = 2,
        EState_Media_NetConnecting,
        EState_Media_NetConnected,
        EState_Media_RecvData = 8,
        EState_Media_DataEnd
    };

    /// <summary>
    /// SDK连接类型
    /// ref EDEV_CNN_TYPE
    /// </summary>
    public enum EDEV_CNN_TYPE
    {
        EDEV_CNN_TYPE_UNKOWN = -1,
        EDEV_CNN_TYPE_IP_DNS,
        EDEV_CNN_TYPE_DAS,
        EDEV_CNN_TYPE_P2P,
        EDEV_CNN_TYPE_RPS,
        EDEV_CNN_TYPE_SDK,
        /// <summary>
        /// AUTO is 100, apart from the sequence that runs from -1 to 4; the login requests this
        /// value.
        /// </summary>
        EDEV_CNN_TYPE_AUTO = 100
    }

    /// <summary>
    /// 用户认证方式枚举定义
    /// ref EDASUserCheck
    /// </summary>
    public enum EDASUserCheck
    {
        EDASUserCheck_UserPwd = 0,
        EDASUserCheck_Def_UserAndPwd = 1
    }

    /// <summary>
    /// 视频解码协议类型
    /// ref EDECODE_TYPE
    /// </summary>
    public enum EDECODE_TYPE
    {
        // 实时码流类型
        EDECODE_REAL_TIME_STREAM0 = 0,
        EDECODE_REAL_TIME_STREAM1 = 1,
        EDECODE_REAL_TIME_STREAM2 = 2,
        EDECODE_REAL_TIME_STREAM3 = 3,
        EDECODE_REAL_TIME_STREAM4 = 4,
        EDECODE_REAL_TIME_STREAM5 = 5,
        EDECODE_REAL_TIME_STREAM6 = 6,
        //  实时码流 end

        EDECODE_FILE_STREAM = 100,	// 文件码流
    };

    /// <summary>
    /// 解码器类型枚举
    /// </summary>
    public enum EDecodeObjectType
    {
        EDT_FFMPEG_HARD = 0,	
        EDT_FFMPEG_SOFT,		

        EDT_HISI,				
        EDT_IOS_HARD,			
        EDT_ANDROID_HARD,		
        /// <summary>
        /// This last entry counts the decoder types and is not a decoder itself.
        /// </summary>
        EDT_DECODE_TYPE_SIZE,	
    };

    /// <summary>
    /// EMSGOBJ_ATTR
    /// </summary>
    public enum EMSGOBJ_ATTR
    {
        EMSGOBJ_ATTR_VOLUME  = 60000,			// 音量		<int>
        EMSGOBJ_ATTR_DISPLAY_BCSG = 60001,      //回放 播放中处于暂停时，显示背景视图，继续播放时，恢复显示开始设置的视图
        EMSGOBJ_ATTR_DECODETYPE = 60002,		// 设置属性时：	param[in] : EDecodeObjectType；		获取属性时	param [out] resLen=sizeof(int), EDecodeObjectType
        EMSGOBJ_ATTR_IS_SPPORT_HARD_DEC = 60003,// 文件码流获取是否支持硬解码	param [out] resLen = SDecoderAttrInfo, res = res[out]SDecoderAttrInfo
    };
}
