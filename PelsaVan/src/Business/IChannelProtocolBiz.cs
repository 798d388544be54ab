using PelsaVan.SignalingStandard;
using System.Collections.Generic;

namespace PelsaVan.Business
{
    /// <summary>
    /// Reads and writes the signalling protocol definitions used by channels.
    /// </summary>
    public interface IChannelProtocolBiz : IBizBase
    {
        /// <summary>
        /// Get CTCSS signaling entity
        /// </summary>
        CTCSS GetCTCSSSignaling();

        /// <summary>
        /// Get CDCSS signaling entity
        /// </summary>
        CDCSS GetCDCSSSignaling();

        /// <summary>
        /// Get two tone signaling entity
        /// </summary>
        TwoTone GetTwoToneSignaling();

        /// <summary>
        /// Get INI fiveTone frequency Sets
        /// </summary>
        FiveToneFreqSets GetFiveToneFreqSets(int freqSetID);

        /// <summary>
        /// Get five tone signaling entity
        /// </summary>
        FiveTone GetFiveTone();

        /// <summary>
        /// Get five tone repeater setting entity
        /// </summary>
        FiveToneRepeaterSetting GetFiveToneRepeaterSetting();

        /// <summary>
        /// Get MDC UDC signaling entity
        /// </summary>
        MDCUDC GetMDCUDC();

        /// <summary>
        /// Get MDC repeater entity
        /// </summary>
        MDCRepeater GetMDCRepeater();

        /// <summary>
        /// Get DMR signaling entity
        /// </summary>
        DMR GetDMR();

        /// <summary>
        /// Get DMR Repeater set entity
        /// </summary>
        DMRRepeater GetDMRRepeater();

        P25 GetP25();

        P25T GetP25T();
        
        /// <summary>
        /// Every protocol entity is saved in a single call, so callers must pass all twelve,
        /// including the ones they did not change.
        /// </summary>
        bool UpdateAllEntitys(CDCSS cDCSS,CTCSS cTCSS, TwoTone twoTone, FiveTone fiveTone , FiveToneFreqSets fiveToneFreqSets,
                              FiveToneRepeaterSetting fiveToneRepeaterSetting, MDCUDC mDCUDC, MDCRepeater mDCRepeater,
                              DMR dMR, DMRRepeater dMRRepeater,P25 p25, P25T p25T);

        /// <summary>
        /// Loads frequency sets from the base configuration, whereas GetFiveToneFreqSets reads them
        /// through the signalling data.
        /// </summary>
        FiveToneFreqSets GetFiveToneFreqSetsFromBaseConfig(int p);

        /// <summary>
        /// 获取所有协议实体及通道所对应协议实体ID
        /// </summary>
        List<Protocol> GetAllProtocolsForAllChannels();
    }
}
