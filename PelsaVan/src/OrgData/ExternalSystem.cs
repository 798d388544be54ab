namespace PelsaVan.OrgData
{
    /// <summary>
    /// 外接系统的选择（tabExternalSystem 的一行）
    /// </summary>
    public class ExternalSystem
    {
        public int ID { get; set; }
    }
}
