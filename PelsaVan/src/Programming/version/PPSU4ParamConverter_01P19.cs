/*
 * Converts scheduling parameters from the PPS SQLite database into a radio's U4 private and public
 * SQLite databases by building SQL scripts and running each script in one call. convertPrivate
 * reads one member's info, group memberships, advanced-channel groups and function lists from the
 * PPS database, the engineer database and the private target itself. It collects update, delete
 * and insert statements in one string, wraps it in BEGIN/COMMIT and executes it against the
 * private file. convertPublic runs a fixed chain of helper converters, each returning SQL through
 * an out parameter and sharing a ref cline, then concatenates their output into one transaction
 * for the public file. Both depend on base-class state (m_ppsDbFile, m_memberMap, m_channelMap,
 * m_engineerDb) being filled before they are called.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NLog;
using Microsoft.Win32;

using ValnoLia.helperUtility;
using ValnoLia.U3.SQLite;
using System.Collections.Generic;
using PelsaVan.Business;
using PelsaVan.CommonProcessFlowChart;
using PelsaVan.DataRepository;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P19 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// 排程私參數轉換
        /// </summary>
        /// <param name="u4privateDbFile"></param>
        /// <param name="memberId"></param>
        /// <returns></returns>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            // Reads from the PPS source file whose path is held in the base-class field
            // m_ppsDbFile.
            SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);
            if (ppsDb == null)
            {
                return false;
            }

            SQLiteDataBase u4privateDb = new SQLiteDataBase(u4privateDbFile);
            if (u4privateDb == null)
            {
                return false;
            }

            try
            {
                // The member must already have a radio ID in m_memberMap; otherwise the method
                // returns false before any SQL is built, and the finally block still disposes the
                // private database.
                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                int nRadioId = m_memberMap[memberId];
                // Single quotes are doubled so the ID can sit inside SQL string literals; for
                // example O'Neil becomes O''Neil.
                string sqlMemberId = memberId.Replace("'", "''");
                // Every statement is appended here followed by a newline, and nothing is written
                // until the whole script runs at the end.
                string exeSqlStr = "";

                exeSqlStr += string.Format("insert into tabMyContact(ID) values('{0}');", nRadioId) + Environment.NewLine;

                //convert tabMyInfo
                #region Convert 我的資訊

                string sqlTxt = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", sqlMemberId);
                // When no member row is found, nVoiceAlertMode stays 0 and RadioNo is left
                // unchanged.
                DataTable dt_myInfo = ppsDb.ExcDataTable(sqlTxt);
                int nVoiceAlertMode = 0;
                if (null != dt_myInfo && dt_myInfo.Rows.Count > 0)
                {
                    // The PPS AlertMode is one higher than the value written to the target; a
                    // stored 2 becomes 1, which is later used in the tabRecvBehaviorByContactID
                    // insert.
                    nVoiceAlertMode = Convert.ToInt32(dt_myInfo.Rows[0]["AlertMode"]) - 1;

                    // A null or empty UserDeviceID writes an empty RadioNo; the update has no
                    // WHERE clause, so it sets every row of tabRadioBaseSetting.
                    string radioNo = string.IsNullOrEmpty(dt_myInfo.Rows[0]["UserDeviceID"].ToString()) ? "" : dt_myInfo.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    exeSqlStr += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", radioNo) + Environment.NewLine;
                }
                #endregion

                // Collects the groups whose PrivateId equals this radio ID; a GroupId returned
                // twice makes Dictionary.Add throw, which the outer catch rethrows.
                sqlTxt = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", nRadioId);
                DataTable privateGroupIdTable = u4privateDb.ExcDataTable(sqlTxt);
                Dictionary<int, int> privateGroupIdMap = new Dictionary<int, int>();
                foreach (DataRow privateGroupIdRow in privateGroupIdTable.Rows)
                {
                    privateGroupIdMap.Add(int.Parse(privateGroupIdRow["GroupId"].ToString()), nRadioId);
                }

                //收訊組群表
                //sigtype : 0,1,2,3,4 = 基本、iDEN、UMTS、5ToneS、5ToneF
                //sigtype : -1 = DMR
                //sigtype : -2 = NXDN

                sqlTxt = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                // Only group contacts (IDType 2) are read, keyed as ContactID_SignalingType; for
                // example contact 12 with DMR signaling gives "12_-1". A duplicate key throws.
                DataTable dt_contactTable = u4privateDb.ExcDataTable(sqlTxt);

                Dictionary<string, string> groupAddrMap = new Dictionary<string, string>();
                foreach (DataRow dr_contact in dt_contactTable.Rows)
                {
                    string key = dr_contact["ContactID"].ToString() + "_" + dr_contact["SignalingType"].ToString();
                    groupAddrMap.Add(key, dr_contact["Address"].ToString());
                }

                // Rows with GroupId 65535 are left out of the query, so this loop never updates or
                // deletes them.
                sqlTxt = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                DataTable dt_contactZone = u4privateDb.ExcDataTable(sqlTxt);

                foreach (DataRow dr_contactZone in dt_contactZone.Rows)
                {
                    string sigty = dr_contactZone["SigType"].ToString();
                    int nSigType = Convert.ToInt32(sigty);
                    string recId = dr_contactZone["GroupId"].ToString();

                    // A group that belongs to this radio and has an address gets that address
                    // appended. One that belongs but has no address is deleted only when SigType
                    // is not 0, so SigType 0 rows are kept unchanged. A group not belonging to the
                    // radio is always deleted.
                    if (privateGroupIdMap.ContainsKey(int.Parse(recId)))
                    {
                        string addrkey = recId + "_" + sigty;
                        if (groupAddrMap.ContainsKey(addrkey))
                        {
                            // SQLite's || concatenates strings, so the address is appended to the
                            // existing GroupAddr rather than replacing it.
                            exeSqlStr += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';",
                                                                        groupAddrMap[addrkey], dr_contactZone["ZoneKnobID"], nSigType, dr_contactZone["GroupId"]) + Environment.NewLine;
                        }
                        else
                        {
                            if (int.Parse(sigty) != 0)
                            {
                                exeSqlStr += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", dr_contactZone["ZoneKnobID"], sigty, dr_contactZone["GroupId"]) + Environment.NewLine;
                                // ZoneKnobID is matched against ChannelID in tabContactOfChan, so
                                // deleting a receive group also drops its channel contact link.
                                exeSqlStr += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", dr_contactZone["ZoneKnobID"], dr_contactZone["GroupId"], sigty) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        exeSqlStr += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", dr_contactZone["ZoneKnobID"], sigty, dr_contactZone["GroupId"]) + Environment.NewLine;
                        exeSqlStr += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", dr_contactZone["ZoneKnobID"], dr_contactZone["GroupId"], sigty) + Environment.NewLine;
                    }
                }

                //convert Advanced CH.
                //get CH can support which group ID.
                sqlTxt = string.Format("select * from tabAdvancedConvCHKnob;");
                // Whole tables are loaded once and then filtered in memory with DataTable.Select
                // for each channel.
                DataTable advCH = ppsDb.ExcDataTable(sqlTxt);
                sqlTxt = string.Format("select * from tabAdvancedChannelGroup;");

                //Check dispatch member in channel's member or not
                DataTable advChGroup = ppsDb.ExcDataTable(sqlTxt);
                sqlTxt = string.Format("select * from tabGroupMembers_New;");
                DataTable groupMembers = ppsDb.ExcDataTable(sqlTxt);
                sqlTxt = string.Format("select * from tabProtocolSetting;");
                DataTable protocolSetting = ppsDb.ExcDataTable(sqlTxt);

                foreach (DataRow dr in advCH.Rows)
                {
                    string channelId = dr["ChannelID"].ToString();
                    int nU3Ch = 0;
                    // Every advanced channel must map to a U3 channel; a single unmapped channel
                    // makes the whole private conversion return false, and no SQL is executed.
                    if (m_channelMap.ContainsKey(channelId))
                    {
                        nU3Ch = m_channelMap[channelId];
                    }
                    else
                    {
                        return false;
                    }

                    //Check dispatch member in channel's member or not
                    var arr_groupMembers = (groupMembers.Rows.Count > 0 ? groupMembers.Select(string.Format("MemberID='{0}'", sqlMemberId)) : new DataRow[0]);

                    //算出P19主機，在此頻道下，可監控的群組
                    var dt_channelGroupHasMember = new List<DataRow>();
                    foreach (DataRow gpRow in arr_groupMembers)
                    {
                        // For each of the member's groups, the first matching
                        // tabAdvancedChannelGroup row for this channel is kept, giving the groups
                        // on this channel that the member can monitor.
                        var chGroup = (advChGroup.Rows.Count > 0 ? advChGroup.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelId, gpRow["GroupID"].ToString())) : null);
                        if ((chGroup != null) && (chGroup.Length > 0))
                        {
                            dt_channelGroupHasMember.Add(chGroup[0]);
                        }
                    }

                    var dt_channelMemberOfGroup = new List<string>();
                    foreach (var targetGp in dt_channelGroupHasMember)
                    {
                        // groupMembers always has rows here, because dt_channelGroupHasMember can
                        // only be filled when arr_groupMembers came from its rows.
                        var enableMemberOfGroup = (groupMembers.Rows.Count > 0 ? groupMembers.Select(string.Format("GroupID ='{0}'", targetGp["GroupID"].ToString())) : null);
                        foreach (DataRow memberRow in enableMemberOfGroup)
                        {
                            var thisMemberID = memberRow["MemberID"].ToString();
                            // List.Contains keeps each MemberID once, even when a member sits in
                            // several monitored groups.
                            if (!dt_channelMemberOfGroup.Contains(thisMemberID))
                            {
                                dt_channelMemberOfGroup.Add(thisMemberID);
                            }
                        }
                    }

                    //加入此頻道的號碼中才做轉檔
                    foreach (var channelMemberOfGroup in dt_channelMemberOfGroup)
                    {
                        var thisMemberID = channelMemberOfGroup;

                        //1.集合 群組id + 通道id
                        var channel_group_isHas_thisMember = new List<DataRow>();

                        // For every member found on the channel, this finds which of the channel's
                        // monitored groups they belong to; only those groups decide the signaling
                        // type written for them.
                        var temp_groupMembers = (groupMembers.Rows.Count > 0 ? groupMembers.Select(string.Format("MemberID='{0}'", thisMemberID)) : null);
                        foreach (DataRow memberrow in temp_groupMembers)
                        {
                            Func<DataRow, bool> foundGroupIDinGrouMember = pp => pp["GroupID"].ToString() == memberrow["GroupID"].ToString();
                            var find = dt_channelGroupHasMember.Find(x => foundGroupIDinGrouMember(x));
                            if ((find != null) && !channel_group_isHas_thisMember.Contains(find))
                            {
                                channel_group_isHas_thisMember.Add(find);
                            }
                        }
                        
                        // The protocol is chosen from these groups and tabProtocolSetting; a
                        // result of None aborts the whole conversion with false.
                        PelsaVan.Business.ProtocolType highestType = GetHighestProtocolType(channel_group_isHas_thisMember, protocolSetting);
                        if (highestType == PelsaVan.Business.ProtocolType.None)
                        {
                            return false;
                        }
                        // m_memberMap[thisMemberID] throws KeyNotFoundException when a group
                        // member has no radio ID; the outer catch rethrows it to the caller.
                        var newLine = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", nU3Ch, m_memberMap[thisMemberID], ((int)highestType));
                        // Identical text is written once; for example, two PPS channels mapped to
                        // the same U3 channel with the same member and type add only one insert.
                        if (!exeSqlStr.Contains(newLine))
                        {
                            exeSqlStr += newLine + Environment.NewLine;
                        }
                    }
                }

                #region Convert Customized Function

                // dt_functions gathers FunctionID/Enable pairs from member-specific, type-default
                // and standard sources, and feeds every convert helper below as well as the two
                // zone checks.
                bool isWithMember = false;

                DataTable dt_functions = new DataTable();
                dt_functions.Columns.Add("FunctionID");
                dt_functions.Columns.Add("Enable");

                sqlTxt = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", sqlMemberId);
                DataTable dt_customizedFuncMem = ppsDb.ExcDataTable(sqlTxt);

                // Member-specific functions take precedence, and the member-type defaults are used
                // only when the member has no tabCustomizedFunctionMember row.
                isWithMember = dt_customizedFuncMem != null && dt_customizedFuncMem.Rows.Count > 0;

                if (isWithMember)
                {
                    sqlTxt = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", sqlMemberId);
                    DataTable dt_customizeFunc = ppsDb.ExcDataTable(sqlTxt);
                    foreach (DataRow dr in dt_customizeFunc.Rows)
                    {
                        DataRow newDr = dt_functions.NewRow();
                        newDr["FunctionID"] = dr["FunctionID"];
                        newDr["Enable"] = dr["Enable"];
                        dt_functions.Rows.Add(newDr);
                    }
                    //  這邊把ZoneID也寫成Customized，因為ZoneID需要查目前這張卡的Function Enable或Disable
                    //  所以沒有這一支的話，他會用預設值配置。
                }
                else
                {
                    sqlTxt = string.Format("select* from tabMember_New where MemberID ='{0}';", sqlMemberId);
                    DataTable members = ppsDb.ExcDataTable(sqlTxt);
                    if ((members != null) && (members.Rows.Count > 0))
                    {
                        // Only Leader and Normal types add default functions; any other MemberType
                        // leaves just the standard functions added below.
                        type_Identity type = (type_Identity)Convert.ToInt32(members.Rows[0]["MemberType"]);

                        /* User PPS table U4
                         * 
                         */
                        #region Using PPS U4 Table

                        if (type == type_Identity.Leader)
                        {
                            //沒有個別號碼設定，以M10功能為預設值
                            //use tabLeaderFunctionList
                            var sqlAllLeaderFunlist = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable dt_leaderFunc = ppsDb.ExcDataTable(sqlAllLeaderFunlist);
                            foreach (DataRow dr in dt_leaderFunc.Rows)
                            {
                                DataRow newDr = dt_functions.NewRow();
                                newDr["FunctionID"] = dr["FunctionID"];
                                newDr["Enable"] = dr["Enable"];
                                dt_functions.Rows.Add(newDr);
                            }
                        }
                        else if (type == type_Identity.Normal)
                        {
                            //沒有個別號碼設定，以M10功能為預設值
                            //use tabMemberFunctionList
                            var sqlAllMemberFuncList = "SELECT * FROM tabMemberFunctionList;";
                            DataTable dt_normalFunc = ppsDb.ExcDataTable(sqlAllMemberFuncList);
                            foreach (DataRow dr in dt_normalFunc.Rows)
                            {
                                DataRow newDr = dt_functions.NewRow();
                                newDr["FunctionID"] = dr["FunctionID"];
                                newDr["Enable"] = dr["Enable"];
                                dt_functions.Rows.Add(newDr);
                            }
                        }

                        #endregion
                    }
                }

                //加入U3標準的功能選項, 讓底層相關初始化能夠正常執行, 如 cip 需要做 Permission init...
                IBaseDataRepository baseRepository = new BaseDataRepository();
                // Only functions that have a relatedStandardFunInU3 value and list
                // DEVICE_PPS_TREE_P25 are kept. Their IDs are quoted and comma-joined, so 'A','B',
                // becomes IN ('A','B') once the trailing comma is trimmed.
                List<U4FunctionEntity> functions = baseRepository.GetAllFunctions();

                string whereIsStandardFun = "";
                functions.ForEach((targetFunction) => 
                {
                    if (!string.IsNullOrEmpty(targetFunction.relatedStandardFunInU3) && targetFunction.enableForWhichDevice.Contains(GlobalConst.DEVICE_PPS_TREE_P25) )
                    {
                          whereIsStandardFun += string.Format("'{0}',", targetFunction.relatedStandardFunInU3);
                    }
                });

                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(new char[] { ',' }));
                }
                else
                {
                    // WHERE 1<>1 keeps the query valid while returning no rows when no function
                    // qualifies.
                    whereIsStandardFun = " WHERE 1<>1";
                }

                string standardFun = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                DataTable dt_standardFun = m_engineerDb.ExcDataTable(standardFun);
                // Standard rows come after the member or default rows, so a later Select on a
                // shared FunctionID finds the earlier row first at index 0.
                foreach (DataRow dr in dt_standardFun.Rows)
                {
                    DataRow newDr = dt_functions.NewRow();
                    newDr["FunctionID"] = dr["FunctionID"];
                    newDr["Enable"] = dr["Enable"];
                    dt_functions.Rows.Add(newDr);
                }

                //since G4/G4PRO both can be converted,
                //we will treat accordingly.

                // query device type
                //
                string qDeviceType = "";
                qDeviceType = string.Format("select * from tabMfgProductCode;");
                // The product-code rows and dt_functions go to each helper, and their SQL is
                // appended in the order of the calls below.
                DataTable dt_deviceType = m_engineerDb.ExcDataTable(qDeviceType);
   
                // --- menu convert start ---
                //
                exeSqlStr += convertMenu(dt_deviceType, dt_functions);
                // --- menu convert end ---


                // --- function status
                //
                exeSqlStr += convertFunctionStatus(dt_deviceType, dt_functions);
               
                
                // --- FunctionSetting
                //
                exeSqlStr += convertFunctionSetting(dt_deviceType, dt_functions);

                #region Convert OTA Menu

                exeSqlStr += convertOtaMenu(dt_deviceType, dt_functions);

                #endregion

                #region Convert Special Menu
                exeSqlStr += convertSpecialMenu(dt_deviceType, dt_functions);

                #endregion

                exeSqlStr += convertEnablePassiveWSFunctions(dt_deviceType, dt_functions);

                // This helper takes the PPS file path rather than the in-memory tables.
                exeSqlStr += convertDebugEntryParam(m_ppsDbFile);
                #region [Disable Wifi Function]

                bool bIsWifiEnable = false;
                // A missing FunctionID 141 row, or an Enable of 0, deletes zone 1025; an Enable
                // value that is not numeric makes Convert.ToInt32 throw.
                var drs_wifiFunc = dt_functions.Select(string.Format("FunctionID='{0}'", 141));
                if ((drs_wifiFunc != null) && (drs_wifiFunc.Count() > 0))
                {
                    bIsWifiEnable = Convert.ToInt32(drs_wifiFunc[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    bIsWifiEnable = false;
                }

                if (!bIsWifiEnable)
                {
                    exeSqlStr += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + Environment.NewLine;
                }
                #endregion


                #region [Disable Mote Function]

                bool bIsMoteEnable = false;
                // The same rule applies to FunctionID 161 and zone 1100.
                var drs_MoteFunc = dt_functions.Select(string.Format("FunctionID='{0}'", 161));
                if ((drs_MoteFunc != null) && (drs_MoteFunc.Count() > 0))
                {
                    bIsMoteEnable = Convert.ToInt32(drs_MoteFunc[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    bIsMoteEnable = false;
                }

                if (!bIsMoteEnable)
                {
                    exeSqlStr += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine;
                }
                #endregion

                //群組的客製化功能，客製化manual ack狀態。
                exeSqlStr += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                    0, nRadioId, 0, 0, nVoiceAlertMode, 1, -1) + Environment.NewLine;

                #region

                //Write BLE
                BLEBiz bleBiz = new BLEBiz();
                // The BLE table is rewritten as a whole, a delete followed by a single insert from
                // the current setting, with quotes in BleName doubled.
                BLESetting currentBleSetting = bleBiz.getBLESetting();
                exeSqlStr += string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;
                exeSqlStr += string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});", currentBleSetting.BlePair,
                                currentBleSetting.UserSettingAdvertiseStatus, currentBleSetting.BleFwVer, currentBleSetting.BleName.Replace("'", "''"),
                                currentBleSetting.BleAdvertiseTime) + Environment.NewLine;

                #endregion

                #endregion

                // Wrapping the script in BEGIN and COMMIT makes the statements apply as one
                // transaction.
                exeSqlStr = "BEGIN;" + exeSqlStr + "COMMIT;";
                try
                {
                    u4privateDb.ExeNonQuery(exeSqlStr);
                }
                catch (Exception ex)
                {
                    // A failure while executing the script returns false instead of throwing; the
                    // finally block still runs.
                    u4privateDb.Dispose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Other exceptions, such as parse errors or missing map keys, propagate to the
                // caller.
                throw ex;
            }
            finally
            {
                // Runs on every exit from the try block, including the early false returns, so the
                // private database is disposed in all of those cases.
                u4privateDb.Dispose();
            }

            return true;
        } 
        
        /// <summary>
        /// 排程公共參數轉換
        /// </summary>
        /// <param name="u4publicDbFile"></param>
        /// <returns></returns>
        public override bool convertPublic(string u4publicDbFile)
        {
            // Nothing is written to the public file until every helper below has succeeded and
            // their SQL has been joined.
            SQLiteDataBase u4publicDatabase = new SQLiteDataBase(u4publicDbFile);
            StringBuilder strBuil = new StringBuilder();

            // cline is passed by ref through each helper in call order, so each one sees the value
            // left by the one before it.
            string cline = "";
            strBuil.Append("BEGIN;");

            #region convertContactsAndAddress
            string sqlcontact = "";
            // Any helper returning false ends the conversion at once, and none of the collected
            // SQL is executed.
            if (!convertContactsAndAddress(m_ppsDbFile, out sqlcontact, ref cline))
            {

                return false;
            }
            #endregion

            #region convertZoneAndReceivingMode
            string sqlzone = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, out sqlzone, ref cline))
            {

                return false;
            }
            #endregion

            #region convertSingleCH
            string sqlsingle = "";
            if (!convertSingleCH(m_ppsDbFile, out sqlsingle, ref cline))
            {
                return false;
            }

            // This helper returns its SQL directly and has no failure status, so it cannot stop
            // the chain.
            string sqlsingleChRxSa = convertSingleChannelRxSa(m_ppsDbFile);
            #endregion

            #region convertAdvancedCH
            string sqlAdvanced = "";
            if (!convertAdvancedCH(m_ppsDbFile, out sqlAdvanced, ref cline))
            {
                return false;
            }
            #endregion

            #region convertP25Trunking
            string sqlP25Trunking = "";
            if (!convertP25Trunking(m_ppsDbFile, out sqlP25Trunking, ref cline))
            {
                return false;
            }
            #endregion

            #region convertMultiCHScan
            string sqlMC = "";
            if (!convertMultiCHScan(m_ppsDbFile, out sqlMC, ref cline))
            {
                return false;
            }
            #endregion

            #region convertAllBandScan
            string sqlAllBand = "";
            if (!convertAllBandScan(m_ppsDbFile, out sqlAllBand, ref cline))
            {
                return false;
            }

            #endregion

            #region convertNormalMode
            string sqlNormal = "";
            if (!convertFunction(m_ppsDbFile, out sqlNormal, ref cline))
            {
                return false;
            }
            #endregion

            #region convert G4 Function
            string sqlG4Function = "";
            if (!convertG4Function(m_ppsDbFile, out sqlG4Function, ref cline))
            {
                return false;
            }
            #endregion

            #region convertDetailScreenItem
            string sqlDetailScreenItem = "";
            if (!convertDetailScreenItem(m_ppsDbFile, out sqlDetailScreenItem, ref cline))
            {
                return false;
            }
            #endregion

            #region convertDispatchCenterManualAck
            string sqlDispatchCenterManualAck = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, out sqlDispatchCenterManualAck, ref cline))
            {
                return false;
            }
            #endregion
            // The append order sets the execution order inside the transaction, beginning with
            // contacts and addresses.
            strBuil.Append(sqlcontact);
            strBuil.Append(sqlzone);
            strBuil.Append(sqlsingle);
            strBuil.Append(sqlsingleChRxSa);
            strBuil.Append(sqlAdvanced);
            strBuil.Append(sqlP25Trunking);
            strBuil.Append(sqlMC);
            strBuil.Append(sqlAllBand);
            strBuil.Append(sqlNormal);
            strBuil.Append(sqlG4Function);
            strBuil.Append(sqlDetailScreenItem);
            strBuil.Append(sqlDispatchCenterManualAck);
            strBuil.Append("COMMIT;");
            
            try
            {
                // The whole script runs in one call; any exception disposes the database and
                // returns false.
                u4publicDatabase.ExeNonQuery(strBuil.ToString());
            }
            catch (Exception ex)
            {
                u4publicDatabase.Dispose();
                return false;
            }


            u4publicDatabase.Dispose();
            return true;
        }
    }
}
