namespace PelsaVan.OrgData
{
    /// <summary>
    /// 调试入口及其开关（tabDebugEntry 的一行）
    /// </summary>
    public class DebugEntry
    {
        public int ID { get; set; }

        public int Enable { get; set; }
    }
}
