/*
 * Pairs a transmit mode ID string with an integer frequency for single-tone activation; the ID
 * starts null, the frequency starts at 0, and neither setter checks its value.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 单音激活信息
    /// </summary>
    public class SingleToneActivationInfo
    {
        private string transmitModeID = null;
        /// <summary>
        /// 发射模式编码
        /// </summary>
        public string TransmitModeID
        {
            get { return this.transmitModeID; }
            set { this.transmitModeID = value; }
        }

        private int frequency = 0;
        /// <summary>
        /// 频率
        /// </summary>
        public int Frequency
        {
            get { return this.frequency; }
            set { this.frequency = value; }
        }
    }
}
