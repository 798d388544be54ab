namespace PelsaVan.OrgData
{
    /// <summary>
    /// 固定提示音设置（tabFixAlertToneSetting 的一行）
    /// </summary>
    public class FixAlertToneSetting
    {
        public int ID { get; set; }
    }
}
