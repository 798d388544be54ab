/*
 * Gathers the signalling settings list and one list per protocol parameter type, so they can be
 * handled as one unit. No list is created here, so each stays null until it is set.
 */
using System.Collections.Generic;
using PelsaVan.OrgData;

namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 全部信令设置和各协议的参数（ProtocolBiz.SaveProtocol 一次存入）；各参数的 ID 为其信令设置的 ID
    /// </summary>
    public class AllProtocolParam
    {
        public List<ProtocolSetting> ProtocolSettingList { get; set; }

        public List<TwoTone> TwoToneList { get; set; }

        public List<FiveTone> FiveToneList { get; set; }

        public List<FiveToneFreqSets> FiveToneFreqSetList { get; set; }

        public List<FiveToneRepeaterSetting> FiveToneRepeaterSettingList { get; set; }

        /// <summary>
        /// DMR and its repeater settings are separate lists, and so are MDC and its repeater
        /// settings.
        /// </summary>
        public List<DMR> DMRList { get; set; }

        public List<DMRRepeater> DMRRepeaterList { get; set; }

        public List<MDCUDC> MDCUDCList { get; set; }

        public List<MDCRepeater> MDCRepeaterList { get; set; }

        public List<P25> P25List { get; set; }

        public List<P25T> P25TList { get; set; }
    }
}
