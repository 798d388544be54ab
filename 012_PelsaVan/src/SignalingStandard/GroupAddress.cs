using PelsaVan.Business;

namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 组在一种信令协议下的地址（tabGroupAddress 的一行）
    /// </summary>
    public class GroupAddress
    {
        public string GroupID { get; set; }

        public ProtocolType Protocoltype { get; set; }

        public string Address { get; set; }
    }
}
