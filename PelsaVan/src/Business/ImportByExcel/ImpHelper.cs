/*
 * Holds sheet titles and column header texts as constants, grouped by sheet under each title
 * constant, plus two static helpers. BuildValidColName turns a header text into a compact name by
 * dropping spaces and parentheses. GetBandWidthSelectIndex maps a bandwidth text to a selection
 * index.
 */
using System;
using System.Collections.Generic;

namespace PelsaVan.Business.ImportByExcel
{
    public class ImpHelper
    {
        //sheet名：Model Number Information
        public const string title_ModelNumberInformation = "Model Number Information";
        //列名：Model Number
        public const string colModelNumberInformation_ModelNumber = "Model Number";

        //Sheet名：User Group Information Setting
        public const string title_UserGroupInformationSetting = "User Group Information Setting";
        //列名：User Group Name
        public const string col_UserGroupInformationSetting_UserGroupName = "User Group Name";
        //列名：User Group Introduction
        public const string col_UserGroupInformationSetting_UserGroupIntroduction = "User Group Introdution";

        //Sheet名：Conventional Frequenty List
        public const string title_ConventionalFrequenctyList = "Conventional Frequencty List";
        //列名：Frequency Alias
        public const string colConventionalFreq_FrequencyAlias = "Frequency Alias";
        //列名：Rx Frequency
        public const string colConventionalFreq_RxFrequency = "Rx Frequency(MHz)";
        //列名：Rx Bandwidth
        public const string colConventionalRxBandWidth = "Rx Bandwidth(KHz)";

        //Sheet名：P25 Trunking System List
        public const string title_P25TrunkingSystemList = "P25 Trunking System List";
        /// <summary>
        /// Three constants, one for each P25 trunking sheet, share the same text "System Alias".
        /// Matching on the text alone cannot tell which sheet a header came from.
        /// </summary>
        public const string colP25TrunkingSystem_SystemAlias = "System Alias";
        public const string colP25TrunkingSystem_WACNID = "WACN ID(Hex)";
        public const string colP25TrunkingSystem_SystemID = "System ID(Hex)";

        //Sheet名：P25 Trunking System / Site List
        public const string title_P25TrunkingSystemSiteList = "P25 Trunking System / Site List";
        public const string colP25TrunkingSystemSiteList_SystemAlias = "System Alias";
        public const string colP25TrunkingSystemSiteList_SiteAlias = "Site Alias";
        public const string colP25TrunkingSystemSiteList_RFSSID = "RFSS ID(Hex)";
        public const string colP25TrunkingSystemSiteList_SiteID = "Site ID(Hex)";

        //Sheet名：P25 Trunking System / Control Channel List
        public const string title_P25TrunkingSystemControlChannelList = "P25 Trunking System / Control Channel List";
        public const string colP25TrunkingSystemControlChannelList_SystemAlias = "System Alias";
        /// <summary>
        /// Same header text as colConventionalFreq_RxFrequency, so both sheets give the same built
        /// name.
        /// </summary>
        public const string colP25TrunkingSystemControlChannelList_RxFrequency = "Rx Frequency(MHz)";
        public const string colP25TrunkingSystemControlChannelList_Note = "Note";

        //Sheet名：Protocol List
        public const string title_ProtocolList = "Protocol List";
        public const string colProtocolList_ProtocolType = "Protocol Type";
        public const string colProtocolList_ProtocolAlias = "Protocol Alias";
        public const string colProtocolList_Enable = "Enable";

        //Sheet名：Group List
        public const string title_GroupList = "Group List";
        public const string colGroupList_GroupAlias = "Group Alias";
        /// <summary>
        /// The suffix in parentheses records the number base, "(Dec)" here and "(Hex)" on the P25
        /// sheets. BuildValidColName keeps the suffix letters, for example "P25TTGIDDec".
        /// </summary>
        public const string colGroupList_P25T = "P25T TGID(Dec)";
        public const string colGroupList_P25C = "P25C TGID(Dec)";
        public const string colGroupList_DMR = "DMR TGID(Dec)";
        public const string colGroupList_DVOA = "DVOA TGID(Dec)";
        public const string colGroupList_MDC = "MDC TGID(Dec)";
        public const string colGroupList_2Tone = "2-Tone";
        public const string colGroupList_5Tone = "5-Tone";
        

        /// <summary>
        /// Removes only spaces and both parenthesis characters, so "Rx Frequency(MHz)" becomes
        /// "RxFrequencyMHz". Other characters are kept, so "2-Tone" stays "2-Tone" and "P25
        /// Trunking System / Site List" becomes "P25TrunkingSystem/SiteList". A null argument
        /// throws NullReferenceException.
        /// </summary>
        public static string BuildValidColName(string maybeName)
        {
            return maybeName.Replace(" ", "").Replace("(", "").Replace(")", "");
        }



        /// <summary>
        /// Uses exact string equality, so "12.50", "25.0" or " 25" all return -1, and null also
        /// returns -1. Indexes follow the order 12.5, 25, 20 rather than numeric order, and 0 is
        /// never returned.
        /// </summary>
        public static int GetBandWidthSelectIndex(string bandWidthValue)
        {
            if(bandWidthValue == "12.5")
            {
                return 1;
            }
            else if(bandWidthValue == "25")
            {
                return 2;
            }
            else if(bandWidthValue == "20")
            {
                return 3;
            }
            else
            {
                return -1;
            }
        }
    }
}
