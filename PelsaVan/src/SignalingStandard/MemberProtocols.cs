/*
 * Pairs a Member object with a list of Protocol entries. Both stay null until a caller sets them.
 */
using System.Collections.Generic;
using PelsaVan.OrgData;

namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 成员和它的组所在频道用到的信令协议
    /// </summary>
    public class MemberProtocols
    {
        public Member Member { get; set; }

        public List<Protocol> MemberProtocolList { get; set; }
    }
}
