/*
 * Links a transmit mode ID to a trunking type, which defaults to P25, and to a P25 parameter
 * object; all three are plain get/set properties.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// Trunking方式信息
    /// </summary>
    public class TrunkingMode
    {
        private string transmitModeID = null;
        /// <summary>
        /// 发射模式ID
        /// </summary>
        public string TransmitModeID
        {
            get { return transmitModeID; }
            set { transmitModeID = value; }
        }
        private Business.TrunkingType trunkingModeType = Business.TrunkingType.P25;
        /// <summary>
        /// 信道方式类型
        /// </summary>
        public Business.TrunkingType TrunkingModeType
        {
            get { return trunkingModeType; }
            set { trunkingModeType = value; }
        }
        /// <summary>
        /// Has no initializer, so it holds its type's default until set, and it is kept unchanged
        /// whatever TrunkingModeType is.
        /// </summary>
        private P25TrunkingMode p25TrunkingModePram;
        /// <summary>
        /// P25参数
        /// </summary>
        public P25TrunkingMode P25TrunkingModePram
        {
            get { return p25TrunkingModePram; }
            set { p25TrunkingModePram = value; }
        }
    }
}
