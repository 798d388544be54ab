/*
 * Protocol contract: reads the protocol mode and settings, fetches each signaling entity by string
 * id, saves everything through one AllProtocolParam, and lists knob tables by protocol setting id.
 */
using System.Collections.Generic;
using System.Data;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    public interface IProtocolBiz : IBizBase
    {
        ProtocolMode GetProtocolMode();

        List<ProtocolSetting> GetProtocolSetting();

        List<ProtocolSetting> GetProtocolSettingByType(ProtocolType type);

        ProtocolType GetProtocolTypeByID(string ID);

        /// <summary>
        /// Saves all protocol data in a single call; only the bool reports the result.
        /// </summary>
        bool SaveProtocol(AllProtocolParam allProtocolParam);

        TwoTone GetTwoTone(string ID);

        FiveTone GetFiveTone(string ID);

        /// <summary>
        /// The frequency-set id is a string here, while GetFiveToneFreqSetsFromBaseConfig and
        /// IChannelProtocolBiz's GetFiveToneFreqSets take an int.
        /// </summary>
        FiveToneFreqSets GetFiveToneFreqSets(string freqSetID);

        FiveToneRepeaterSetting GetFiveToneRepeaterSetting(string ID);

        DMR GetDMR(string ID);

        DMRRepeater GetDMRRepeater(string ID);

        MDCRepeater GetMDCRepeater(string ID);

        MDCUDC GetMDCUDC(string ID);

        P25 GetP25(string ID);

        P25T GetP25T(string ID);

        FiveToneFreqSets GetFiveToneFreqSetsFromBaseConfig(int p);

        DataTable GetSingleConvCHKnobByProtocolSettingID(string ProtocolSettingID);

        DataTable GetP25TrunkingSystemKnobByProtocolSettingID(string ProtocolSettingID);

        DataTable GetAdvancedConvCHKnobByProtocolSettingID(string ProtocolSettingID);
    }
}
