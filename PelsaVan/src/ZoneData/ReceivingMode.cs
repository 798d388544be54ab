using PelsaVan.Business;

namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 区域中一个旋钮位置的接收方式（tabReceivingMode_New 的一行；每个区域 16 个）
    /// </summary>
    public class ReceivingMode
    {
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        /// <summary>
        /// SupportedMode is typed as ReceivingModeType, while CurrentMode is a plain int.
        /// </summary>
        public ReceivingModeType SupportedMode { get; set; }

        public int CurrentMode { get; set; }

        public string ChannelName { get; set; }
    }
}
