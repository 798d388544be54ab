/*
 * Converts a PPS configuration database into a U4 radio's private (per-member) and public SQLite
 * parameter databases by building SQL scripts. convertPrivate reads member, group, contact,
 * channel and function data from the PPS file at m_ppsDbFile, from m_engineerDb and from the
 * private file itself. It uses m_memberMap and m_channelMap to turn string IDs into numeric ones,
 * and it appends insert, update and delete statements to one string. convertPublic calls a fixed
 * sequence of base-class converters, each filling its own script and all sharing one sqlWhere
 * string by reference. It stops at the first converter that fails. Both methods wrap the finished
 * script in BEGIN and COMMIT, run it with one ExeNonQuery call, and return false if that call
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ValnoLia.U3.SQLite;
using PelsaVan.Business;
using PelsaVan.DataRepository;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P18 : PPSU4ParamConverterBase
    {
        #region 通用用户配置文件转换
        /// <summary>
        /// Returns false in four cases: memberId has no entry in m_memberMap, an advanced channel's
        /// ChannelID has no entry in m_channelMap, a contact gets ProtocolType.None, or running the
        /// script throws. Nothing is written to the private file before that final execution, so
        /// the first three cases leave it unchanged. Other exceptions raised while reading are
        /// rethrown. On every path that enters the try, the finally block disposes dbPrivate.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            SQLiteDataBase dbPPS = new SQLiteDataBase(m_ppsDbFile);
            if (null == dbPPS)
            {
                return false;
            }
            SQLiteDataBase dbPrivate = new SQLiteDataBase(u4privateDbFile);
            if (null == dbPrivate)
            {
                return false;
            }

            try
            {
                // Every later statement needs the member's numeric ID, so an unmapped member stops
                // the conversion before any SQL is built.
                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                int nUid = m_memberMap[memberId];
                // Single quotes are doubled so the ID can sit inside a quoted SQL literal or a
                // DataTable filter; for example O'Neil becomes O''Neil. Every later lookup of this
                // member by MemberID uses memberIdSql.
                string memberIdSql = memberId.Replace("'", "''");

                //tabMyContact
                string sql = "";
                // Registers the member's numeric ID as the private contact; for example, memberId
                // mapped to 7 gives insert into tabMyContact(ID) values('7');.
                sql += string.Format("insert into tabMyContact(ID) values('{0}');", nUid) + Environment.NewLine;

                //tabRadioBaseSetting
                string sql1 = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", memberIdSql);
                DataTable dt283 = dbPPS.ExcDataTable(sql1, "");
                int alertMode = 0;
                // A missing member row leaves alertMode at 0 and skips the radio-number update.
                if (dt283 != null && dt283.Rows.Count > 0)
                {
                    // The PPS AlertMode value is one higher than the value written later into
                    // tabRecvBehaviorByContactID. A stored 2 becomes 1.
                    alertMode = System.Convert.ToInt32(dt283.Rows[0]["AlertMode"]) - 1;

                    // A DBNull UserDeviceID gives an empty string through ToString, so RadioNo is
                    // set to ''. The update has no WHERE clause, so it sets RadioNo on every row
                    // of tabRadioBaseSetting.
                    string sRadioNo =
                       string.IsNullOrEmpty(dt283.Rows[0]["UserDeviceID"].ToString()) ? "" : dt283.Rows[0]["UserDeviceID"].ToString();
                    sRadioNo = sRadioNo.Replace("'", "''");

                    sql += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", sRadioNo) + Environment.NewLine;
                }

                //tabRecGroupListEx
                Dictionary<int, int> dicGroupMApPrivateID = new Dictionary<int, int>();
                // Only the keys of this map are read later. They are the groups whose PrivateId
                // equals the member's numeric ID, and they decide which receive-group rows the
                // member keeps. A GroupId that appears twice makes Add throw, and the outer catch
                // rethrows it.
                string sql2 = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", nUid);
                DataTable dt = dbPrivate.ExcDataTable(sql2, "");
                foreach (DataRow row in dt.Rows)
                {
                    dicGroupMApPrivateID.Add(int.Parse(row["GroupId"].ToString()), nUid);
                }

                //准备contactid
                string sql3 = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                // Collects the addresses of IDType 2 contacts, keyed as ContactID_SignalingType.
                // For example, contact 12 with signaling type 1 gives the key 12_1. A
                // receive-group row matches when its GroupId and SigType form the same key. A
                // duplicate key makes Add throw.
                DataTable dtContactIDs = dbPrivate.ExcDataTable(sql3, "");
                Dictionary<string, string> dicContactIDS = new Dictionary<string, string>();
                foreach (DataRow row in dtContactIDs.Rows)
                {
                    string key = row["ContactID"].ToString() + "_" + row["SignalingType"].ToString();
                    dicContactIDS.Add(key, row["Address"].ToString());
                }

                //取出所有TG
                string sql4 = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                // Rows whose GroupId is 65535 are left out of the pass below and so are neither
                // updated nor deleted.
                DataTable dtReceiveGroupIDs = dbPrivate.ExcDataTable(sql4, "");

                // Each receive-group row takes one of three paths. If the group belongs to the
                // member and an address exists for GroupId_SigType, the address is appended to
                // GroupAddr. If the group belongs to the member but no address matches, the row
                // and its channel link are deleted unless SigType is 0. If the group does not
                // belong to the member, both are deleted whatever the SigType.
                foreach (DataRow row in dtReceiveGroupIDs.Rows)
                {
                    var strType = row["SigType"].ToString();
                    int iType = System.Convert.ToInt32(strType);
                    var strGroupId = row["GroupId"].ToString();
                    if (dicGroupMApPrivateID.ContainsKey(int.Parse(strGroupId)))
                    {
                        string key = strGroupId + "_" + strType;
                        if (dicContactIDS.ContainsKey(key))
                        {
                            // SQLite's || operator concatenates strings, so the contact address is
                            // added after the current GroupAddr; for example, GroupAddr X with
                            // address 5 becomes X5. The row is identified by all three of
                            // ZoneKnobID, SigType and GroupId.
                            sql += string.Format(
                                "update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';",
                                 dicContactIDS[key].Replace("'", "''")
                                 , row["ZoneKnobID"], iType
                                 , row["GroupId"]) + Environment.NewLine;
                        }
                        else
                        {
                            // A SigType of 0 keeps the receive-group row even when no contact
                            // address matches.
                            if (int.Parse(strType) != 0)
                            {
                                sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                                    row["ZoneKnobID"], strType, row["GroupId"]) + Environment.NewLine;
                                // The tabContactOfChan link is matched with the receive row's
                                // ZoneKnobID as ChannelID and its GroupId as ContactID.
                                sql += string.Format(
                                    "delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                                      row["ZoneKnobID"]
                                     , row["GroupId"]
                                     , strType) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        //如果此组中没有此成员，且是本机成员的
                        sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                            row["ZoneKnobID"], strType, row["GroupId"]) + Environment.NewLine;
                        sql += string.Format(
                           "delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                            row["ZoneKnobID"]
                            , row["GroupId"]
                            , strType) + Environment.NewLine;
                    }
                }

                //tabContactOfChan
                string sql5 = string.Format("select * from tabAdvancedConvCHKnob;", 0);
                // These four PPS tables are each loaded once and then filtered in memory with
                // DataTable.Select for every advanced channel.
                DataTable dtAdvancedKnob = dbPPS.ExcDataTable(sql5, "");
                string sql6 = string.Format("select * from tabAdvancedChannelGroup;", 0);
                DataTable dtAdvancedGroup = dbPPS.ExcDataTable(sql6, "");
                string sql7 = string.Format("select * from tabGroupMembers_New;");
                DataTable dtMemberGroups = dbPPS.ExcDataTable(sql7, "");
                string sql8 = string.Format("select * from tabProtocolSetting;");
                DataTable dtProtocolSetting = dbPPS.ExcDataTable(sql8, "");
                // For each advanced channel: find the channel groups this member belongs to, then
                // collect every member of those groups. For each such member, add a
                // tabContactOfChan row whose signaling type comes from the groups that member
                // shares with the channel.
                foreach (DataRow row in dtAdvancedKnob.Rows)
                {
                    string knobId = row["ChannelID"].ToString();
                    int nKnobId = 0;

                    // An advanced channel without a numeric mapping aborts the whole conversion
                    // before anything is executed.
                    if (m_channelMap.ContainsKey(knobId))
                    {
                        nKnobId = m_channelMap[knobId];
                    }
                    else
                    {
                        return false;
                    }

                    // When tabGroupMembers_New is empty, this is an empty array and no groups are
                    // collected.
                    DataRow[] drsMembers = dtMemberGroups.Rows.Count > 0 ? dtMemberGroups.Select(string.Format(
                            "MemberID='{0}'",
                            memberIdSql)) : new DataRow[0];
                    List<DataRow> lstKnobGroups = new List<DataRow>();
                    foreach (DataRow drMember in drsMembers)
                    {
                        DataRow rMember = drMember;
                        // Only the first tabAdvancedChannelGroup row for a channel and group pair
                        // is kept. An empty table gives null, which the check below treats as no
                        // match.
                        DataRow[] drsKnobGroups = dtAdvancedGroup.Rows.Count > 0 ? dtAdvancedGroup.Select(string.Format(
                            "ChannelID='{0}' and GroupID ='{1}'",
                            knobId,
                            rMember["GroupID"].ToString())) : null;
                        if (drsKnobGroups != null && drsKnobGroups.Length > 0)
                        {
                            lstKnobGroups.Add(drsKnobGroups[0]);
                        }
                    }
                    // channels collects MemberIDs, each at most once, from every group in
                    // lstKnobGroups. That includes the converting member.
                    List<string> channels = new List<string>();
                    foreach (DataRow rgroup in lstKnobGroups)
                    {
                        // drs can be null only when tabGroupMembers_New is empty. In that case
                        // drsMembers was empty too, lstKnobGroups has no rows, and this loop does
                        // not run.
                        DataRow[] drs = dtMemberGroups.Rows.Count > 0 ? dtMemberGroups.Select(string.Format(
                          "GroupID ='{0}'",
                           rgroup["GroupID"].ToString())) : null;
                        foreach (DataRow du in drs)
                        {
                            DataRow dr = du;
                            string strId = dr["MemberID"].ToString();
                            if (!channels.Contains(strId))
                            {
                                channels.Add(strId);
                            }
                        }
                    }

                    foreach (string channel in channels)
                    {
                        string id = channel;
                        List<DataRow> lstGroups = new List<DataRow>();
                        // id came from a row of tabGroupMembers_New, so the table has rows here
                        // and drGoupId is an array. The ID is quote-escaped again because it is
                        // not memberIdSql.
                        DataRow[] drGoupId = dtMemberGroups.Rows.Count > 0 ? dtMemberGroups.Select(string.Format(
                            "MemberID='{0}'",
                            id.Replace("'", "''"))) : null;
                        foreach (DataRow dr in drGoupId)
                        {
                            // lstKnobGroups.Find returns the first row for which sp.GroupIDEqual
                            // holds, or null. lstGroups keeps each returned channel-group row once
                            // per contact.
                            SelectParam sp = new SelectParam();
                            sp.mp = this;
                            sp.groupID = dr["GroupID"].ToString();
                            DataRow drResult = lstKnobGroups.Find(sp.GroupIDEqual);
                            if (drResult != null && !lstGroups.Contains(drResult))
                            {
                                lstGroups.Add(drResult);
                            }
                        }

                        // GetHighestProtocolType chooses the signaling type from this contact's
                        // channel groups and tabProtocolSetting. A result of ProtocolType.None
                        // aborts the conversion.
                        ProtocolType pt = this.GetHighestProtocolType(lstGroups, dtProtocolSetting);
                        if (pt == ProtocolType.None)
                        {
                            return false;
                        }

                        // m_memberMap[id] throws if a group member has no mapping, and the outer
                        // catch rethrows the exception. The Contains check skips an insert whose
                        // exact text is already in the script.
                        string strIns = string.Format(
                            "insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", nKnobId, m_memberMap[id], (int)pt);
                        if (false == sql.Contains(strIns))
                        {
                            sql += strIns + Environment.NewLine;
                        }
                    }

                }

                //tabFunctionList & tabMenu
                bool isCustomFuncMember = false;
                // dtFunctions collects FunctionID and Enable pairs. It first gets the member's
                // customised list or its role list, then the standard functions from m_engineerDb
                // appended after them. Every menu and function converter below reads this table.
                DataTable dtFunctions = new DataTable();
                dtFunctions.Columns.Add("FunctionID");
                dtFunctions.Columns.Add("Enable");

                string sqlFunctions = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", memberIdSql);
                DataTable dtCustomFunctionUid = dbPPS.ExcDataTable(sqlFunctions, "");
                // A member listed in tabCustomizedFunctionMember uses only its own function list.
                // Otherwise MemberType chooses the list. A missing member row, or a type other
                // than Leader or Normal, adds no role functions.
                isCustomFuncMember = dtCustomFunctionUid != null && dtCustomFunctionUid.Rows.Count > 0;
                if (isCustomFuncMember)
                {
                    string strSql = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", memberIdSql);
                    DataTable dtCustomFunctionList = dbPPS.ExcDataTable(strSql, "");
                    foreach (DataRow row in dtCustomFunctionList.Rows)
                    {
                        DataRow newRow = dtFunctions.NewRow();
                        newRow["FunctionID"] = row["FunctionID"];
                        newRow["Enable"] = row["Enable"];
                        dtFunctions.Rows.Add(newRow);
                    }
                }
                else
                {
                    //根据不同的用户身份获取不同的FunctionList
                    sqlFunctions = string.Format("select* from tabMember_New where MemberID ='{0}';", memberIdSql);
                    DataTable dtMemberType = dbPPS.ExcDataTable(sqlFunctions, "");
                    if (dtMemberType != null && dtMemberType.Rows.Count > 0)
                    {
                        type_Identity typeIds = (type_Identity)Convert.ToInt32(dtMemberType.Rows[0]["MemberType"]);
                        if (typeIds == type_Identity.Leader)
                        {
                            //领导人
                            string strLeader = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable dtLeaderFunctionList = dbPPS.ExcDataTable(strLeader, "");
                            foreach (DataRow row in dtLeaderFunctionList.Rows)
                            {
                                DataRow newRow = dtFunctions.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                dtFunctions.Rows.Add(newRow);
                            }
                        }
                        else if (typeIds == type_Identity.Normal)
                        {
                            //普通用户
                            string strNormal = "SELECT * FROM tabMemberFunctionList;";
                            DataTable dtNormalFunctionList = dbPPS.ExcDataTable(strNormal, "");
                            foreach (DataRow row in dtNormalFunctionList.Rows)
                            {
                                DataRow newRow = dtFunctions.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                dtFunctions.Rows.Add(newRow);
                            }
                        }
                    }
                }

                //传入表列表进行转换
                IBaseDataRepository dataRepository = new BaseDataRepository();
                // IsFuncInStandardConfig runs for each repository function, and the text it leaves
                // in whereIsStandardFun becomes the IN list. The trailing comma is trimmed, so
                // 3,5, becomes IN (3,5).
                List<U4FunctionEntity> lstFuncs = dataRepository.GetAllFunctions();
                SelectParam spFunc = new SelectParam();
                spFunc.whereIsStandardFun = "";
                lstFuncs.ForEach(spFunc.IsFuncInStandardConfig);
                if (!string.IsNullOrEmpty(spFunc.whereIsStandardFun))
                {
                    spFunc.whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ",
                        spFunc.whereIsStandardFun.TrimEnd(new char[] { ',' }));
                }
                else
                {
                    // With no standard functions, WHERE 1<>1 makes the query return no rows
                    // instead of producing an empty IN list.
                    spFunc.whereIsStandardFun = " WHERE 1<>1";
                }
                string sqlFuncList = string.Format("SELECT * FROM tabFunctionList {0};", spFunc.whereIsStandardFun);
                // A FunctionID found both here and in the member's list appears twice in
                // dtFunctions. The enable checks below read only element 0 of each Select result.
                DataTable dtStdFuncs = m_engineerDb.ExcDataTable(sqlFuncList, "");
                foreach (DataRow row in dtStdFuncs.Rows)
                {
                    DataRow newRow = dtFunctions.NewRow();
                    newRow["FunctionID"] = row["FunctionID"];
                    newRow["Enable"] = row["Enable"];
                    dtFunctions.Rows.Add(newRow);
                }

                string sql353 = "";
                sql353 = string.Format("select * from tabMfgProductCode;");
                DataTable dtCodeTable = m_engineerDb.ExcDataTable(sql353, "");
                // Each converter receives the product-code table and the combined function list,
                // and returns script text that is appended in this order. convertDebugEntryParam
                // reads the PPS file directly instead.
                sql += this.convertMenu(dtCodeTable, dtFunctions);
                sql += this.convertFunctionStatus(dtCodeTable, dtFunctions);
                sql += this.convertFunctionSetting(dtCodeTable, dtFunctions);
                sql += this.convertOtaMenu(dtCodeTable, dtFunctions);
                sql += this.convertSpecialMenu(dtCodeTable, dtFunctions);
                sql += this.convertEnablePassiveWSFunctions(dtCodeTable, dtFunctions);
                sql += this.convertDebugEntryParam(m_ppsDbFile); 
                bool isEnable = false;
                // Function 141 counts as disabled when it is absent. Its Enable value must parse
                // as an integer above 0 to keep tabZone row 1025; otherwise that row is deleted.
                DataRow[] drEmerCall = dtFunctions.Select(string.Format("FunctionID='{0}'", 141));
                if (drEmerCall != null && drEmerCall.Count() > 0)
                {
                    isEnable = (System.Convert.ToInt32(drEmerCall[0]["Enable"].ToString()) > 0);
                }
                else
                {
                    isEnable = false;
                }
                if (!isEnable)
                {
                    sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';",
                        1025) + Environment.NewLine;
                }

                isEnable = false;
                // The same rule applies to function 161 and tabZone row 1100. isEnable is reset
                // first so the previous result cannot carry over.
                DataRow[] drScan = dtFunctions.Select(string.Format("FunctionID='{0}'", 161));
                if (drScan != null && drScan.Count() > 0)
                {
                    isEnable = (System.Convert.ToInt32(drScan[0]["Enable"].ToString()) > 0);
                }
                else
                {
                    isEnable = false;
                }
                if (!isEnable)
                {
                    sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';",
                        1100) + Environment.NewLine;
                }

                //tabRecvBehaviorByContactID
                sql += string.Format(
                    "insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');"
                    , 0, nUid, 0, 0, alertMode, 1, -1)
                    + Environment.NewLine;

                //tabBleParamSetting
                BLEBiz blebiz = new BLEBiz();
                // After the receive-behaviour row for ChId 0, which carries the member's
                // alertMode, tabBleParamSetting is cleared and refilled with the single row from
                // BLESetting. Only BleName is quote-escaped, because it is the only value written
                // inside quotes besides BleFwVer.
                BLESetting ble = blebiz.getBLESetting();
                sql += string.Format(
                    "Delete from tabBleParamSetting;", 0)
                    + Environment.NewLine;
                sql += string.Format(
                    "Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});"
                    , ble.BlePair, ble.UserSettingAdvertiseStatus, ble.BleFwVer, ble.BleName.Replace("'", "''"), ble.BleAdvertiseTime)
                    + Environment.NewLine;

                // BEGIN and COMMIT make the whole script one SQLite transaction. Execution is the
                // only step that writes to the private file.
                sql = "BEGIN;" + sql + "COMMIT;";

                try
                {
                    dbPrivate.ExeNonQuery(sql);
                }
                catch (System.Exception)
                {
                    dbPrivate.Dispose();
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                // Exceptions from reading, such as a missing key, a failed parse or a duplicate
                // dictionary key, reach the caller. The finally block still runs first.
                throw ex;
            }
            finally
            {
                dbPrivate.Dispose();
            }
        }
        #endregion

        #region 通用配置文件转化
        /// <summary>
        /// sqlWhere is passed by reference through every converter, so each one receives the value
        /// the earlier ones left. Changing the call order can change what a converter gets. A
        /// converter that returns false ends the method before dbU4Public is written.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            SQLiteDataBase dbU4Public = new SQLiteDataBase(u4publicDbFile);
            System.Text.StringBuilder sql = new StringBuilder();
            string sqlWhere = "";
            sql.Append("BEGIN;");

            string sqlContacts = "";
            if (false == convertContactsAndAddress(m_ppsDbFile, ref sqlContacts, ref sqlWhere))
            {
                return false;
            }

            string sqlZone = "";
            if (false == convertZoneAndReceivingMode(m_ppsDbFile, ref sqlZone, ref sqlWhere))
            {
                return false;
            }

            string sqlSingleCh = "";
            if (false == convertSingleCH(m_ppsDbFile, ref sqlSingleCh, ref sqlWhere))
            {
                return false;
            }

            // convertSingleChannelRxSa returns its script directly and has no failure result to
            // check.
            string sqlSingleRxSa = this.convertSingleChannelRxSa(m_ppsDbFile);

            string sqlAdvancedCh = "";
            if (false == convertAdvancedCH(m_ppsDbFile, ref sqlAdvancedCh, ref sqlWhere))
            {
                return false;
            }

            string sqlP25TrunkingCh = "";
            if (false == convertP25Trunking(m_ppsDbFile, ref sqlP25TrunkingCh, ref sqlWhere))
            {
                return false;
            }

            string sqlMultiScanCh = "";
            if (false == convertMultiCHScan(m_ppsDbFile, ref sqlMultiScanCh, ref sqlWhere))
            {
                return false;
            }

            string sqlAllBandScanCh = "";
            if (false == convertAllBandScan(m_ppsDbFile, ref sqlAllBandScanCh, ref sqlWhere))
            {
                return false;
            }

            string sqlProtocol = "";

            string sqlFunction = "";
            if (false == convertFunction(m_ppsDbFile, ref sqlFunction, ref sqlWhere))
            {
                return false;
            }

            string sqlG4Function = "";
            if (false == convertG4Function(m_ppsDbFile, ref sqlG4Function, ref sqlWhere))
            {
                return false;
            }

            string sqlDetailScreenItemTab = "";
            if (false == convertDetailScreenItem(m_ppsDbFile, ref sqlDetailScreenItemTab, ref sqlWhere))
            {
                return false;
            }

            //U4 格式 派遣共通设置Menu中的确认部分
            string sqlManualAck = "";
            if (false == convertDispatchCenterManualAck(m_ppsDbFile, ref sqlManualAck, ref sqlWhere))
            {
                return false;
            }

            // The scripts are appended in the order they were generated, between BEGIN and COMMIT,
            // and sent as one batch.
            sql.Append(sqlContacts);
            sql.Append(sqlZone);
            sql.Append(sqlSingleCh);
            sql.Append(sqlSingleRxSa);
            sql.Append(sqlAdvancedCh);
            sql.Append(sqlP25TrunkingCh);
            sql.Append(sqlMultiScanCh);
            sql.Append(sqlAllBandScanCh);
            sql.Append(sqlProtocol);
            sql.Append(sqlFunction);
            sql.Append(sqlG4Function);
            sql.Append(sqlDetailScreenItemTab);
            sql.Append(sqlManualAck);
            sql.Append("COMMIT;");
            // If execution throws, the database object is disposed and false is returned. On
            // success it is disposed after the commit.
            try
            {
                dbU4Public.ExeNonQuery(sql.ToString());
            }
            catch (System.Exception)
            {
                dbU4Public.Dispose();
                return false;
            }

            dbU4Public.Dispose();
            return true;
        }
        #endregion
    }
}
