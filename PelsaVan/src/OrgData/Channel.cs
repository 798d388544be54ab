/*
 * Plain row object for one channel. The IDs are strings, while bandwidth, power, squelch and
 * speaker logic are integer codes.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 频道（tabChannel 的一行）
    /// </summary>
    public class Channel
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string TransmitModeID { get; set; }

        public int RxBandWide { get; set; }

        public int TxBandWide { get; set; }

        public int TxPowerLever { get; set; }

        public int AudioSquelch { get; set; }

        public int EnableModifyPower { get; set; }

        public int OpenSpeakerLogic { get; set; }

        /// <summary>
        /// The row keeps three power-related integers, and nothing here ties them to one another.
        /// </summary>
        public int TxPowerMain { get; set; }

        public int TxPowerTrans { get; set; }
    }
}
