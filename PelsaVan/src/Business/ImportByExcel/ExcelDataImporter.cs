using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace PelsaVan.Business.ImportByExcel
{
    /// <summary>
    /// Reads the expected sheets of a profile workbook through the checker, then writes them into a
    /// freshly prepared profile database. The protocol defaults it loads are cached on the instance
    /// and reused on later imports.
    /// </summary>
    public class ExcelDataImporter
    {
        /// <summary>
        /// [Excel操作组件](需要引用名为"Microsoft.Office.Interop.Excel"的Excel库)
        /// </summary>
        private ExcelLib m_ExceLib = null;
       

        private PelsaVan.BaseData.ModelNumberInfo m_ModelNumberInfo = null;
              
        ProtocolBiz m_protocolBiz = new ProtocolBiz();

        /// <summary>
        /// Key passed to every protocol getter to load the default parameter set that each enabled
        /// protocol copies.
        /// </summary>
        String defKeyID = "000000000000";

        string m_ErrorTipsExcelDataError = "Excel data have some errors which have been filled with RED color, please check.";

        PelsaVan.SignalingStandard.TwoTone defTwoTone = null;
        PelsaVan.SignalingStandard.FiveTone defFiveTone = null;
        PelsaVan.SignalingStandard.FiveToneFreqSets defFiveToneFreqSets = null;
        PelsaVan.SignalingStandard.FiveToneRepeaterSetting defFiveToneRepeaterSetting = null;
        PelsaVan.SignalingStandard.DMR defDMR = null;
        PelsaVan.SignalingStandard.DMRRepeater defDMRRepeater = null;
        PelsaVan.SignalingStandard.MDCUDC defMDCUDC = null;
        PelsaVan.SignalingStandard.MDCRepeater defMDCRepeater = null;
        PelsaVan.SignalingStandard.P25 defP25 = null;
        PelsaVan.SignalingStandard.P25T defP25T = null;

        public ExcelDataImporter(ExcelLib excel)
        {
            m_ExceLib = excel;
        }



        /// <summary>
        /// Returns false with errorMsg set on the first sheet that is missing, has wrong headers or
        /// holds bad cells. All sheets are checked before anything is written to the database.
        /// </summary>
        public bool ImportData(ref string errorMsg)
        {
            ExcelDataChecker dataChecker = new ExcelDataChecker(m_ExceLib);

            //解析Excel中的ModelNumberInfo
            string title4Check = ImpHelper.title_ModelNumberInformation;
            List<string> colNames4Check = new List<string>();
            colNames4Check.Add(ImpHelper.colModelNumberInformation_ModelNumber);

            bool isValid = dataChecker.CheckTitleAndColumnHeader(title4Check, colNames4Check, ref errorMsg);
            if (isValid == false)
            {
                return false;
            }

            DataTable dtModelNumber = null;
            // An empty end marker is passed here, unlike the other sheets, which stop at the "End
            // of the list" row.
            isValid = dataChecker.FillDataTable(title4Check, "", colNames4Check, out dtModelNumber, ref errorMsg);
            if (isValid == false)
            {
                return false;
            }
            // A model number is required because PrepareNewDB uses it later to create the profile
            // database.
            if (dtModelNumber == null || dtModelNumber.Rows.Count == 0)
            {
                errorMsg = "Model Number is empty.";
                return false;
            }

            //解析Excel中的GroupInformation
            title4Check = ImpHelper.title_UserGroupInformationSetting;
            colNames4Check.Clear();
            colNames4Check.Add(ImpHelper.col_UserGroupInformationSetting_UserGroupName);
            colNames4Check.Add(ImpHelper.col_UserGroupInformationSetting_UserGroupIntroduction);

            isValid = dataChecker.CheckTitleAndColumnHeader(title4Check, colNames4Check, ref errorMsg);
            if (isValid == false)
            {
                return false;
            }

            DataTable dtUserGroupInformationSetting = null;
            isValid = dataChecker.FillDataTable(title4Check, "End of the list", colNames4Check, out dtUserGroupInformationSetting, ref errorMsg);
            if (isValid == false)
            {
                // The checker's own message is replaced with the generic red-cell hint, since bad
                // cells have already been coloured in the workbook.
                errorMsg = m_ErrorTipsExcelDataError;
                return false;
            }
            if (dtUserGroupInformationSetting == null || dtUserGroupInformationSetting.Rows.Count == 0)
            {
                errorMsg = "User Group Information is empty.";
                return false;
            }



            //获取机型对应的FreqBand
            dataChecker.InitBandTypeInfoByModelNumber();



            //解析Excel中的ConventionalFrequenctyList
            title4Check = ImpHelper.title_ConventionalFrequenctyList;
            colNames4Check.Clear();
            colNames4Check.Add(ImpHelper.colConventionalFreq_FrequencyAlias);
            colNames4Check.Add(ImpHelper.colConventionalFreq_RxFrequency);
            colNames4Check.Add(ImpHelper.colConventionalRxBandWidth);

            isValid = dataChecker.CheckTitleAndColumnHeader(title4Check, colNames4Check, ref errorMsg);
            if (isValid == false)
            {
                return false;
            }

            DataTable dtConventionalFreq = null;
            isValid = dataChecker.FillDataTable(title4Check, "End of the list", colNames4Check, out dtConventionalFreq, ref errorMsg);
            if (isValid == false)
            {
                errorMsg = m_ErrorTipsExcelDataError;
                return false;
            }



            //解析Excel中的P25TrunkingSystemList            
            title4Check = ImpHelper.title_P25TrunkingSystemList;
            colNames4Check.Clear();
            colNames4Check.Add(ImpHelper.colP25TrunkingSystem_SystemAlias);
            colNames4Check.Add(ImpHelper.colP25TrunkingSystem_WACNID);
            colNames4Check.Add(ImpHelper.colP25TrunkingSystem_SystemID);

            isValid = dataChecker.CheckTitleAndColumnHeader(title4Check, colNames4Check, ref errorMsg);
            if (isValid == false)
            {
                return false;
            }

            DataTable dtP25TrunkingSystem = null;
            isValid = dataChecker.FillDataTable(title4Check, "End of the list", colNames4Check, out dtP25TrunkingSystem, ref errorMsg);
            if (isValid == false)
            {
                errorMsg = m_ErrorTipsExcelDataError;
                return false;
            }
            // Handed to the checker so that the site and control channel sheets can be validated
            // against the system aliases read here.
            dataChecker.P25TrunkingSystemListInExcel = dtP25TrunkingSystem;



            //解析Excel中的P25TrunkingSystemSiteList            
            title4Check = ImpHelper.title_P25TrunkingSystemSiteList;
            colNames4Check.Clear();
            colNames4Check.Add(ImpHelper.colP25TrunkingSystemSiteList_SystemAlias);
            colNames4Check.Add(ImpHelper.colP25TrunkingSystemSiteList_SiteAlias);
            colNames4Check.Add(ImpHelper.colP25TrunkingSystemSiteList_RFSSID);
            colNames4Check.Add(ImpHelper.colP25TrunkingSystemSiteList_SiteID);

            isValid = dataChecker.CheckTitleAndColumnHeader(title4Check, colNames4Check, ref errorMsg);
            if (isValid == false)
            {
                return false;
            }

            DataTable dtP25TrunkingSystemSiteList = null;
            isValid = dataChecker.FillDataTable(title4Check, "End of the list", colNames4Check, out dtP25TrunkingSystemSiteList, ref errorMsg);
            if (isValid == false)
            {
                errorMsg = m_ErrorTipsExcelDataError;
                return false;
            }



            //解析Excel中的P25TrunkingSystemControlChannelList            
            title4Check = ImpHelper.title_P25TrunkingSystemControlChannelList;
            colNames4Check.Clear();
            colNames4Check.Add(ImpHelper.colP25TrunkingSystemControlChannelList_SystemAlias);
            colNames4Check.Add(ImpHelper.colP25TrunkingSystemControlChannelList_RxFrequency);
            colNames4Check.Add(ImpHelper.colP25TrunkingSystemControlChannelList_Note);

            isValid = dataChecker.CheckTitleAndColumnHeader(title4Check, colNames4Check, ref errorMsg);
            if (isValid == false)
            {
                return false;
            }

            DataTable dtP25TrunkingSystemControlChannelList = null;
            isValid = dataChecker.FillDataTable(title4Check, "End of the list", colNames4Check, out dtP25TrunkingSystemControlChannelList, ref errorMsg);
            if (isValid == false)
            {
                errorMsg = m_ErrorTipsExcelDataError;
                return false;
            }



            //解析Excel中的ProtocolList            
            title4Check = ImpHelper.title_ProtocolList;
            colNames4Check.Clear();
            colNames4Check.Add(ImpHelper.colProtocolList_ProtocolType);
            colNames4Check.Add(ImpHelper.colProtocolList_ProtocolAlias);
            colNames4Check.Add(ImpHelper.colProtocolList_Enable);

            isValid = dataChecker.CheckTitleAndColumnHeader(title4Check, colNames4Check, ref errorMsg);
            if (isValid == false)
            {
                return false;
            }

            DataTable dtProtocolList = null;
            isValid = dataChecker.FillDataTable(title4Check, "End of the list", colNames4Check, out dtProtocolList, ref errorMsg);
            if (isValid == false)
            {
                errorMsg = m_ErrorTipsExcelDataError;
                return false;
            }



            //解析Excel中的GroupList            
            title4Check = ImpHelper.title_GroupList;
            colNames4Check.Clear();
            colNames4Check.Add(ImpHelper.colGroupList_GroupAlias);
            colNames4Check.Add(ImpHelper.colGroupList_P25T);
            colNames4Check.Add(ImpHelper.colGroupList_P25C);
            colNames4Check.Add(ImpHelper.colGroupList_DMR);
            colNames4Check.Add(ImpHelper.colGroupList_DVOA);
            colNames4Check.Add(ImpHelper.colGroupList_MDC);
            colNames4Check.Add(ImpHelper.colGroupList_2Tone);
            colNames4Check.Add(ImpHelper.colGroupList_5Tone);

            isValid = dataChecker.CheckTitleAndColumnHeader(title4Check, colNames4Check, ref errorMsg);
            if (isValid == false)
            {
                return false;
            }

            DataTable dtGroupList = null;
            isValid = dataChecker.FillDataTable(title4Check, "End of the list", colNames4Check, out dtGroupList, ref errorMsg);
            if (isValid == false)
            {
                // Unlike the other sheets, a message set by the checker is kept here, and the
                // generic hint is used only when it is empty.
                if (string.IsNullOrEmpty(errorMsg))
                {
                    errorMsg = m_ErrorTipsExcelDataError;
                }

                return false;
            }

            PelsaVan.BaseData.ModelNumberInfo mni = dataChecker.GetModelNumberInfo();

            // Only the model number is taken from the checker; the other tables are passed on
            // unchanged.
            return ImportData(mni.ModelNumber, dtUserGroupInformationSetting, dtConventionalFreq

                , dtP25TrunkingSystem, dtP25TrunkingSystemSiteList, dtP25TrunkingSystemControlChannelList

                , dtProtocolList, dtGroupList);
        }

        /// <summary>
        /// Writes the parsed tables in a fixed order: organisation, conventional frequencies, P25
        /// trunking, protocols, then groups. Returns false as soon as one save fails, leaving the
        /// earlier saves in place.
        /// </summary>
        private bool ImportData(string modelNumberInfo, DataTable dtGroupInformation

                , DataTable dtConventionalFreq

                , DataTable dtP25TrunkingSystem, DataTable dtP25TrunkingSystemSiteList, DataTable dtP25TrunkingSystemControlChannelList
                
                , DataTable dtProtocolList, DataTable dtGroupList)
        {
            string errorMsg = "";

            IProfileManagerBiz profileBiz = new ProfileManagerBiz();


            // If the new database cannot be prepared, nothing is imported and the method returns
            // false.
            bool isOk = profileBiz.PrepareNewDB(true, modelNumberInfo, ref errorMsg);

            if (isOk == true)
            {
                PelsaVan.Business.OrgBusiness.IOrganizationBiz orgBiz = new PelsaVan.Business.OrgBusiness.OrganizationBiz();

                PelsaVan.OrgData.Organization org = orgBiz.GetOrganization();

                // Only the first row of the group information sheet is used; the public ImportData
                // ensures that the sheet has a data row.
                org.OrgName = dtGroupInformation.Rows[0][ImpHelper.BuildValidColName(ImpHelper.col_UserGroupInformationSetting_UserGroupName)].ToString();
                org.OrgNote = dtGroupInformation.Rows[0][ImpHelper.BuildValidColName(ImpHelper.col_UserGroupInformationSetting_UserGroupIntroduction)].ToString();

                PelsaVan.OrgData.PublicInfo publicInfo = new PelsaVan.OrgData.PublicInfo();
                publicInfo.CreatedBy = 0;

                if (orgBiz.Save(org, publicInfo, ref errorMsg) == false)
                {
                    return false;
                }

                IFreqBiz freqBiz = new FreqBiz();

                DataTable convFreqInfo = freqBiz.GetConvFreq();
                // The frequency template is only refilled when the new database already holds
                // rows. An empty table skips conventional frequencies entirely.
                if (convFreqInfo != null && convFreqInfo.Rows.Count > 0)
                {
                    convFreqInfo.Clear();

                    int freqID = 1;
                    foreach (DataRow dr in dtConventionalFreq.Rows)
                    {
                        DataRow newRow = convFreqInfo.NewRow();
                        newRow["FreqID"] = freqID++;
                        newRow["Name"] = dr[ImpHelper.BuildValidColName(ImpHelper.colConventionalFreq_FrequencyAlias)].ToString();
                        newRow["TransmitMode"] = "1";
                        // Converts MHz to Hz, for example 451.125 becomes 451125000. TxFreq is set
                        // to the same Rx value, and Int32 caps the input at about 2147 MHz before
                        // overflow.
                        newRow["RxFreq"] = Convert.ToInt32(Convert.ToDecimal(dr[ImpHelper.BuildValidColName(ImpHelper.colConventionalFreq_RxFrequency)].ToString()) * 1000 * 1000);
                        newRow["TxFreq"] = Convert.ToInt32(Convert.ToDecimal(dr[ImpHelper.BuildValidColName(ImpHelper.colConventionalFreq_RxFrequency)].ToString()) * 1000 * 1000);
                        // An unknown bandwidth text gives -1; only "12.5", "25" and "20" are
                        // matched exactly.
                        newRow["RxBandWidth"] = ImpHelper.GetBandWidthSelectIndex(dr[ImpHelper.BuildValidColName(ImpHelper.colConventionalRxBandWidth)].ToString());
                        newRow["TxBandWidth"] = ImpHelper.GetBandWidthSelectIndex(dr[ImpHelper.BuildValidColName(ImpHelper.colConventionalRxBandWidth)].ToString());

                        convFreqInfo.Rows.Add(newRow);
                    }

                    if (freqBiz.SaveConvFreq(convFreqInfo) == false)
                    {
                        return false;
                    }
                }



                DataTable p25TInfo = freqBiz.GetP25TrunkingSystem();
                p25TInfo.Clear();
                for (int i = 0; i < dtP25TrunkingSystem.Rows.Count; i++)
                {
                    DataRow newRow = p25TInfo.NewRow();
                    // GUID IDs are what link sites and control channels to their system through
                    // P25TrunkingID.
                    newRow["ID"] = Guid.NewGuid().ToString();
                    newRow["Name"] = dtP25TrunkingSystem.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystem_SystemAlias)].ToString();
                    // WACN and System ID cells are parsed as hex, for example "BEE00" becomes
                    // 781824. Non-hex text throws.
                    newRow["WacnID"] = Convert.ToInt32(dtP25TrunkingSystem.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystem_WACNID)].ToString(), 16);
                    newRow["SystemID"] = Convert.ToInt32(dtP25TrunkingSystem.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystem_SystemID)].ToString(), 16);
                    newRow["ConverageType"] = "";
                    newRow["Rfssid"] = "";
                    newRow["FullSpectrumScanFlag"] = 0;
                    newRow["FullSpectrumScanRanges"] = 0;
                    newRow["StartFreqOfRange1"] = "";
                    newRow["EndFreqOfRange1"] = "";
                    newRow["StepSizeOfRange1"] = "";
                    newRow["StartFreqOfRange2"] = "";
                    newRow["EndFreqOfRange2"] = "";
                    newRow["StepSizeOfRange2"] = "";
                    newRow["StartFreqOfRange3"] = "";
                    newRow["EndFreqOfRange3"] = "";
                    newRow["StepSizeOfRange3"] = "";
                    newRow["SiteTrunkingFlag"] = 0;
                    newRow["ErrorRateThreshold"] = 5;

                    p25TInfo.Rows.Add(newRow);
                }
                

                DataTable p25TCchInfo = freqBiz.GetP25TControlCH();
                p25TCchInfo.Clear();
                // Must run after p25TInfo is filled, because each row is matched to its system by
                // exact Name. Rows with no matching alias are dropped silently.
                for (int i = 0; i < dtP25TrunkingSystemControlChannelList.Rows.Count; i++)
                {
                    string alias = dtP25TrunkingSystemControlChannelList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystemControlChannelList_SystemAlias)].ToString();

                    // Single quotes are doubled so that an alias containing an apostrophe does not
                    // break the DataTable.Select filter.
                    DataRow[] foundRows = p25TInfo.Select(string.Format("Name='{0}'", alias.Replace("'", "''")));
                    if (foundRows.Length > 0)
                    {
                        DataRow newRow = p25TCchInfo.NewRow();
                        newRow["P25TrunkingID"] = foundRows[0]["ID"].ToString();
                        // ID follows the sheet row position, so skipped rows leave gaps in the
                        // numbering.
                        newRow["ID"] = i + 1;
                        newRow["RxFreq"] = (int)(Convert.ToDecimal(dtP25TrunkingSystemControlChannelList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystemControlChannelList_RxFrequency)].ToString()) * (decimal)1e6);
                        newRow["RxBandWidth"] = 1;
                        newRow["TxFreq"] = (int)(Convert.ToDecimal(dtP25TrunkingSystemControlChannelList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystemControlChannelList_RxFrequency)].ToString()) * (decimal)1e6);
                        newRow["TxBandWidth"] = 1;
                        newRow["Note"] = "";
                        newRow["RFSSID"] = 1;
                        newRow["SiteID"] = 1;
                        newRow["FreqID"] = "";

                        System.Diagnostics.Debug.WriteLine(string.Format("i = {0}", i));

                        p25TCchInfo.Rows.Add(newRow);
                    }
                }


                DataTable p25TSiteInfo = freqBiz.GetP25TrunkingSite();
                p25TSiteInfo.Clear();
                for (int i = 0; i < dtP25TrunkingSystemSiteList.Rows.Count; i++)
                {
                    string alias = dtP25TrunkingSystemSiteList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystemSiteList_SystemAlias)].ToString();

                    DataRow[] foundRows = p25TInfo.Select(string.Format("Name='{0}'", alias.Replace("'", "''")));
                    if (foundRows.Length > 0)
                    {
                        DataRow newRow = p25TSiteInfo.NewRow();
                        newRow["P25TrunkingID"] = foundRows[0]["ID"].ToString();
                        newRow["ID"] = i + 1;
                        newRow["Name"] = dtP25TrunkingSystemSiteList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystemSiteList_SiteAlias)].ToString();
                        // RFSS and Site IDs are parsed as hex, just like the system IDs.
                        newRow["RFSSID"] = Convert.ToInt32(dtP25TrunkingSystemSiteList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystemSiteList_RFSSID)].ToString(), 16);
                        newRow["SiteID"] = Convert.ToInt32(dtP25TrunkingSystemSiteList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colP25TrunkingSystemSiteList_SiteID)].ToString(), 16);

                        p25TSiteInfo.Rows.Add(newRow);
                    }
                }
                
                // Sites and control channels are saved only together with their systems, so when
                // there are no systems none are saved.
                if (p25TInfo != null && p25TInfo.Rows.Count > 0)
                {
                    if (freqBiz.SaveP25TAndControlCH(p25TInfo, p25TCchInfo, p25TSiteInfo) == false)
                    {
                        return false;
                    }
                }

                
                //将Protocol支持的参数赋值
                PelsaVan.SignalingStandard.AllProtocolParam allProtocolParam = new PelsaVan.SignalingStandard.AllProtocolParam();

                allProtocolParam.ProtocolSettingList = new List<PelsaVan.OrgData.ProtocolSetting>();
                allProtocolParam.TwoToneList = new List<PelsaVan.SignalingStandard.TwoTone>();
                allProtocolParam.FiveToneList = new List<PelsaVan.SignalingStandard.FiveTone>();
                allProtocolParam.FiveToneFreqSetList = new List<PelsaVan.SignalingStandard.FiveToneFreqSets>();
                allProtocolParam.FiveToneRepeaterSettingList = new List<PelsaVan.SignalingStandard.FiveToneRepeaterSetting>();
                allProtocolParam.DMRList = new List<PelsaVan.SignalingStandard.DMR>();
                allProtocolParam.DMRRepeaterList = new List<PelsaVan.SignalingStandard.DMRRepeater>();
                allProtocolParam.MDCUDCList = new List<PelsaVan.SignalingStandard.MDCUDC>();
                allProtocolParam.MDCRepeaterList = new List<PelsaVan.SignalingStandard.MDCRepeater>();
                allProtocolParam.P25List = new List<PelsaVan.SignalingStandard.P25>();
                allProtocolParam.P25TList = new List<PelsaVan.SignalingStandard.P25T>();

                for (int i = 0; i < dtProtocolList.Rows.Count; i++)
                {
                    string enable = dtProtocolList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colProtocolList_Enable)].ToString();
                    // Only a cell reading "v" in any case enables a protocol; other values,
                    // including blank, skip the row.
                    if (enable.ToLower() != "v")
                    {//说明该协议未启用
                        continue;
                    }

                    string ptTypeName = dtProtocolList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colProtocolList_ProtocolType)].ToString();

                    PelsaVan.OrgData.ProtocolSetting protocolSetting = new PelsaVan.OrgData.ProtocolSetting();
                    protocolSetting.ID = Guid.NewGuid().ToString();
                    // ProtocolNo follows the sheet row, so disabled rows leave gaps.
                    protocolSetting.ProtocolNo = i + 1;
                    protocolSetting.ProtocolName = dtProtocolList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colProtocolList_ProtocolAlias)].ToString();
                    // An unrecognised type name maps to None, which is saved as a setting but
                    // matches no case below.
                    protocolSetting.ProtocolType = (int)this.GetProtocolTypeByProtocolTypeName(ptTypeName);

                    allProtocolParam.ProtocolSettingList.Add(protocolSetting);

                    /***************操作各个协议模块的数据***************/
                    switch ((ProtocolType)protocolSetting.ProtocolType)
                    {
                        case ProtocolType.TwoTone:
                            // Each enabled setting gets its own copy of the defaults with its ID,
                            // so a type enabled twice keeps both.
                            defTwoTone = m_protocolBiz.GetTwoTone(defKeyID);
                            defTwoTone.ID = protocolSetting.ID;
                            allProtocolParam.TwoToneList.Add(defTwoTone);
                            break;
                        case ProtocolType.FiveSixTone:
                            defFiveTone = m_protocolBiz.GetFiveTone(defKeyID);
                            defFiveTone.ID = protocolSetting.ID;
                            allProtocolParam.FiveToneList.Add(defFiveTone);
                            defFiveToneFreqSets = m_protocolBiz.GetFiveToneFreqSets(defKeyID);
                            defFiveToneFreqSets.ID = protocolSetting.ID;
                            allProtocolParam.FiveToneFreqSetList.Add(defFiveToneFreqSets);
                            defFiveToneRepeaterSetting = m_protocolBiz.GetFiveToneRepeaterSetting(defKeyID);
                            defFiveToneRepeaterSetting.ID = protocolSetting.ID;
                            allProtocolParam.FiveToneRepeaterSettingList.Add(defFiveToneRepeaterSetting);
                            break;
                        case ProtocolType.DMR:
                            defDMR = m_protocolBiz.GetDMR(defKeyID);
                            defDMR.ID = protocolSetting.ID;
                            allProtocolParam.DMRList.Add(defDMR);
                            defDMRRepeater = m_protocolBiz.GetDMRRepeater(defKeyID);
                            defDMRRepeater.ID = protocolSetting.ID;
                            allProtocolParam.DMRRepeaterList.Add(defDMRRepeater);
                            break;
                        case ProtocolType.MDC1200:
                        // DVOA shares the MDC parameter objects.
                        case ProtocolType.DVOA:
                            defMDCUDC = m_protocolBiz.GetMDCUDC(defKeyID);
                            defMDCUDC.ID = protocolSetting.ID;
                            allProtocolParam.MDCUDCList.Add(defMDCUDC);
                            defMDCRepeater = m_protocolBiz.GetMDCRepeater(defKeyID);
                            defMDCRepeater.ID = protocolSetting.ID;
                            allProtocolParam.MDCRepeaterList.Add(defMDCRepeater);
                            break;

                        case ProtocolType.P25C:
                            defP25 = m_protocolBiz.GetP25(defKeyID);
                            defP25.ID = protocolSetting.ID;
                            allProtocolParam.P25List.Add(defP25);
                            break;
                        case ProtocolType.P25T:
                            defP25T = m_protocolBiz.GetP25T(defKeyID);
                            defP25T.ID = protocolSetting.ID;
                            allProtocolParam.P25TList.Add(defP25T);
                            break;
                    }

                }

                if (dtProtocolList.Rows.Count > 0)
                {
                    if (m_protocolBiz.SaveProtocol(allProtocolParam) == false) return false;
                }



                //组装 组信息
                DataTable dtGroupRow = orgBiz.GetAllGroup();
                // Only the template's schema is wanted here; the returned group table itself is
                // not used further.
                dtGroupRow.Clear();

                List<PelsaVan.SignalingStandard.GroupAddress> groupIDs = orgBiz.GetAllGroupAddress();
                //构建Group的数据集合
                DataTable groupDtSource = new DataTable();
                groupDtSource.Columns.Add("Flag");//★is checked//被选中组行
                groupDtSource.Columns.Add("GroupID");
                groupDtSource.Columns.Add("GroupNo");
                groupDtSource.Columns.Add("GroupName");
                groupDtSource.Columns.Add("AlertToneID");
                groupDtSource.Columns.Add("RecordFlag");

                groupDtSource.Columns.Add("Relay");
                groupDtSource.Columns.Add("Priority");
                groupDtSource.Columns.Add("DutyStatus");
                groupDtSource.Columns.Add("AlertMode");
                groupDtSource.Columns.Add("BackgroundColor");

                groupDtSource.Columns.Add("TwoToneValue");
                groupDtSource.Columns.Add("FiveSixToneValue");
                groupDtSource.Columns.Add("MDC1200Value");
                groupDtSource.Columns.Add("DVOAValue");
                groupDtSource.Columns.Add("DMRValue");
                groupDtSource.Columns.Add("P25CValue");
                groupDtSource.Columns.Add("P25TValue");

                DataRow groupDr = null;
                for (int i = 0; i < dtGroupList.Rows.Count; i++)
                {
                    groupDr = groupDtSource.NewRow();
                    groupDr["Flag"] = true;
                    groupDr["GroupID"] = Guid.NewGuid().ToString();
                    groupDr["GroupNo"] = i + 1;
                    groupDr["GroupName"] = dtGroupList.Rows[i][ImpHelper.BuildValidColName(ImpHelper.colGroupList_GroupAlias)].ToString();
                    groupDr["RecordFlag"] = 1;
                    groupDr["AlertToneID"] = 1;
                    groupDr["Relay"] = 0;
                    groupDr["Priority"] = 0;
                    groupDr["DutyStatus"] = 0;
                    groupDr["AlertMode"] = 0;
                    groupDr["BackgroundColor"] = 0;

                    groupDr["TwoToneValue"] = null;
                    groupDr["FiveSixToneValue"] = null;
                    groupDr["MDC1200Value"] = null;
                    groupDr["DVOAValue"] = null;
                    groupDr["DMRValue"] = null;
                    groupDr["P25CValue"] = null;
                    groupDr["P25TValue"] = null;

                    // Columns 1 to 7 follow the header order given to the checker: P25T, P25C,
                    // DMR, DVOA, MDC, 2-Tone, 5-Tone. Reordering colNames4Check changes this
                    // mapping.
                    for (int j = 1; j < 8; j++)
                    {
                        string groupValue = dtGroupList.Rows[i][j].ToString();

                        ProtocolType ptType = ProtocolType.None;

                        switch (j)
                        {
                            case 6:
                                ptType = ProtocolType.TwoTone;
                                groupDr["TwoToneValue"] = groupValue;
                                break;
                            case 7:
                                ptType = ProtocolType.FiveSixTone;
                                groupDr["FiveSixToneValue"] = groupValue;
                                break;
                            case 5:
                                ptType = ProtocolType.MDC1200;
                                // ProtocolType names must match the "...Value" column names, for
                                // example DMR becomes "DMRValue".
                                groupDr[ptType.ToString() + "Value"] = groupValue;
                                break;
                            case 4:
                                ptType = ProtocolType.DVOA;
                                groupDr[ptType.ToString() + "Value"] = groupValue;
                                break;
                            case 3:
                                ptType = ProtocolType.DMR;
                                groupDr[ptType.ToString() + "Value"] = groupValue;
                                break;
                            case 2:
                                ptType = ProtocolType.P25C;
                                groupDr[ptType.ToString() + "Value"] = groupValue;
                                break;
                            case 1:
                                ptType = ProtocolType.P25T;
                                groupDr[ptType.ToString() + "Value"] = groupValue;
                                break;
                        }

                    }
                    groupDtSource.Rows.Add(groupDr);
                }

                DataTable memberSource = orgBiz.GetAllMember();
                DataTable dtMemberRow = new DataTable();
                dtMemberRow.Columns.Add("MemberFlag");
                dtMemberRow.Columns.Add("MemberID");
                dtMemberRow.Columns.Add("RadioNo");
                dtMemberRow.Columns.Add("MemberName");
                dtMemberRow.Columns.Add("MemberType");
                dtMemberRow.Columns.Add("RadioType");
                dtMemberRow.Columns.Add("Dispatcher");
                dtMemberRow.Columns.Add("AlertToneID");

                dtMemberRow.Columns.Add("TwoToneValue");
                dtMemberRow.Columns.Add("FiveSixToneValue");
                dtMemberRow.Columns.Add("MDC1200Value");
                dtMemberRow.Columns.Add("DVOAValue");
                dtMemberRow.Columns.Add("DMRValue");
                dtMemberRow.Columns.Add("P25CValue");
                dtMemberRow.Columns.Add("P25TValue");

                if (memberSource != null && memberSource.Rows.Count > 0)
                {
                    DataRow dr1 = null;
                    foreach (DataRow row in memberSource.Rows)
                    {
                        dr1 = dtMemberRow.NewRow();
                        // IndexOf makes the loop O(n²); only the first member is flagged.
                        int index = memberSource.Rows.IndexOf(row);

                        if (index == 0)
                        {
                            dr1["MemberFlag"] = true;
                        }
                        else
                        {
                            dr1["MemberFlag"] = false;
                        }
                        dr1["MemberID"] = row["MemberID"];
                        dr1["RadioNo"] = row["RadioNo"];
                        dr1["MemberName"] = row["MemberName"];
                        dr1["MemberType"] = row["MemberType"];
                        dr1["RadioType"] = row["RadioType"];
                        dr1["Dispatcher"] = row["Dispatcher"];
                        dr1["TwoToneValue"] = null;
                        dr1["FiveSixToneValue"] = null;
                        dr1["MDC1200Value"] = null;
                        dr1["DVOAValue"] = null;
                        dr1["DMRValue"] = null;
                        dr1["P25CValue"] = null;
                        dr1["P25TValue"] = null;
                        dr1["AlertToneID"] = 1;
                        // Every member row is added; the first one is the flagged member.
                        dtMemberRow.Rows.Add(dr1);
                    }
                }

                List<PelsaVan.OrgData.Member> allMembers = new List<PelsaVan.OrgData.Member>();

                // Requires at least one member in the new database; otherwise this throws.
                string nextMemberID = dtMemberRow.Rows[0]["MemberID"].ToString();
                PelsaVan.OrgData.Member member = new PelsaVan.OrgData.Member();
                member.ID = nextMemberID;
                member.Name = dtMemberRow.Rows[0]["MemberName"].ToString();
                member.Identity = (type_Identity)Convert.ToInt32(dtMemberRow.Rows[0]["MemberType"]);
                member.RadioNo = dtMemberRow.Rows[0]["RadioNo"].ToString();
                member.RadioType = Convert.ToInt32(dtMemberRow.Rows[0]["RadioType"]);
                allMembers.Add(member);

                //组装 组-对讲机 集合
                List<PelsaVan.OrgData.GroupAndMembers> allGroupAndMembers = new List<PelsaVan.OrgData.GroupAndMembers>();
                for (int i = 0; i < groupDtSource.Rows.Count; i++)
                {
                    //每次集合中永远都只有一个对讲机
                    PelsaVan.OrgData.GroupAndMembers gam = new PelsaVan.OrgData.GroupAndMembers();
                    gam.GroupAndMembersId = Guid.NewGuid().ToString();
                    gam.Group = new PelsaVan.OrgData.Group();
                    gam.Group.GroupID = groupDtSource.Rows[i]["GroupID"].ToString();
                    gam.Group.GroupNo = groupDtSource.Rows[i]["GroupNo"].ToString();

                    gam.Members = new List<PelsaVan.OrgData.Member>();
                    // Every group is given the same single radio as its only member.
                    gam.Members.Add(allMembers[0]);

                    allGroupAndMembers.Add(gam);
                }

                if (groupDtSource.Rows.Count > 0)
                {
                    if (orgBiz.SaveGroupMember(ref errorMsg, dtMemberRow, groupDtSource, allGroupAndMembers) == false)
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the exact trimmed text from the Protocol Type column, case sensitive, and
        /// returns None for anything else.
        /// </summary>
        ProtocolType GetProtocolTypeByProtocolTypeName(string ptName)
        {
            switch (ptName.Trim())
            {
                case "DMR":
                    return ProtocolType.DMR;
                case "DVOA":
                    return ProtocolType.DVOA;
                case "5-Tone":
                    return ProtocolType.FiveSixTone;
                case "MDC1200":
                    return ProtocolType.MDC1200;
                case "P25 Conventional":
                    return ProtocolType.P25C;
                case "P25 Trunking":
                    return ProtocolType.P25T;
                case "2-Tone":
                    return ProtocolType.TwoTone;
                default:
                    return ProtocolType.None;
            }
        }
    }
}
