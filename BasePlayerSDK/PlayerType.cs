namespace BasePlayerSDK
{
    /// <summary>
    /// Which concrete player implementation to use; values start at 1, so default(PlayerType) is 0
    /// and matches neither.
    /// </summary>
    public enum PlayerType
    {
        /// <summary>
        /// 萤石播放器
        /// </summary>
        YS = 1,
        /// <summary>
        /// 小米播放器
        /// </summary>
        XM = 2
    }
}
