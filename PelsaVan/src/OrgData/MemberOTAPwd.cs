/*
 * Plain row object pairing a member ID with a password string.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 成员的空中密码（tabMemberOTAPwd 的一行）
    /// </summary>
    public class MemberOTAPwd
    {
        public string MemberID { get; set; }

        public string Password { get; set; }
    }
}
