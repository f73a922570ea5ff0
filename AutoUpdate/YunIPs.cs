/*
 * Serializable wrapper holding a list of ConfigIP cloud endpoints, which starts empty rather than
 * null.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace AutoUpdate
{
    [Serializable]
    public class YunIPs
    {
        private List<ConfigIP> configIP = new List<ConfigIP>();
        /// <summary>
        /// 配置的云端的IP
        /// </summary>
        public List<ConfigIP> ConfigIP
        {
            get { return configIP; }
            set { configIP = value; }
        }


    }
}
