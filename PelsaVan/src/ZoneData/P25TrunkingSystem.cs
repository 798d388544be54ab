namespace PelsaVan.ZoneData
{
    /// <summary>
    /// P25 集群系统（tabP25TrunkingSystem 的一行）
    /// </summary>
    public class P25TrunkingSystem
    {
        public string ID { get; set; }

        public string Name { get; set; }
    }
}
