namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// CDCSS 数字亚音设置（tabCDCSS 的一行）
    /// </summary>
    public class CDCSS
    {
        public string ID { get; set; }
    }
}
