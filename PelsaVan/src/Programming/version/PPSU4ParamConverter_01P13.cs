/*
 * Converts one source SQLite database, opened from m_ppsDbFile, into two target databases: a
 * per-member private database and a shared public database. convertPrivate reads member, group,
 * channel, function and BLE data. It turns them into one script of inserts, updates and deletes
 * against the private database, then runs that script once between BEGIN and COMMIT. convertPublic
 * calls a chain of converter helpers that each return SQL text through a ref string and share the
 * sPrid value. It joins their output into one transaction for the public database. Both methods
 * rely on m_memberMap and m_channelMap to turn source IDs into new IDs.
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
    public partial class PPSU4ParamConverter_01P13 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Builds the private-database script for one member, runs it once, and returns true only
        /// if that run succeeds. Mapping misses and a None protocol return false before anything is
        /// written. Exceptions from building the script pass to the caller.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            // The source database is only read. The private database is read for its existing
            // groups, contacts and receive lists, and it is also the target that gets written.
            SQLiteDataBase m_ppsDb = new SQLiteDataBase(m_ppsDbFile);
            if (m_ppsDb == null) return false;
            SQLiteDataBase m_privateDb = new SQLiteDataBase(u4privateDbFile);
            if (m_privateDb == null) return false;
            try
            {

                #region tabMyContact
                // A member with no mapped ID returns false here, before any SQL is built.
                if (!m_memberMap.ContainsKey(memberId)) return false;
                // myContactId is the new ID. It goes into tabMyContact, and it is the PrivateId
                // used below to find this member's own groups.
                int myContactId = m_memberMap[memberId];
                // Doubling single quotes keeps the ID inside a SQL string literal, for example a'b
                // becomes a''b. Every later query that filters on the member uses this value.
                var safeMemberId = memberId.Replace("'", "''");

                // strExc collects every statement, each ending with a newline, and is executed
                // only once at the end.
                string strExc = "";
                strExc += string.Format("insert into tabMyContact(ID) values('{0}');", myContactId) + Environment.NewLine;
                #endregion

                #region tabRadioBaseSetting
                var query = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", safeMemberId);
                var rows = m_ppsDb.ExcDataTable(query);
                int alertType = 0;
                if (rows != null && rows.Rows.Count > 0)
                {
                    // AlertMode is stored one higher than the value written later to
                    // tabRecvBehaviorByContactID, so AlertMode 2 gives alertType 1. When no member
                    // row exists, alertType stays 0.
                    alertType = Convert.ToInt32(rows.Rows[0]["AlertMode"]) - 1;
                    var serialNo = string.IsNullOrEmpty(rows.Rows[0]["UserDeviceID"].ToString()) ? "" : rows.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");

                    // The update has no WHERE clause, so RadioNo is set on every
                    // tabRadioBaseSetting row. An empty device ID is written as an empty string.
                    strExc += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", serialNo) + Environment.NewLine;
                }
                #endregion

                #region tabRecvGroupList
                // The dictionary only serves as a set of this contact's GroupIds. A repeated
                // GroupId makes Add throw, and that exception is rethrown to the caller.
                query = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", myContactId);
                var myGrouRows = m_privateDb.ExcDataTable(query);
                var myGroupIdList = new Dictionary<int, int>();
                foreach (DataRow row in myGrouRows.Rows)
                {
                    myGroupIdList.Add(int.Parse(row["GroupId"].ToString()), myContactId);
                }

                // Maps ContactID_SignalingType to Address. Contact 12 with signaling type 3 gives
                // the key "12_3", which matches a receive row with GroupId 12 and SigType 3. A
                // duplicate key makes Add throw.
                query = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                var ContactRows = m_privateDb.ExcDataTable(query);
                var contactGroupIdMap = new Dictionary<string, string>();
                foreach (DataRow row in ContactRows.Rows)
                {
                    var key = row["ContactID"].ToString() + "_" + row["SignalingType"].ToString();
                    contactGroupIdMap.Add(key, row["Address"].ToString());
                }

                // Rows with GroupId 65535 are excluded from the query and stay untouched.
                query = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                var myRecvGroupLists = m_privateDb.ExcDataTable(query);
                foreach (DataRow recvRow in myRecvGroupLists.Rows)
                {
                    var sigTypeStr = recvRow["SigType"].ToString();
                    var sigType = Convert.ToInt32(sigTypeStr);
                    var groupId = recvRow["GroupId"].ToString();
                    // Each receive row ends one of three ways. If it is the member's group and has
                    // an address, the address is appended. If it is the member's group, has no
                    // address and a nonzero SigType, it is deleted. If it is another group, it is
                    // deleted.
                    if (myGroupIdList.ContainsKey(int.Parse(groupId))) //my Group => need setting
                    {
                        var contactID = groupId + "_" + sigTypeStr;
                        if (contactGroupIdMap.ContainsKey(contactID))
                        {
                            // SQLite's || appends the contact address to the existing GroupAddr
                            // instead of replacing it. The row is matched on all three key
                            // columns.
                            strExc += string.Format(@"update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';",
                                    contactGroupIdMap[contactID].Replace("'", "''"), recvRow["ZoneKnobID"], sigType, recvRow["GroupId"]) + Environment.NewLine;
                        }
                        else
                        {
                            if (int.Parse(sigTypeStr) != 0)  //non ALL contact Addr
                            {
                                //非特殊群組, 沒有數據: 代表使用者不想設定 可以刪掉了
                                strExc += string.Format(@"delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", recvRow["ZoneKnobID"],
                                    sigTypeStr, recvRow["GroupId"]) + Environment.NewLine;

                                // The receive row's ZoneKnobID and GroupId are used as the
                                // ChannelID and ContactID of tabContactOfChan, so both tables lose
                                // the same entry.
                                strExc += string.Format(@"delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                                        recvRow["ZoneKnobID"], recvRow["GroupId"], sigTypeStr) + Environment.NewLine;
                            }
                        }
                    }
                    else //not my Group => delete
                    {
                        strExc += string.Format(@"delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", recvRow["ZoneKnobID"],
                            sigTypeStr, recvRow["GroupId"]) + Environment.NewLine;

                        strExc += string.Format(@"delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                                        recvRow["ZoneKnobID"], recvRow["GroupId"], sigTypeStr) + Environment.NewLine;
                    }
                }
                #endregion

                #region tabContactOfChan
                // Four source tables are loaded once and then filtered in memory with
                // DataTable.Select for each channel.
                query = string.Format("select * from tabAdvancedConvCHKnob;");
                var advanceChanRows = m_ppsDb.ExcDataTable(query);
                query = string.Format("select * from tabAdvancedChannelGroup;");
                var advanceChanGroup = m_ppsDb.ExcDataTable(query);
                query = string.Format("select * from tabGroupMembers_New;");
                var groupMember = m_ppsDb.ExcDataTable(query);
                query = string.Format("select * from tabProtocolSetting;");
                var protocolSetting = m_ppsDb.ExcDataTable(query);
                // For each advanced channel, this finds the groups that the member shares with
                // that channel. Every member of those groups becomes a contact on the channel.
                foreach (DataRow advanceChanRow in advanceChanRows.Rows)
                {
                    var channelId = advanceChanRow["ChannelID"].ToString();
                    var newChannelID = 0;
                    // A channel missing from m_channelMap returns false for the whole conversion.
                    // Nothing has been executed yet.
                    if (m_channelMap.ContainsKey(channelId))
                    {
                        newChannelID = m_channelMap[channelId];
                    }
                    else
                    {
                        return false;
                    }

                    // These are the member's group memberships. An empty tabGroupMembers_New gives
                    // null, which the loop below treats as no rows.
                    var newmModules = groupMember.Rows.Count > 0 ? groupMember.Select(string.Format("MemberID='{0}'", safeMemberId)) : null;
                    var privateList = new List<DataRow>();
                    foreach (DataRow row in newmModules ?? new DataRow[0])
                    {
                        var memberRow = row;
                        // Only groups assigned to this channel are kept, and only the first
                        // matching channel-group row is added for each group.
                        var group = advanceChanGroup.Rows.Count > 0 ? advanceChanGroup.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelId, memberRow["GroupID"].ToString())) : null;

                        if (group != null && group.Length > 0)
                        {
                            privateList.Add(group[0]);
                        }
                    }
                    // Gathers every member of the kept groups, with the current member included,
                    // and removes duplicate IDs. Members in two kept groups are listed once.
                    var privteList = new List<string>();
                    foreach (var item in privateList)
                    {
                        var memberInGroupRow = groupMember.Rows.Count > 0 ? groupMember.Select(string.Format("GroupID ='{0}'", item["GroupID"].ToString())) : null;
                        foreach (DataRow dr in memberInGroupRow)
                        {
                            var memberRow = dr;
                            var mixedID = memberRow["MemberID"].ToString();
                            if (!privteList.Contains(mixedID))
                            {
                                privteList.Add(mixedID);
                            }
                        }
                    }
                    foreach (var item in privteList)
                    {
                        var mixedID = item as string;
                        var mtMemberList = new List<DataRow>();

                        // For each gathered member, this collects the kept channel-group rows of
                        // groups that member belongs to. If a member is in groups 5 and 8 and the
                        // channel has both, both rows are passed on.
                        var mtModules = groupMember.Rows.Count > 0 ? groupMember.Select(string.Format("MemberID='{0}'", mixedID.Replace("'", "''"))) : null;
                        foreach (DataRow row in mtModules)
                        {
                            var groupID = row["GroupID"].ToString();
                            var mtRow = privateList.Find(r => r["GroupID"].ToString() == groupID);

                            if (mtRow != null && !mtMemberList.Contains(mtRow))
                            {
                                mtMemberList.Add(mtRow);
                            }
                        }

                        // The protocol type is picked across all of that member's shared groups on
                        // this channel. A None result returns false for the whole conversion.
                        ProtocolType highestProType = GetHighestProtocolType(mtMemberList, protocolSetting);
                        if (highestProType == ProtocolType.None) return false;

                        // m_memberMap[mixedID] throws for an unmapped member, and that exception
                        // is rethrown to the caller.
                        var newMember = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", newChannelID,
                                    m_memberMap[mixedID], (int)highestProType);
                        // The check is a substring search over the whole script. It only skips an
                        // insert whose channel, contact and signaling type are all identical.
                        if (!strExc.Contains(newMember)) strExc += newMember + Environment.NewLine;
                    }


                }
                #endregion

                #region tabFunctionList
                var hasCustomized = false;

                // Columns added by name are string typed. Later Select filters such as
                // FunctionID='141' therefore compare text.
                DataTable customizedFunctionDgt = new DataTable();
                customizedFunctionDgt.Columns.Add("FunctionID");
                customizedFunctionDgt.Columns.Add("Enable");

                query = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", safeMemberId);
                var customizedMemberRows = m_ppsDb.ExcDataTable(query);
                // If the member has any customized-function row, the customized list replaces the
                // role-based lists below.
                hasCustomized = customizedMemberRows != null && customizedMemberRows.Rows.Count > 0;

                if (hasCustomized)
                {
                    string customizedFunctionSql = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", safeMemberId);
                    DataTable customizedFunctionsDgt = m_ppsDb.ExcDataTable(customizedFunctionSql);
                    foreach (DataRow functionRow in customizedFunctionsDgt.Rows)
                    {
                        DataRow row = customizedFunctionDgt.NewRow();
                        row["FunctionID"] = functionRow["FunctionID"];
                        row["Enable"] = functionRow["Enable"];
                        customizedFunctionDgt.Rows.Add(row);
                    }
                }
                else
                {
                    // Only Leader and Normal member types get role lists. For any other type, or
                    // when no member row exists, only the standard functions below are added.
                    query = string.Format("select* from tabMember_New where MemberID ='{0}';", safeMemberId);
                    var memberIDRows = m_ppsDb.ExcDataTable(query);
                    if (memberIDRows != null && memberIDRows.Rows.Count > 0)
                    {
                        type_Identity memberType = (type_Identity)Convert.ToInt32(memberIDRows.Rows[0]["MemberType"]);
                        if (memberType == type_Identity.Leader)
                        {
                            string leaderFunctionSql = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable functionsDgt = m_ppsDb.ExcDataTable(leaderFunctionSql);
                            foreach (DataRow functionRow in functionsDgt.Rows)
                            {
                                DataRow row = customizedFunctionDgt.NewRow();
                                row["FunctionID"] = functionRow["FunctionID"];
                                row["Enable"] = functionRow["Enable"];
                                customizedFunctionDgt.Rows.Add(row);
                            }
                        }
                        else if (memberType == type_Identity.Normal)
                        {
                            string memberFunctionSql = "SELECT * FROM tabMemberFunctionList;";
                            DataTable functionsDgt = m_ppsDb.ExcDataTable(memberFunctionSql);
                            foreach (DataRow functionRow in functionsDgt.Rows)
                            {
                                DataRow row = customizedFunctionDgt.NewRow();
                                row["FunctionID"] = functionRow["FunctionID"];
                                row["Enable"] = functionRow["Enable"];
                                customizedFunctionDgt.Rows.Add(row);
                            }
                        }
                    }
                }

                IBaseDataRepository baseDr = new BaseDataRepository();

                // Standard functions are always appended after the customized or role rows. A
                // FunctionID can therefore appear twice, and later lookups take the first match.
                List<U4FunctionEntity> allFunctions = baseDr.GetAllFunctions();

                // whereIsStandardFun is an instance field that AllFunctionsForEach fills during
                // ForEach, so it must be cleared first. Otherwise text from an earlier call would
                // remain.
                whereIsStandardFun = "";
                allFunctions.ForEach(new Action<U4FunctionEntity>(AllFunctionsForEach));
                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    // The trailing comma is trimmed, so if the callback leaves 3,7, the clause
                    // becomes WHERE 1=1 AND FunctionID IN (3,7).
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(new char[] { ',' }));
                }
                else
                {
                    // With no IDs collected, this clause matches no rows, so no standard functions
                    // are added.
                    whereIsStandardFun = " WHERE 1<>1";
                }
                string allFunctionsSql = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                // The standard function rows come from m_engineerDb, not from the source database.
                DataTable allFunctionsDgt = m_engineerDb.ExcDataTable(allFunctionsSql);
                foreach (DataRow functionRow in allFunctionsDgt.Rows)
                {
                    DataRow row = customizedFunctionDgt.NewRow();
                    row["FunctionID"] = functionRow["FunctionID"];
                    row["Enable"] = functionRow["Enable"];
                    customizedFunctionDgt.Rows.Add(row);
                }
                #endregion


                #region tabMfgProductCode
                String productCodeSql = "";
                productCodeSql = string.Format("select * from tabMfgProductCode;");

                // The product-code table and the combined function table are the shared inputs for
                // each menu and function converter below. Their SQL output is appended in call
                // order.
                DataTable productCodesDgt = m_engineerDb.ExcDataTable(productCodeSql);
                #endregion

                #region tabMenuItems
                strExc += convertMenu(productCodesDgt, customizedFunctionDgt);
                #endregion

                #region tabFunctionItemStatus
                strExc += convertFunctionStatus(productCodesDgt, customizedFunctionDgt);
                #endregion

                #region tabFunctionItemSetting
                strExc += convertFunctionSetting(productCodesDgt, customizedFunctionDgt);
                #endregion

                #region OTA
                strExc += convertOtaMenu(productCodesDgt, customizedFunctionDgt);
                #endregion

                #region Special
                strExc += convertSpecialMenu(productCodesDgt, customizedFunctionDgt);
                #endregion

                #region EnablePassiveWSFunctions
                strExc += convertEnablePassiveWSFunctions(productCodesDgt, customizedFunctionDgt);
                #endregion

                #region DebugEntryParam
                // Unlike the converters above, this one reads from the source database file path.
                strExc += convertDebugEntryParam(m_ppsDbFile);
                #endregion


                #region tabZone
                bool bZone = false;
                // Select returns rows in insertion order, so a customized or role row for function
                // 141 wins over a standard row. A missing row or Enable 0 removes tabZone ID 1025.
                var rowZone = customizedFunctionDgt.Select(string.Format("FunctionID='{0}'", 141));
                if (rowZone != null && rowZone.Count() > 0)
                {
                    bZone = Convert.ToInt32(rowZone[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    bZone = false;
                }

                if (!bZone)
                {
                    strExc += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + Environment.NewLine;
                }
                #endregion

                #region tabZone
                bool bPayPhone = false;
                // The same rule applies to function 161 and tabZone ID 1100.
                var rowPayPhone = customizedFunctionDgt.Select(string.Format("FunctionID='{0}'", 161));
                if (rowPayPhone != null && rowPayPhone.Count() > 0)
                {
                    bPayPhone = Convert.ToInt32(rowPayPhone[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    bPayPhone = false;
                }

                if (!bPayPhone)
                {
                    strExc += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine;
                }
                #endregion

                // alertType comes from the tabMember_New lookup above and is 0 when no row was
                // found. Every other value in this insert is fixed.
                strExc += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", 0, myContactId, 0, 0, alertType, 1, -1) + Environment.NewLine;


                #region BleSetting
                BLEBiz bleBiz = new BLEBiz();
                var bleSetting = bleBiz.getBLESetting();

                // The delete followed by one insert leaves exactly one BLE settings row. Only
                // BleName has its quotes doubled, and the other fields are inserted unquoted or as
                // read.
                strExc += string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;
                strExc += string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});", bleSetting.BlePair, bleSetting.UserSettingAdvertiseStatus, bleSetting.BleFwVer, bleSetting.BleName.Replace("'", "''"), bleSetting.BleAdvertiseTime) + Environment.NewLine;
                #endregion
                // The whole script runs as a single transaction in one ExeNonQuery call.
                strExc = "BEGIN;" + strExc + "COMMIT;";

                try
                {
                    // A failure while executing returns false instead of throwing.
                    m_privateDb.ExeNonQuery(strExc);
                }
                catch (Exception ex)
                {
                    m_privateDb.Dispose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised while building the script reach the caller. The finally block
                // still disposes the private database.
                throw ex;
            }
            finally
            {
                m_privateDb.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Builds the public database from the source file. Each helper must succeed before
        /// anything is executed, and it returns false as soon as one fails.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            SQLiteDataBase m_publicDb = new SQLiteDataBase(u4publicDbFile);

            StringBuilder publicSql = new StringBuilder();
            // sPrid is passed by ref through every helper in this order, so each helper sees the
            // value left by the ones before it.
            string sPrid = "";

            publicSql.Append("BEGIN;");

            #region tabContacts, tabContactAddr
            string sqlcontactMaps = "";
            // Each helper writes its SQL into its own ref string. A false return stops here, so
            // the public database is never written.
            if (!convertContactsAndAddress(m_ppsDbFile, ref sqlcontactMaps, ref sPrid)) return false;
            #endregion


            #region tabRadioChannel, tabRadioZone, tabRadioZoneRevLabel, tabRadioZoneSendLabel, , tabRadioButtonFun, tabPotFun, tabChanCwidtSetting, tabChanTx,tabChanRx, tabChanExt
            string sqlzoneMaps = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref sqlzoneMaps, ref sPrid)) return false;
            #endregion

         
            #region tabSCChannel, tabChannelChanTrustRegion, tabSCChanRx, tabChanExt
            string sqlSCChanMap = "";
            if (!convertSingleCH(m_ppsDbFile, ref sqlSCChanMap, ref sPrid))
                return false;
            // This helper returns its SQL directly and has no failure result to check.
            string mtRxRfPara = convertSingleChannelRxSa(m_ppsDbFile);
            #endregion

            #region tabADVChannel, tabChanTrustRegion, tabADVChanRx, tabADVChanTx
            string sqlADVChanMap = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref sqlADVChanMap, ref sPrid)) return false;
            #endregion

            #region tabTrkChannel, tabChanTrustRegion, tabChanRx, tabChanTx, tabTrkConvTxKnob
            string sqlTrkChanMap = "";
            if (!convertP25Trunking(m_ppsDbFile, ref sqlTrkChanMap, ref sPrid)) return false;
            #endregion

            #region tabCustomScanList, tabScanChannel, tabScanGroup
            string sqlCustomScnaMap = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref sqlCustomScnaMap, ref sPrid)) return false;
            #endregion

            #region tabDirectScan
            string sqlDirectScanMap = "";
            if (!convertAllBandScan(m_ppsDbFile, ref sqlDirectScanMap, ref sPrid)) return false;
            #endregion


            #region tabMenuItemSetting 
            string sqlFunctionSettingMap = "";
            if (!convertFunction(m_ppsDbFile, ref sqlFunctionSettingMap, ref sPrid)) return false;
            #endregion

            #region tabG4FunSetting
            string sqlG4FunSettingMap = "";
            if (!convertG4Function(m_ppsDbFile, ref sqlG4FunSettingMap, ref sPrid)) return false;
            #endregion

            #region tabDetailScreenMap
            string sqlDetailScreenMap = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref sqlDetailScreenMap, ref sPrid)) return false;
            #endregion

            #region tabDispatchCenter
            string sqlDispatchCenter = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref sqlDispatchCenter, ref sPrid)) return false;
            #endregion

            // Helper outputs are appended in a fixed order and run inside one BEGIN/COMMIT block.
            publicSql.Append(sqlcontactMaps);

            publicSql.Append(sqlzoneMaps);

            publicSql.Append(sqlSCChanMap);

            publicSql.Append(mtRxRfPara);

            publicSql.Append(sqlADVChanMap);

            publicSql.Append(sqlTrkChanMap);

            publicSql.Append(sqlCustomScnaMap);

            publicSql.Append(sqlDirectScanMap);

            publicSql.Append(sqlFunctionSettingMap);

            publicSql.Append(sqlG4FunSettingMap);

            publicSql.Append(sqlDetailScreenMap);

            publicSql.Append(sqlDispatchCenter);

            publicSql.Append("COMMIT;");

            try
            {
                // An exception during execution gives false. Success disposes the database and
                // returns true.
                m_publicDb.ExeNonQuery(publicSql.ToString());
            }
            catch (Exception ex)
            {
                m_publicDb.Dispose();
                return false;
            }

            m_publicDb.Dispose();
            return true;
        }
    }
}
