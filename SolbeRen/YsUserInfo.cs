/*
 * Holds the account settings for a camera service user as a data contract. UserType selects among
 * the account kinds listed on it, and separate groups of properties carry each kind's key, secret,
 * login and token, plus the snapshot and video directories. The DataMember Order values 0 to 11
 * fix the order in which members are written when serialized. ToString builds a multi-line text
 * dump of part of these settings.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace SolbeRen
{
    /// <summary>
    /// Yos用户信息
    /// </summary>
    [DataContract(Namespace = "http://contracts.example")]
    public class YsUserInfo
    {
        /// <summary>
        /// 用户类型0-萤石,1-小蚁电子狗,2-海康卡
        /// </summary>
        [DataMember(Order = 0)]
        public int UserType { get; set; }
        /// <summary>
        /// 萤石应用开发appKey
        /// </summary>
        [DataMember(Order = 1)]
        public string Appkey { get; set; }
        /// <summary>
        /// 萤石应用开发密钥
        /// </summary>
        [DataMember(Order = 2)]
        public string Secretey { get; set; }
        /// <summary>
        /// 萤石账户用户名
        /// </summary>
        [DataMember(Order = 3)]
        public string YSuser { get; set; }
        /// <summary>
        /// 萤石账户密码
        /// </summary>
        [DataMember(Order = 4)]
        public string YSpassword { get; set; }
        /// <summary>
        /// 萤石授权token
        /// </summary>
        [DataMember(Order = 5)]
        public string YsAccessToken { get; set; }
        /// <summary>
        /// 界面还原截图存储目录
        /// </summary>
        [DataMember(Order = 6)]
        public string SnapPath { get; set; } = @"D:\soldadex\截图\";
        /// <summary>
        /// 界面还原录像存储目录
        /// </summary>
        [DataMember(Order = 7)]
        public string VideoPath { get; set; } = @"D:\soldadex\视频\";

        /// <summary>
        /// 小蚁电子狗开发AppKey
        /// </summary>
        [DataMember(Order = 8)]
        public string XMAppKey { get; set; }
        /// <summary>
        /// 小蚁电子狗开发Secretey
        /// </summary>
        [DataMember(Order = 9)]
        public string XMSecretey { get; set; }
        /// <summary>
        /// 小蚁电子狗UUID
        /// </summary>
        [DataMember(Order = 10)]
        public string XMUUID { get; set; }
        /// <summary>
        /// 小蚁电子狗移动端瞬间停车卡操作事件
        /// </summary>
        [DataMember(Order = 11)]
        public int XMMoveCard { get; set; }

        /// <summary>
        /// Writes one "Name:value" line, ended with CRLF, for each of UserType, YsAccessToken, the
        /// two paths and the four XM properties. Appkey, Secretey, YSuser and YSpassword are not
        /// written. String.Format turns a null argument into an empty string, so an unset token
        /// yields "YsAccessToken:" with nothing after it. For example, UserType 0 with the default
        /// paths gives "UserType:0" first and then "SnapPath:D:\soldadex\截图\" two lines later.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bud = new StringBuilder();
            bud.Append(String.Format("{0}:{1}\r\n","UserType",UserType));
            bud.Append(String.Format("{0}:{1}\r\n", "YsAccessToken", YsAccessToken));
            bud.Append(String.Format("{0}:{1}\r\n", "SnapPath", SnapPath));
            bud.Append(String.Format("{0}:{1}\r\n", "VideoPath", VideoPath));
            bud.Append(String.Format("{0}:{1}\r\n", "XMAppKey", XMAppKey));
            bud.Append(String.Format("{0}:{1}\r\n", "XMSecretey", XMSecretey));
            bud.Append(String.Format("{0}:{1}\r\n", "XMUUID", XMUUID));
            bud.Append(String.Format("{0}:{1}\r\n", "XMMoveCard", XMMoveCard));
            return bud.ToString();
        }
    }
}
