/*
 * Group name, address and port of one cloud endpoint, read from the YunIPs section of the update
 * XML by Update.GetVersionConfig.
 */
using System;
using System.Xml.Serialization;

namespace AutoUpdate
{
    [Serializable]
    public class ConfigIP
    {
        /// <summary>
        /// Default group text, kept when the XML gives no group.
        /// </summary>
        private string group = "主云端";
        /// <summary>
        /// 云端名称
        /// </summary>
        public string Group
        {
            get { return group; }
            set { group = value; }
        }
        
        private string ip = string.Empty;
        public string IP
        {
            get { return ip; }
            set { ip = value; }
        }

        /// <summary>
        /// ushort limits the port to 0–65535, and 0 is the default.
        /// </summary>
        private ushort port = 0;
        public ushort Port
        {
            get { return port; }
            set { port = value; }
        }
    }
}
