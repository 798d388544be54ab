namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 旋钮位置的 P25 集群组扫描：一个集群系统（T）或一个组（G）（tabP25TKnobGroup 的一行）
    /// </summary>
    public class P25TKnobGroup
    {
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        /// <summary>
        /// P25TrunkingID holds the ID of a P25TrunkingSystem row.
        /// </summary>
        public string P25TrunkingID { get; set; }

        public string GroupID { get; set; }
    }
}
