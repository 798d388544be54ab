/*
 * Pairs one Channel with a list of Group objects. Neither is created here, so both stay null until
 * a caller sets them.
 */
using System.Collections.Generic;

namespace PelsaVan.OrgData
{
    /// <summary>
    /// 频道和它的接收群组（tabChannelGroup 的行）
    /// </summary>
    public class ChannelGroups
    {
        public Channel channel { get; set; }

        public List<Group> lstGroup { get; set; }
    }
}
