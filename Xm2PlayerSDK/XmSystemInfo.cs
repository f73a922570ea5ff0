/*
 * Models a reply object with a name, an integer return code, a session id and a nested SystemInfo
 * that carries alarm, audio, talk and video channel counts plus text fields such as versions,
 * serial number, and build and run times.
 */
using System.Runtime.Serialization;
using Basic;
namespace Xm2PlayerSDK
{
    public class XmSystemInfo
    {
        /// <summary>
        /// An explicit Name keeps the mapped key fixed even if the property is renamed.
        /// </summary>
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Ret")]
        public int Ret { get; set; }

        [DataMember(Name = "SessionID")]
        public string SessionID { get; set; }

        /// <summary>
        /// A reference type, so it stays null until a serializer or caller assigns it.
        /// </summary>
        [DataMember(Name = "SystemInfo")]
        public SystemInfo SystemInfo { get; set; }

    }

    public class SystemInfo
    {
        /// <summary>
        /// Members without a Name map by property name, so these exact spellings, UpdataTime and
        /// UpdataType included, are the expected keys.
        /// </summary>
        [DataMember]
        public int AlarmInChannel { get; set; }

        [DataMember]
        public int AlarmOutChannel { get; set; }

        [DataMember]
        public int AudioInChannel { get; set; }

        /// <summary>
        /// Time and version values are kept as raw strings, with no parsing.
        /// </summary>
        [DataMember]
        public string BuildTime { get; set; }

        [DataMember]
        public int CombineSwitch { get; set; }

        [DataMember]
        public string DeviceRunTime { get; set; }

        [DataMember]
        public int DigChannel { get; set; }

        [DataMember]
        public string EncryptVersion { get; set; }

        [DataMember]
        public int ExtraChannel { get; set; }

        [DataMember]
        public string HardWare { get; set; }

        [DataMember]
        public string HardWareVersion { get; set; }

        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public string SoftWareVersion { get; set; }

        [DataMember]
        public int TalkInChannel { get; set; }

        [DataMember]
        public int TalkOutChannel { get; set; }

        [DataMember]
        public string UpdataTime { get; set; }

        [DataMember]
        public string UpdataType { get; set; }

        [DataMember]
        public int VideoInChannel { get; set; }

        [DataMember]
        public int VideoOutChannel { get; set; }
    }
}
