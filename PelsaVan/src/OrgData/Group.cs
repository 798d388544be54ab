namespace PelsaVan.OrgData
{
    /// <summary>
    /// 通讯组；GroupID 为 BizConstants.AllGroup_GroupID 的是总组
    /// </summary>
    public class Group
    {
        public string GroupID { get; set; }

        public string GroupName { get; set; }

        public string GroupNo { get; set; }

        public string GroupNote { get; set; }

        /// <summary>
        /// 组类型，普通组为 0
        /// </summary>
        public int GroupType { get; set; }
    }
}
