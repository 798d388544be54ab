namespace PelsaVan.ZoneData
{
    /// <summary>
    /// P25 集群的工作站区域（tabP25TWSZone 的一行）
    /// </summary>
    public class P25TWSZone
    {
        public string ZoneID { get; set; }
    }
}
