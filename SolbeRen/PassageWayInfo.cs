using System.Runtime.Serialization;

namespace SolbeRen
{
    /// <summary>
    /// 监控通道信息
    /// </summary>
    [DataContract(Namespace = "http://contracts.example")]
    public class PassageWayInfo
    {
        /// <summary>
        /// 监控通道编号
        /// </summary>
        [DataMember(Order = 0)]
        public string No { get; set; } = string.Empty;

        /// <summary>
        /// 监控通道名称
        /// </summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }

        /// <summary>
        /// 监控通道状态
        /// </summary>
        [DataMember(Order = 2)]
        public int Stat { get; set; } = 0;
    }
}
