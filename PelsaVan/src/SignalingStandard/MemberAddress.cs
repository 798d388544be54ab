/*
 * Links a member ID string to its address under one ProtocolType, so the member ID and the
 * protocol together pick the address.
 */
using PelsaVan.Business;

namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 成员在一种信令协议下的地址（tabMemberAddress 的一行）
    /// </summary>
    public class MemberAddress
    {
        public string MemberID { get; set; }

        public ProtocolType Protocoltype { get; set; }

        public string Address { get; set; }
    }
}
