/*
 * Converts one member's settings from the SQLite database at m_ppsDbFile, plus the engineer
 * database m_engineerDb, into SQL scripts run against two target SQLite files. convertPrivate
 * reads the source tables and the current private file, works out which receive groups, channel
 * contacts, function rows, zones and BLE settings apply to the member, and queues all changes as
 * text in one script. convertPublic calls the base class converters in a fixed order, and each
 * adds its own section of SQL. Both methods wrap their script in BEGIN/COMMIT and run it with one
 * ExeNonQuery call at the end, so every read happens before any write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValnoLia.U3.SQLite;
using System.Data;
using PelsaVan.Business;
using PelsaVan.DataRepository;

namespace PelsaVan.Programming.version
{
    /// <summary>
    /// Overrides the two conversion entry points of PPSU4ParamConverterBase and relies on its
    /// fields m_ppsDbFile, m_memberMap, m_channelMap and m_engineerDb and its convert* helpers.
    /// </summary>
    public class PPSU4ParamConverter_01P15 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// convert private.
        /// </summary>
        /// <param name="u4privateDbFile">file name with path.</param>
        /// <param name="memberId"></param>
        /// <returns></returns>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            SQLiteDataBase ppsDB = new SQLiteDataBase(m_ppsDbFile);
            if (ppsDB == null)
            {
                return false;
            }

            SQLiteDataBase u4privateDB = new SQLiteDataBase(u4privateDbFile);
            if (u4privateDB == null)
            {
                return false;
            }

            try
            {
                // The int mapped to memberId is the member's own contact ID, used as PrivateId,
                // RadioID and the tabMyContact ID below.
                if (!m_memberMap.ContainsKey(memberId))
                    return false;

                int selfContactID = m_memberMap[memberId];
                // Doubling single quotes keeps the ID usable inside quoted SQL literals and
                // DataTable.Select filters.
                string escapedMemberId = memberId.Replace("'", "''");

                // Statements pile up here and run only at the end, so every query below sees the
                // private file as it was before conversion.
                string cmd = "";

                cmd += string.Format("insert into tabMyContact(ID) values('{0}');", selfContactID) + Environment.NewLine;

                //tabRadioBaseSetting
                string query = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", escapedMemberId);
                DataTable ppsTb = ppsDB.ExcDataTable(query);
                //AlertMode
                int alertMode = 0;//on
                if (ppsTb != null && ppsTb.Rows.Count > 0)
                {
                    // The stored AlertMode is shifted down by one, so a stored 2 becomes 1.
                    // Without a member row, alertMode stays 0 and RadioNo is not updated.
                    alertMode = Convert.ToInt32(ppsTb.Rows[0]["AlertMode"]) - 1;
                    // A null or empty UserDeviceID becomes an empty string, so RadioNo is set to
                    // ''.
                    string UserDeviceID = string.IsNullOrEmpty(ppsTb.Rows[0]["UserDeviceID"].ToString()) ? "" : ppsTb.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");

                    cmd += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", UserDeviceID) + Environment.NewLine;
                }

                //tabRadioGroup
                query = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", selfContactID);
                DataTable u4Tb = u4privateDB.ExcDataTable(query);               
                // Keys are the GroupIds tied to the member's own contact. Only the keys are tested
                // below.
                Dictionary<int, int> rgMap = new Dictionary<int, int>();
                foreach (DataRow dr in u4Tb.Rows)
                {                    
                    // A repeated GroupId makes Add throw. The outer catch rethrows that exception.
                    rgMap.Add(int.Parse(dr["GroupId"].ToString()), selfContactID);
                }

                //tabRecvGroupList
                query = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                // Builds the address of each IDType 2 contact for each signaling type.
                DataTable contactAddrTb = u4privateDB.ExcDataTable(query);
                Dictionary<string, string> contactaddrMap = new Dictionary<string, string>();
                foreach (DataRow dr in contactAddrTb.Rows)
                {
                    // Key joins contact and signaling type, e.g. ContactID 12 with SignalingType 3
                    // gives "12_3", which matches the GroupId_SigType keys built below. A repeated
                    // pair makes Add throw.
                    string kk = dr["ContactID"].ToString() + "_" + dr["SignalingType"].ToString();
                    contactaddrMap.Add(kk, dr["Address"].ToString());
                }

                // Rows whose GroupId is 65535 are left untouched.
                query = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                u4Tb = u4privateDB.ExcDataTable(query);
                foreach (DataRow dr in u4Tb.Rows)
                {
                    string sigtype = dr["SigType"].ToString();
                    int signalingType = Convert.ToInt32(sigtype);
                    string groupID = dr["GroupId"].ToString();
                    // Each row falls into one of three cases. The group is the member's and has an
                    // address, so the address is appended. The group is the member's with no
                    // address, so the row is dropped unless SigType is 0. The group is not the
                    // member's, so the row is dropped.
                    if (rgMap.ContainsKey(int.Parse(groupID)))
                    {
                        string key = groupID + "_" + sigtype;
                        if (contactaddrMap.ContainsKey(key))
                        {
                            // SQLite's || concatenates, so a GroupAddr of 'A' with address 'B'
                            // becomes 'AB'.
                            cmd += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';", contactaddrMap[key].Replace("'", "''"), dr["ZoneKnobID"], signalingType, dr["GroupId"]) + Environment.NewLine;
                        }
                        else//no record in tabContactAddr
                        {
                            //GMR & PTT ID
                            if (int.Parse(sigtype) != 0)
                            {
                                // Rows with SigType 0 skip this branch and stay as they are. The
                                // matching tabContactOfChan row has channel = ZoneKnobID and
                                // contact = GroupId.
                                cmd += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", dr["ZoneKnobID"], sigtype, dr["GroupId"]) + Environment.NewLine;
                                cmd += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", dr["ZoneKnobID"], dr["GroupId"], sigtype) + Environment.NewLine;
                            }
                        }
                    }
                    else//private
                    {
                        // Groups not tied to the member's contact are removed whatever their
                        // SigType, along with their tabContactOfChan link.
                        cmd += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", dr["ZoneKnobID"], sigtype, dr["GroupId"]) + Environment.NewLine;
                        cmd += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", dr["ZoneKnobID"], dr["GroupId"], sigtype) + Environment.NewLine;
                    }
                }

                //tabContactOfChan
                #region 

             

                     query = string.Format("select * from tabAdvancedConvCHKnob;");
                    // Each table is loaded whole once and filtered in memory with Select inside
                    // the channel loop.
                    DataTable AdvancedChannelListTable = ppsDB.ExcDataTable(query);
                    query = string.Format("select * from tabAdvancedChannelGroup;");
                    DataTable AdvancedChannelGroupTable = ppsDB.ExcDataTable(query);
                    query = string.Format("select * from tabGroupMembers_New;");
                    DataTable GroupMembersTable = ppsDB.ExcDataTable(query);
                    query = string.Format("select * from tabProtocolSetting;");
                    DataTable ProtocolSettingTable = ppsDB.ExcDataTable(query);
                    // For every advanced channel, this adds one tabContactOfChan row for each
                    // contact that shares a group with this member on that channel.
                    foreach (DataRow dr in AdvancedChannelListTable.Rows)
                    {
                        string channelID = dr["ChannelID"].ToString();

                        int u4ChannelID = 0;
                        if (m_channelMap.ContainsKey(channelID))
                        {
                            u4ChannelID = m_channelMap[channelID];
                        }
                        else
                        {
                            // One unmapped channel aborts the whole conversion with false. Nothing
                            // has been written yet, and finally disposes the private database.
                            return false;
                        }

                        // An empty group member table yields an empty array, so the foreach below
                        // adds no groups for this channel.
                        DataRow[] tempRows = GroupMembersTable.Rows.Count > 0 ? GroupMembersTable.Select(string.Format("MemberID='{0}'", escapedMemberId)) : new DataRow[0];
                        List<DataRow> groupSet = new List<DataRow>();
                        foreach (DataRow tempDr in tempRows)
                        {
                            // For each of the member's groups, only the first channel-group row
                            // for this channel is kept.
                            DataRow[] rows = AdvancedChannelGroupTable.Rows.Count > 0 ? AdvancedChannelGroupTable.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelID, tempDr["GroupID"].ToString())) : null;
                            if (rows != null && rows.Length > 0)
                            {
                                groupSet.Add(rows[0]);
                            }
                        }

                        // Collects each distinct member of the member's groups on this channel,
                        // including the member itself. For example, if the member is in groups 1
                        // and 2 and only group 1 is on the channel with members A and B, memberSet
                        // is {A, B}.
                        List<string> memberSet = new List<string>();
                        foreach (var item in groupSet)
                        {
                            DataRow[] rows = GroupMembersTable.Rows.Count > 0 ? GroupMembersTable.Select(string.Format("GroupID ='{0}'", item["GroupID"].ToString())) : null;
                            // rows is not null here because groupSet can be non-empty only when
                            // GroupMembersTable has rows.
                            foreach (DataRow tempDr in rows)
                            {
                                string contactID = tempDr["MemberID"].ToString();
                                if (!memberSet.Contains(contactID))
                                {
                                    memberSet.Add(contactID);
                                }
                            }
                        }

                        foreach (var item in memberSet)
                        {
                            string contactID = item;
                            // groupSet1 keeps, without repeats, the channel groups from groupSet
                            // that this contact also belongs to. Their protocol settings decide
                            // SigType.
                            List<DataRow> groupSet1 = new List<DataRow>();
                            DataRow[] memRows = GroupMembersTable.Rows.Count > 0 ? GroupMembersTable.Select(string.Format("MemberID='{0}'", contactID.Replace("'", "''"))) : null;
                            // memRows is not null because the contact was itself found in
                            // GroupMembersTable.
                            foreach (DataRow memItem in memRows)
                            {
                                string groupID = memItem["GroupID"].ToString();
                                DataRow chanGroupDr = groupSet.Find(g => g["GroupID"].ToString() == groupID);
                                if (chanGroupDr != null && !groupSet1.Contains(chanGroupDr))
                                {
                                    groupSet1.Add(chanGroupDr);
                                }
                            }
                            // None for any contact aborts the conversion with false before
                            // anything is written.
                            ProtocolType sigType = GetHighestProtocolType(groupSet1, ProtocolSettingTable);
                            if (sigType == ProtocolType.None)
                            {
                                return false;
                            }
                            // A contact with no entry in m_memberMap makes the indexer throw. The
                            // outer catch rethrows it.
                            string tempStr = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", u4ChannelID, m_memberMap[contactID], (int)sigType);                         
                            // Repeats are found by searching the script text. If two advanced
                            // channels map to the same u4ChannelID, the same contact and type are
                            // inserted once.
                            if (!cmd.Contains(tempStr))
                            {
                                cmd += tempStr + Environment.NewLine;
                            }
                        }

                    }

                #endregion


                #region tabCustomizedFunctionList

                //CustomizedFunctionList
                bool isCustomizedFunDefined = false;
                // Columns added by name alone are string-typed, so Enable is held as text and
                // parsed with Convert.ToInt32 later.
                DataTable customizedFunctionList = new DataTable();
                customizedFunctionList.Columns.Add("FunctionID");
                customizedFunctionList.Columns.Add("Enable");

                query = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", escapedMemberId);
                DataTable customizedMemberTable = ppsDB.ExcDataTable(query);


                // if in member customized function defined.
                #region in member customized function defined.
                isCustomizedFunDefined = customizedMemberTable != null && customizedMemberTable.Rows.Count > 0;
                if (isCustomizedFunDefined)
                {
                    string sql = String.Format(@"SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", escapedMemberId);
                    DataTable table = ppsDB.ExcDataTable(sql);
                    foreach (DataRow dr in table.Rows)
                    {
                        DataRow rows = customizedFunctionList.NewRow();
                        rows["FunctionID"] = dr["FunctionID"];
                        rows["Enable"] = dr["Enable"];
                        customizedFunctionList.Rows.Add(rows);
                    }
                }
                #endregion

                #region  if not , req excel's function.

                else
                {
                    // Only Leader and Normal members get rows here. Other types, or a missing
                    // member row, leave the list empty at this stage.
                    query = string.Format("select* from tabMember_New where MemberID ='{0}';", escapedMemberId);
                    DataTable membertable = ppsDB.ExcDataTable(query);
                    if (membertable != null && membertable.Rows.Count > 0)
                    {
                        type_Identity memberType = (type_Identity)Convert.ToInt32(membertable.Rows[0]["MemberType"]);
                        if (memberType == type_Identity.Leader)
                        {
                            // SELECT FROM LeaderFunctionList...
                            string sql = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable table = ppsDB.ExcDataTable(sql);
                            foreach (DataRow dr in table.Rows)
                            {
                                DataRow rows = customizedFunctionList.NewRow();
                                rows["FunctionID"] = dr["FunctionID"];
                                rows["Enable"] = dr["Enable"];
                                customizedFunctionList.Rows.Add(rows);
                            }
                        }
                        else if (memberType == type_Identity.Normal)
                        {
                            // SELECT FROM MemberFunctionList...
                            string sql = "SELECT * FROM tabMemberFunctionList;";
                            DataTable table = ppsDB.ExcDataTable(sql);
                            foreach (DataRow dr in table.Rows)
                            {
                                DataRow rows = customizedFunctionList.NewRow();
                                rows["FunctionID"] = dr["FunctionID"];
                                rows["Enable"] = dr["Enable"];
                                customizedFunctionList.Rows.Add(rows);
                            }
                        }
                    }
                }

                #endregion
                #endregion             

                #region tabAbility
                // Adds rows from m_engineerDb's tabFunctionList for every function whose u3Visible
                // differs from the value derived from its type_Visible.
                IBaseDataRepository baseDataRest = new BaseDataRepository();
                List<U4FunctionEntity> fEntityList = baseDataRest.GetAllFunctions();
                string whereIsStandardFun = "";
                fEntityList.ForEach(delegate(U4FunctionEntity fEntity)               
                {
                    int funcValue = 0;
                    // Maps states to values: OffLock 0, On 21, OffNoLock 22, PCProgram 4, and 23
                    // for any other state.
                    switch (fEntity.type_Visible)
                    {
                        case type_FuncState.OffLock:
                            funcValue = 0;
                            break;
                        case type_FuncState.On:
                            funcValue = 21;
                            break;
                        case type_FuncState.OffNoLock:
                            funcValue = 22;
                            break;
                        case type_FuncState.PCProgram:
                            funcValue = 4;
                            break;
                        default:
                            funcValue = 23;
                            break;
                    }

                    if (fEntity.u3Visible != funcValue)
                    {
                        // if not standard ,then is in special.
                        whereIsStandardFun += fEntity.u3ID + ",";
                    }
                });

                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    // For example, IDs 7 and 9 give " WHERE 1=1 AND FunctionID IN (7,9) ".
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(','));
                }
                else
                {
                    // 1<>1 is never true, so the query returns no rows and nothing is appended.
                    whereIsStandardFun = " WHERE 1<>1";
                }

                string cmdFunctionList = string.Format(@"SELECT * FROM tabFunctionList {0};",whereIsStandardFun);

                DataTable FunctionListStandard = m_engineerDb.ExcDataTable(cmdFunctionList);

                foreach (DataRow dr in FunctionListStandard.Rows)
                {
                    DataRow rows = customizedFunctionList.NewRow();
                    rows["FunctionID"] = dr["FunctionID"];
                    rows["Enable"] = dr["Enable"];
                    // These rows follow the member or type rows, so one FunctionID can appear
                    // twice in the list.
                    customizedFunctionList.Rows.Add(rows);
                }


                string cmdAbility;
                cmdAbility = "";
                cmdAbility = string.Format(@"select * from tabMfgProductCode;");
                DataTable ProductCodeTable2 = m_engineerDb.ExcDataTable(cmdAbility);
                //FunctionList

                cmd += convertMenu(ProductCodeTable2, customizedFunctionList);
                cmd += convertFunctionStatus(ProductCodeTable2, customizedFunctionList);
                cmd += convertFunctionSetting(ProductCodeTable2, customizedFunctionList);
                cmd += convertOtaMenu(ProductCodeTable2, customizedFunctionList);
                cmd += convertSpecialMenu(ProductCodeTable2, customizedFunctionList);
                cmd += convertEnablePassiveWSFunctions(ProductCodeTable2, customizedFunctionList);

                // This helper works from the source database path instead of the function list.
                cmd += convertDebugEntryParam(m_ppsDbFile);

                #endregion

                #region "-- Emergency Responding Flow --"                
                bool futureEnable = false;

                // Function 141 is enabled when its first matching Enable parses above zero, e.g.
                // "1". A "0" or a missing row queues the deletion of zone 1025.
                DataRow[] rr = customizedFunctionList.Select(String.Format("FunctionID='{0}'", 141));
                if (rr != null && rr.Count() > 0)
                {
                    futureEnable = Convert.ToInt32(rr[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    futureEnable = false;
                }

                if (!futureEnable)
                    cmd += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + Environment.NewLine;

                #endregion

                #region "-- SOS ch刪除資料 --"                
                bool sosEnable = false;

                // The same rule applies here: unless function 161 has an Enable above zero, zone
                // 1100 is deleted.
                DataRow[] sosRows = customizedFunctionList.Select(String.Format("FunctionID='{0}'", 161));
                if (sosRows != null && sosRows.Count() > 0)
                {
                    sosEnable = Convert.ToInt32(sosRows[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    sosEnable = false;
                }

                if (!sosEnable)
                    cmd += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine;

                #endregion


                #region "-- Add single ch setting --"

                // Adds one row for the member's own contact with ChId 0, Priority 0, Duty 0, the
                // alertMode worked out above, VoiceStorage 1 and SigType -1.
                cmd += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", 0, selfContactID, 0, 0, alertMode, 1, -1) + Environment.NewLine;
                #endregion


                #region
                BLEBiz blebiz = new BLEBiz();

                BLESetting bleSetting = blebiz.getBLESetting();
                // Clearing the table first means that, once the script succeeds,
                // tabBleParamSetting holds just the one row inserted next.
                cmd += string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;
                // Only BleName is a quoted string, so only it has its quotes doubled.
                cmd += string.Format("Insert into tabBleParamSetting" +
                                      " values ({0},{1},'{2}','{3}',{4});"
                                      , bleSetting.BlePair, bleSetting.UserSettingAdvertiseStatus, bleSetting.BleFwVer, bleSetting.BleName.Replace("'", "''"), bleSetting.BleAdvertiseTime) + Environment.NewLine;
                
                #endregion

                // The queued statements run as one transaction in a single call.
                cmd = "BEGIN;" + cmd + "COMMIT;";
                try
                {
                    u4privateDB.ExeNonQuery(cmd);
                }
                catch (Exception)
                {
                    // A failed script returns false. The finally block below also disposes the
                    // private database.
                    u4privateDB.Dispose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Other exceptions propagate after finally has disposed the private database.
                throw ex;
            }
            finally
            {
                u4privateDB.Dispose();
            }

            return true;
        }

        /// <summary>
        /// convert pulic.
        /// </summary>
        /// <param name="u4publicDbFile">file name with path.</param>
        /// <returns></returns>
        public override bool convertPublic(string u4publicDbFile)
        {
            SQLiteDataBase u4publicDB = new SQLiteDataBase(u4publicDbFile);
            string cmd = "";
            // The script is BEGIN, then the sections in the order appended below, then COMMIT.
            StringBuilder cmdSb = new StringBuilder();
            cmdSb.Append("BEGIN;");
            string cmdContactsAndAddress="";
            if (!convertContactsAndAddress(m_ppsDbFile, ref cmdContactsAndAddress, ref cmd))
            {
                // Any converter returning false stops here before anything is run against the
                // public file.
                return false;
            }

            string cmdZoneAndReceivingMode = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref cmdZoneAndReceivingMode, ref cmd))
            {
                return false;
            }

            string cmdSingleCH = "";
            if (!convertSingleCH(m_ppsDbFile, ref cmdSingleCH, ref cmd))
            {
                return false;
            }

            #region Single CH RX Spontaneous Authentication
            // This section is returned directly and has no way to report failure.
            string cmdrxsp = convertSingleChannelRxSa(m_ppsDbFile);
            #endregion

            string cmdAdvancedCH = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref cmdAdvancedCH, ref cmd))
            {
                return false;
            }

            string cmdP25Trunking = "";
            if (!convertP25Trunking(m_ppsDbFile, ref cmdP25Trunking, ref cmd))
            {
                return false;
            }

            string cmdMultiCHScan = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref cmdMultiCHScan, ref cmd))
            {
                return false;
            }

            string cmdAllBandScan = "";
            if (!convertAllBandScan(m_ppsDbFile, ref cmdAllBandScan, ref cmd))
            {
                return false;
            }

            string cmdTx = "";
            string cmdFunction = "";
            if (!convertFunction(m_ppsDbFile, ref cmdFunction, ref cmd))
            {
                return false;
            }

            string cmdG4Function = "";
            if (!convertG4Function(m_ppsDbFile,ref cmdG4Function,ref cmd))
            {
                return false;
            }
            
            string cmdDetailscreen = "";
            if (!convertDetailScreenItem(m_ppsDbFile,ref cmdDetailscreen,ref cmd))
            {
                return false;
            }

            string cmdDispatchCenterManualAck = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile,ref cmdDispatchCenterManualAck,ref cmd))
            {
                return false;
            }
            
            // Sections are appended in the same order as the converters ran, which is the order
            // their statements execute.
            cmdSb.Append(cmdContactsAndAddress);
            cmdSb.Append(cmdZoneAndReceivingMode);
            cmdSb.Append(cmdSingleCH);
            cmdSb.Append(cmdrxsp);//Single CH RX Spontaneous Authentication
            cmdSb.Append(cmdAdvancedCH);
            cmdSb.Append(cmdP25Trunking);
            cmdSb.Append(cmdMultiCHScan);
            cmdSb.Append(cmdAllBandScan);
            cmdSb.Append(cmdTx);
            cmdSb.Append(cmdFunction);
            cmdSb.Append(cmdG4Function);
            cmdSb.Append(cmdDetailscreen);
            cmdSb.Append(cmdDispatchCenterManualAck);             
            cmdSb.Append("COMMIT;");

            try
            {
                // The whole script runs in one call. An exception returns false, and success
                // returns true.
                u4publicDB.ExeNonQuery(cmdSb.ToString());
            }
            catch (Exception)
            {
                u4publicDB.Dispose();
                return false;
            }
            u4publicDB.Dispose();
            return true;
        }
    }
}
