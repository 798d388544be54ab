/*
 * Plain row object binding one knob position in a zone to a channel, conventional frequency,
 * protocol setting and default group by string IDs. It also carries per-knob integer values for
 * power, audio handling, encryption and digital codes.
 */
namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 进阶常规信道旋钮（tabAdvancedConvCHKnob 的一行）
    /// </summary>
    public class AdvancedConvCHKnob
    {
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        public string ChannelID { get; set; }

        public string ConvFreqID { get; set; }

        public string ProtocolSettingID { get; set; }

        public string DefaultGroupID { get; set; }

        public int TxPowerLevel { get; set; }

        public int AudioSquelch { get; set; }

        public int OpenSpeakerLogic { get; set; }

        public int Emphasis { get; set; }

        public int Compander { get; set; }

        public int HangTime { get; set; }

        public int Encryption { get; set; }

        public int RFPerformance { get; set; }

        /// <summary>
        /// NAC values and colour codes come in receive and transmit pairs, so each direction can
        /// differ.
        /// </summary>
        public int RxNAC { get; set; }

        public int TxNAC { get; set; }

        public int RxColorCode { get; set; }

        public int TxColorCode { get; set; }
    }
}
