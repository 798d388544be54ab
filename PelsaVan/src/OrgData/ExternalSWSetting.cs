namespace PelsaVan.OrgData
{
    /// <summary>
    /// 外接软件的选择（tabExternalSWSetting 的一行）
    /// </summary>
    public class ExternalSWSetting
    {
        public int ID { get; set; }
    }
}
