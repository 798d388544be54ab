using PelsaVan.Business;

namespace PelsaVan.OrgData
{
    /// <summary>
    /// 组织成员（对讲机/寻呼机的使用者）
    /// </summary>
    public class Member
    {
        public string ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 身份：普通成员、组长、调度台
        /// </summary>
        public type_Identity Identity { get; set; }

        public type_Army ArmyType { get; set; }

        /// <summary>
        /// 台号：99999 为本机，90000 到 91023 为调度台
        /// </summary>
        public string RadioNo { get; set; }

        /// <summary>
        /// 是否有定制功能
        /// </summary>
        public bool CustomizedFunction { get; set; }
    }
}
