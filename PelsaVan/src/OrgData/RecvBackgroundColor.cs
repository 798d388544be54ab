namespace PelsaVan.OrgData
{
    /// <summary>
    /// 接收背景颜色（tabRecvBackgroundColor 的一行）
    /// </summary>
    public class RecvBackgroundColor
    {
        public int ID { get; set; }
    }
}
