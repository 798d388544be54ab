/*
 * Frequency contract that moves conventional frequencies, P25 trunking systems, control channels
 * and sites as DataTables, with typed lookups by string id for single records.
 */
using System.Data;
using PelsaVan.SignalingStandard;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    /// <summary>
    /// Freq manage 
    /// </summary>
    public interface IFreqBiz : IBizBase
    {
        DataTable GetConvFreq();

        bool SaveConvFreq(DataTable dt);

        DataTable GetP25TrunkingSystem();

        DataTable GetP25TControlCH();

        bool SaveP25TAndControlCH(DataTable dtP25T, DataTable dtP25TControlCH);

        ConventionalFreq GetConFreqById(string strId);

        P25TrunkingSystem GetP25TrunkingById(string strId);

        /// <summary>
        /// get all records of SingleConvCHKnobByFreqID query
        /// </summary>
        /// <param name="FreqID">频率ID</param>
        DataTable GetSingleConvCHKnobByFreqID(string FreqID);

        /// <summary>
        /// get all records of AdvancedConvCHKnobByFreqID query
        /// </summary>
        /// <param name="FreqID">频率ID</param>
        DataTable GetAdvancedConvCHKnobByFreqID(string FreqID);

        /// <summary>
        /// Knob table lookup keyed by trunking system id, parallel to the conventional-channel knob
        /// lookups keyed by FreqID above.
        /// </summary>
        DataTable GetP25TrunkingSystemKnobByP25ID(string P25TrunkingID);

        DataTable GetP25TrunkingSite();

        /// <summary>
        /// Site and control-channel lookups narrowed to one trunking system, unlike the unfiltered
        /// GetP25TrunkingSite and GetP25TControlCH.
        /// </summary>
        DataTable GetP25TrunkingSiteOfTrunkingSystem(string p25TrunkingID);

        DataTable GetP25TControlCHOfTrunkingSystem(string p25TrunkingID);

        /// <summary>
        /// Overload of the two-table save that also takes a trunking-site table.
        /// </summary>
        bool SaveP25TAndControlCH(DataTable dtP25T, DataTable dtP25TControlCH ,DataTable dtP25TrunkingSite);
    }
}
