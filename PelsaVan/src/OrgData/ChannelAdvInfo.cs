namespace PelsaVan.OrgData
{
    /// <summary>
    /// 频道的进阶信息（tabChannelAdvInfo 的一行）：两种信令协议（ProtocolType 的数字，-1 为不用）和各自的 SA 类型
    /// </summary>
    public class ChannelAdvInfo
    {
        public string ChannelID { get; set; }

        public int FirstProtocol { get; set; }

        public int FirstSaType { get; set; }

        public int SecondProtocol { get; set; }

        public int SecondSaType { get; set; }
    }
}
