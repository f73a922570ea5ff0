/*
 * Defines a Local/Net run-mode enum and a data contract that describes one camera device. The
 * contract covers the device's type, serial number, verification code, number and name, recording
 * and snapshot timing, exit behaviour, login, and a list of PassageWayInfo channels. Type is
 * marked IsRequired and EmitDefaultValue, so it must be present on deserialization and is written
 * even when it is 0. Its in-code default is 1. ToString flattens selected fields and every channel
 * into one line.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace SolbeRen
{
    /// <summary>
    /// 运行模式
    /// </summary>
    public enum RunMode
    {
        /// <summary>
        /// 本地运行
        /// </summary>
        Local=0,
        /// <summary>
        /// 远程运行
        /// </summary>
        Net=1,
    }

    /// <summary>
    /// Yos硬件信息
    /// </summary>
    [DataContract(Namespace = "http://contracts.example")]
    public class YsVideoInfo
    {
        /// <summary>
        /// 硬件类型0-萤石云NVR,1-海康Davis
        /// </summary>
        [DataMember(Order = 0, IsRequired = true, EmitDefaultValue = true)]
        public int Type { get; set; } = 1;
        /// <summary>
        /// 硬件序列号，一般在硬件的背面标贴上
        /// </summary>
        [DataMember(Order = 1)]
        public string MonitorSn { get; set; }
        /// <summary>
        /// 硬件验证码，一般在硬件的背面标贴上
        /// </summary>
        [DataMember(Order = 2)]
        public string Pwd { get; set; } = "ABCDEF";
        /// <summary>
        /// 硬件编号，用于区分设备
        /// </summary>
        [DataMember(Order = 3)]
        public string MonitorNum { get; set; }
        /// <summary>
        /// 硬件名称，用于区分设备
        /// </summary>
        [DataMember(Order = 4)]
        public string MonitorName { get; set; }
        /// <summary>
        /// 录像长度，0-不限制,非0-限时
        /// </summary>
        [DataMember(Order = 5)]
        public int VideoTime { get; set; } = 0;
        /// <summary>
        /// 截图前端等待时间
        /// </summary>
        [DataMember(Order = 6)]
        public int PlayTime { get; set; } = 10;
        /// <summary>
        /// 自动录像
        /// </summary>
        [DataMember(Order = 7)]
        public bool AutoVideo { get; set; } = false;
        /// <summary>
        /// 外接启动的本进程,是否关闭,当程序退出时
        /// </summary>
        [DataMember(Order = 8)]
        public bool IsClose { get; set; } = true;
        /// <summary>
        /// 外接启动的本进程,是否处于后台处理,当程序退出时
        /// </summary>
        [DataMember(Order = 9)]
        public bool IsBack { get; set; } = true;
        /// <summary>
        /// 设备用户名
        /// </summary>
        [DataMember(Order = 10)]
        public string User { get; set; }
        /// <summary>
        /// 设备密码
        /// </summary>
        [DataMember(Order = 11)]
        public string Upwd { get; set; }

        /// <summary>
        /// Nested PassageWayInfo contracts for this device's channels. There is no initializer, so
        /// the list stays null unless it is assigned or deserialized, and ToString checks for that.
        /// </summary>
        [DataMember(Order = 12)]
        public List<PassageWayInfo> PassageWay { get; set; }

        /// <summary>
        /// Emits "Name:value;" pairs for seven fields, with bools written as True/False. Pwd,
        /// PlayTime, IsBack, User and Upwd are left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bud = new StringBuilder();
            bud.Append(String.Format("{0}:{1};", "Type", Type));
            bud.Append(String.Format("{0}:{1};", "MonitorSn", MonitorSn));
            bud.Append(String.Format("{0}:{1};", "MonitorNum", MonitorNum));
            bud.Append(String.Format("{0}:{1};", "MonitorName", MonitorName));
            bud.Append(String.Format("{0}:{1};", "VideoTime", VideoTime));
            bud.Append(String.Format("{0}:{1};", "AutoVideo", AutoVideo));
            bud.Append(String.Format("{0}:{1};", "IsClose", IsClose));
            if (PassageWay != null)
            {
                foreach (PassageWayInfo info in PassageWay)
                {
                    // Channels are appended back to back with nothing between them. No is
                    // unquoted, while Stat is quoted even though it is an int. For example,
                    // channels ("01","Gate",1) and ("02","Lot",0) follow "IsClose:True;" as
                    // "No":01,"Name":"Gate","Stat":"1""No":02,"Name":"Lot","Stat":"0".
                    bud.Append(String.Format("\"No\":{0},\"Name\":\"{1}\",\"Stat\":\"{2}\"",info.No,info.Name,info.Stat));
                }
            }

            return bud.ToString();
        }
    }
}
