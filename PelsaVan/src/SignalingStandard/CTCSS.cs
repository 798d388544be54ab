namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// CTCSS 亚音设置（tabCTCSS 的一行）
    /// </summary>
    public class CTCSS
    {
        public string ID { get; set; }
    }
}
