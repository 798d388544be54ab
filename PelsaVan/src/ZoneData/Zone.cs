namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 区域（tabZone_New 的一行）
    /// </summary>
    public class Zone
    {
        public string ID { get; set; }

        /// <summary>
        /// ID is the string the ZoneID fields hold. ZoneNo is a separate number.
        /// </summary>
        public int ZoneNo { get; set; }

        public string Name { get; set; }

        public string Note { get; set; }
    }
}
