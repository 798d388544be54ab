namespace PelsaVan.OrgData
{
    /// <summary>
    /// 外接硬件的选择（tabExternalHWSetting 的一行）
    /// </summary>
    public class ExternalHWSetting
    {
        public int ID { get; set; }
    }
}
