/*
 * Plain row object for reaching a repeater by five-tone. It holds an access transmit type, two
 * durations and five tone digits, all as separate integers.
 */
namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 五音中继设置（tabFiveToneRepeaterSetting 的一行）
    /// </summary>
    public class FiveToneRepeaterSetting
    {
        public string ID { get; set; }

        public int RepeaterAccessTxType { get; set; }

        public int FirstRepeaterIdTxDuration { get; set; }

        public int Tonelink1TxDuration { get; set; }

        /// <summary>
        /// The digits are kept one per property, numbered 1 to 5.
        /// </summary>
        public int ToneDigit1 { get; set; }

        public int ToneDigit2 { get; set; }

        public int ToneDigit3 { get; set; }

        public int ToneDigit4 { get; set; }

        public int ToneDigit5 { get; set; }
    }
}
