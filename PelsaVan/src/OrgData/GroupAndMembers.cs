/*
 * Bundles one Group with its Member list. Neither is created here, so both stay null until a
 * caller sets them.
 */
using System.Collections.Generic;

namespace PelsaVan.OrgData
{
    /// <summary>
    /// 一个组和它的成员
    /// </summary>
    public class GroupAndMembers
    {
        /// <summary>
        /// 组与成员关系（tabGroupMembers）的ID
        /// </summary>
        public string GroupAndMembersId { get; set; }

        public Group Group { get; set; }

        public List<Member> Members { get; set; }
    }
}
