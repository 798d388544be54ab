using PelsaVan.Business;

namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 组在一种信令协议下的地址（tabGroupAddress 的一行）
    /// </summary>
    public class GroupAddress
    {
        public string GroupID { get; set; }

        public ProtocolType Protocoltype { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// 提示音：0 无，9999 默认音，10000 Chirp 音，33 以上为自定义提示音
        /// </summary>
        public int AlertToneID { get; set; }
    }
}
