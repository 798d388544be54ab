/*
 * Converts radio configuration from the SQLite database at m_ppsDbFile into U4 private and public
 * SQLite database files by generating one SQL script per target and running it between BEGIN and
 * COMMIT. convertPrivate reads member, group, channel and function-permission rows from the source
 * database, the target private database and m_engineerDb. It uses them to append inserts, updates
 * and deletes to a single string, which it executes only at the end. convertPublic runs a fixed
 * chain of converter methods, each filling its own section string plus a shared ref string, and
 * then concatenates the sections in one order. m_memberMap and m_channelMap must already map the
 * source member and channel IDs to the integer IDs used in the target, or convertPrivate returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelsaVan.Business;
using ValnoLia.U3.SQLite;
using System.Data;
using U4Service;
using PelsaVan.BusinessData;
using System.Windows.Forms;
using PelsaVan.DataRepository;
using PelsaVan.Service.Entity;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P20 : PPSU4ParamConverterBase
    {      
        /// <summary>
        /// Returns false without writing anything when memberId or any advanced channel is unknown,
        /// or when no protocol type can be found. Returns false if the final script fails, and
        /// rethrows other exceptions. Every statement is only appended to sql until the single
        /// ExeNonQuery call, so an early return leaves the target file unchanged.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            SQLiteDataBase ppsdataBase = new SQLiteDataBase(m_ppsDbFile);
            if (ppsdataBase == null)
            {                
                return false;
            }
            SQLiteDataBase u4DataBase = new SQLiteDataBase(u4privateDbFile);
            if (u4DataBase == null)
            {                
                return false;
            }

            try
            {
                //convert private func and  param
                int privateId;
                string sql = "";
                string querySql;


                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                privateId = m_memberMap[memberId];
                // Doubles single quotes so the member ID can sit inside the '...' literals of the
                // queries and DataTable.Select filters below.
                string escapedMemberId = memberId.Replace("'", "''");

                // privateId is the integer the member was mapped to. It is used as the target-side
                // ID throughout this method.
                sql += String.Format("insert into tabMyContact(ID) values('{0}');", privateId) + Environment.NewLine;

                //Ack tone
                querySql = String.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", escapedMemberId);
                DataTable dtTimeout = ppsdataBase.ExcDataTable(querySql, "");
                int alertType = 0;
                if (dtTimeout != null && dtTimeout.Rows.Count > 0)
                {
                    // AlertMode is shifted down by one, so a stored 1 becomes 0. The result is
                    // written later as AlertMode of the tabRecvBehaviorByContactID row for
                    // privateId, and stays 0 when the member has no row.
                    alertType = Convert.ToInt32(dtTimeout.Rows[0]["AlertMode"]) - 1;
                    string radioNo = (string.IsNullOrEmpty(dtTimeout.Rows[0]["UserDeviceID"].ToString())) ? "" : dtTimeout.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    // The update has no WHERE clause, so every row of tabRadioBaseSetting gets
                    // this RadioNo. An empty device ID writes ''.
                    sql += String.Format("update tabRadioBaseSetting set RadioNo = '{0}';", radioNo) + Environment.NewLine;
                }


                // Only the keys of radioGroupMap matter: they are the GroupIds already linked to
                // privateId in the target. Dictionary.Add throws on a duplicate GroupId, and that
                // exception is rethrown by the outer catch.
                querySql = String.Format("select GroupId from tabRadioGroup where PrivateId ={0};", privateId);
                DataTable dtRadioGroup = u4DataBase.ExcDataTable(querySql, "");
                Dictionary<int, int> radioGroupMap = new Dictionary<int, int>();
                foreach (DataRow dr in dtRadioGroup.Rows)
                {
                    radioGroupMap.Add(int.Parse(dr["GroupId"].ToString()),privateId );
                }

                // Maps "ContactID_SignalingType" to Address for contacts with IDType 2. Contact 5
                // with signaling type 2 gives key "5_2". A duplicate pair makes Add throw.
                querySql = String.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                DataTable dtContactID = u4DataBase.ExcDataTable(querySql, "");
                Dictionary<string, String> contactIDMap = new Dictionary<string, String>();
                foreach (DataRow dr in dtContactID.Rows)
                {
                    string key = dr["ContactID"].ToString() + "_" + dr["SignalingType"].ToString();
                    contactIDMap.Add(key, dr["Address"].ToString());
                }

                // Rows with GroupId 65535 are excluded, so they are never modified or deleted
                // here.
                querySql = String.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                DataTable dtRecvGroupList = u4DataBase.ExcDataTable(querySql, "");
                foreach (DataRow dr in dtRecvGroupList.Rows)
                {
                    string stype = dr["SigType"].ToString();
                    int sigType = Convert.ToInt32(stype);
                    string groupId = dr["GroupId"].ToString();
                    // A receive-group row is kept only if its group belongs to this private
                    // contact. Rows for other groups fall to the else branch and are deleted.
                    if (radioGroupMap.ContainsKey(int.Parse(groupId)))
                    {
                        string key = groupId + "_" + stype;
                        if (contactIDMap.ContainsKey(key))
                        {
                            // For GroupId 5 and SigType 2, the address stored under "5_2" is
                            // appended to the existing GroupAddr with SQLite's || concatenation
                            // operator. The value is not replaced.
                            sql += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';", EscapeLiteral(contactIDMap[key]), EscapeLiteral(dr["ZoneKnobID"]), sigType, EscapeLiteral(dr["GroupId"])) + Environment.NewLine;
                        }
                        else
                        {
                            //Have none radio id, delete rational recordings
                            if (int.Parse(stype) != (int)ProtocolType.Standard)
                            {
                                // Only non-Standard rows without an address are removed, together
                                // with the tabContactOfChan row that uses ZoneKnobID as ChannelID
                                // and GroupId as ContactID. Standard rows stay as they are.
                                sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", EscapeLiteral(dr["ZoneKnobID"]), EscapeLiteral(stype), EscapeLiteral(dr["GroupId"])) + Environment.NewLine;
                                sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", EscapeLiteral(dr["ZoneKnobID"]), EscapeLiteral(dr["GroupId"]), EscapeLiteral(stype)) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        //delete rational recordings
                        sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", EscapeLiteral(dr["ZoneKnobID"]), EscapeLiteral(stype), EscapeLiteral(dr["GroupId"])) + Environment.NewLine;
                        sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", EscapeLiteral(dr["ZoneKnobID"]), EscapeLiteral(dr["GroupId"]), EscapeLiteral(stype)) + Environment.NewLine;
                    }
                }

                //save channel relative contacts to db.
                querySql = String.Format("select * from tabAdvancedConvCHKnob;");
                // The four source tables are loaded once and filtered in memory with
                // DataTable.Select inside the channel loop.
                DataTable dtConvCHKnob = ppsdataBase.ExcDataTable(querySql, "");
                querySql = String.Format("select * from tabAdvancedChannelGroup;");
                DataTable dtCHGroups = ppsdataBase.ExcDataTable(querySql, "");
                querySql = String.Format("select * from tabGroupMembers_New;");
                DataTable dtGroupMembers = ppsdataBase.ExcDataTable(querySql, "");
                querySql = String.Format("select * from tabProtocolSetting;");
                DataTable dtProtocol = ppsdataBase.ExcDataTable(querySql, "");

                foreach (DataRow drCH in dtConvCHKnob.Rows)
                {
                    string chID = drCH["ChannelID"].ToString();
                    int chIDInt32 = 0;
                    if (m_channelMap.ContainsKey(chID))
                    {
                        // chIDInt32 is the target channel ID written into tabContactOfChan. A
                        // channel missing from m_channelMap aborts the whole conversion.
                        chIDInt32 = m_channelMap[chID];
                    }
                    else
                    {
                        return false;
                    }

                    // When tabGroupMembers_New is empty, this gives an empty array and no contacts
                    // are added for the channel.
                    DataRow[] dataRowsOfGroupMembers = (dtGroupMembers.Rows.Count > 0) ? dtGroupMembers.Select(string.Format("MemberID='{0}'", escapedMemberId)) : new DataRow[0];
                    // Collects, for each group the member belongs to, the first
                    // tabAdvancedChannelGroup row that links that group to this channel.
                    List<DataRow> listDataRowsFromChGroup = new List<DataRow>();
                    foreach (DataRow row in dataRowsOfGroupMembers)
                    {
                        DataRow[] findDataRows = (dtCHGroups.Rows.Count > 0) ? dtCHGroups.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", EscapeLiteral(chID), EscapeLiteral(row["GroupID"]))) : null;
                        if (findDataRows != null && findDataRows.Length > 0)
                        {
                            listDataRowsFromChGroup.Add(findDataRows[0]);
                        }
                    }

                    // Gathers the distinct members of every group on this channel that the member
                    // shares, the member itself included. These become the channel's contacts.
                    List<String> memberIDs = new List<String>();
                    foreach (DataRow drINF in listDataRowsFromChGroup)
                    {
                        DataRow[] dataRows = (dtGroupMembers.Rows.Count > 0) ? dtGroupMembers.Select(string.Format("GroupID ='{0}'", EscapeLiteral(drINF["GroupID"]))) : null;
                        foreach (DataRow row in dataRows)
                        {
                            string curMemberID = row["MemberID"].ToString();
                            if (!memberIDs.Contains(curMemberID))
                            {
                                memberIDs.Add(curMemberID);
                            }
                        }

                    }

                    foreach (string curMemberID in memberIDs)
                    {
                        string currentMemberID = curMemberID;
                        // For each contact member, keeps the channel-group rows of the groups that
                        // member is in. Find returns the first row with the same GroupID, and the
                        // Contains check prevents adding it twice.
                        List<DataRow> listDataRowsFromChGroupOfCurrentMembers = new List<DataRow>();
                        DataRow[] dataRowsOfGroupMembersInCh = (dtGroupMembers.Rows.Count > 0) ? dtGroupMembers.Select(string.Format("MemberID='{0}'", EscapeLiteral(currentMemberID))) : null;
                        foreach (DataRow row in dataRowsOfGroupMembersInCh)
                        {
                            string groupID = row["GroupID"].ToString();
                            DataRow findDataRow = listDataRowsFromChGroup.Find((d) =>
                            {
                                if (d["GroupID"].ToString() == groupID)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            });
                                
                            if (findDataRow != null && !listDataRowsFromChGroupOfCurrentMembers.Contains(findDataRow))
                            {
                                listDataRowsFromChGroupOfCurrentMembers.Add(findDataRow);
                            }
                        }


                        // The signaling type of the contact is the highest protocol over those
                        // groups, resolved against tabProtocolSetting. None aborts the conversion.
                        ProtocolType Type = GetHighestProtocolType(listDataRowsFromChGroupOfCurrentMembers, dtProtocol);
                        if (Type == ProtocolType.None)
                        {
                            return false;
                        }

                        

                        // m_memberMap[currentMemberID] throws KeyNotFoundException for a group
                        // member without a mapping, and that exception is rethrown by the outer
                        // catch.
                        string insertNewContactSql = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", chIDInt32, m_memberMap[currentMemberID], (int)Type);
                        // Skips a statement that already appears verbatim anywhere in the script,
                        // so the same channel, contact and type is inserted once.
                        if (!sql.Contains(insertNewContactSql))
                        {
                            sql += insertNewContactSql + Environment.NewLine;
                        }
                    }                    
                }



                bool hasFuncList = false;
                // Collects FunctionID and Enable pairs from several sources in order. Earlier
                // sources come first, so lookups that take row [0] see the member-specific value
                // before the defaults.
                DataTable dtFuncStatus = new DataTable();
                dtFuncStatus.Columns.Add("FunctionID");
                dtFuncStatus.Columns.Add("Enable");

                querySql = String.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", escapedMemberId);
                DataTable dtCustomFuncMember = ppsdataBase.ExcDataTable(querySql, "");
                hasFuncList = (dtCustomFuncMember != null && dtCustomFuncMember.Rows.Count > 0) ? true : false;
                // A member with a customized function list uses only that list. Otherwise the
                // default list for its MemberType is used: Leader or Normal. Any other type adds
                // no rows here.
                if (hasFuncList)
                {
                    string funcListQuery = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", escapedMemberId);
                    DataTable dtFunListOfCustommizedUser = ppsdataBase.ExcDataTable(funcListQuery, "");
                    foreach (DataRow row in dtFunListOfCustommizedUser.Rows)
                    {
                        DataRow newRow = dtFuncStatus.NewRow();
                        newRow["FunctionID"] = row["FunctionID"];
                        newRow["Enable"] = row["Enable"];
                        dtFuncStatus.Rows.Add(newRow);
                    }
                }
                else
                {
                    querySql = string.Format("select* from tabMember_New where MemberID ='{0}';", escapedMemberId);
                    DataTable dtMemberFunc = ppsdataBase.ExcDataTable(querySql, "");

                    if (dtMemberFunc != null && dtMemberFunc.Rows.Count > 0)
                    {
                        type_Identity userType = (type_Identity)Convert.ToInt32(dtMemberFunc.Rows[0]["MemberType"]);

                        if (userType == type_Identity.Leader)
                        {
                            string funcListQuery = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable dtFunListOfDefaultLeaderUser = ppsdataBase.ExcDataTable(funcListQuery, "");
                            foreach (DataRow row in dtFunListOfDefaultLeaderUser.Rows)
                            {
                                DataRow newRow = dtFuncStatus.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                dtFuncStatus.Rows.Add(newRow);
                            }
                        }
                        else if (userType == type_Identity.Normal)
                        {
                            string funcListQuery = "SELECT * FROM tabMemberFunctionList;";
                            DataTable dtFunListOfDefaultMemberUser = ppsdataBase.ExcDataTable(funcListQuery, "");
                            foreach (DataRow row in dtFunListOfDefaultMemberUser.Rows)
                            {
                                DataRow newRow = dtFuncStatus.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                dtFuncStatus.Rows.Add(newRow);
                            }
                        }
                    }

                }


                IBaseDataRepository baseRepository = new BaseDataRepository();
                List<U4FunctionEntity> funcListOfPrivilege = baseRepository.GetAllFunctions();
                string whereIsStandardFun = "";
                // Builds a comma-separated list of IDs of functions whose type is Normal. IDs 3
                // and 7 give "3,7,", which the trim turns into IN (3,7).
                funcListOfPrivilege.ForEach((p) =>
                    {
                        if (p.funcType == FunctionType.Normal)
                        {
                            whereIsStandardFun += p.funcID + ",";
                        }
                    }
                );
                if (!String.IsNullOrEmpty(whereIsStandardFun))
                {
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(','));
                }
                else
                {
                    // With no Normal functions the condition is always false. The query then
                    // returns no rows and avoids an empty IN () list.
                    whereIsStandardFun = " WHERE 1<>1";
                }

                string funcListQueryOfDefaultUser = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                // The engineer defaults are always appended after the member-specific or
                // type-specific rows. A FunctionID can therefore appear twice in dtFuncStatus.
                DataTable dtFunListOfDefaultUser = m_engineerDb.ExcDataTable(funcListQueryOfDefaultUser, "");
                foreach (DataRow row in dtFunListOfDefaultUser.Rows)
                {
                    DataRow newRow = dtFuncStatus.NewRow();
                    newRow["FunctionID"] = row["FunctionID"];
                    newRow["Enable"] = row["Enable"];
                    dtFuncStatus.Rows.Add(newRow);
                }

                string sqlForMfgProductCode = "";

                //save menu
                sqlForMfgProductCode = string.Format("select * from tabMfgProductCode;");
                // tabMfgProductCode is read once and passed with dtFuncStatus to each converter
                // below. Each converter returns SQL text that is appended in this order.
                DataTable dtMfgProductCodeForMenu = m_engineerDb.ExcDataTable(sqlForMfgProductCode, "");

                sql += convertMenu(dtMfgProductCodeForMenu, dtFuncStatus);


                //save funcStatus
                sql += convertFunctionStatus(dtMfgProductCodeForMenu, dtFuncStatus);

                //save funcSetting   
                sql += convertFunctionSetting(dtMfgProductCodeForMenu, dtFuncStatus);


                //save other menus
                sql += convertOtaMenu(dtMfgProductCodeForMenu, dtFuncStatus);
                sql += convertSpecialMenu(dtMfgProductCodeForMenu, dtFuncStatus);


                //save standard mode
                sql += convertEnablePassiveWSFunctions(dtMfgProductCodeForMenu, dtFuncStatus);

                //save engineering model
                sql += convertDebugEntryParam(m_ppsDbFile);

                // tight GPS
                bool tightGps = false;
                // Takes the first matching row, which is the member-specific or type default when
                // one exists, before any engineer default.
                DataRow[] tightGpsRows = dtFuncStatus.Select(string.Format("FunctionID='{0}'", (int)type_FunctionIndex.TightGpsEnable));
                if (tightGpsRows != null && tightGpsRows.Count() > 0)
                {
                    tightGps = Convert.ToInt32(tightGpsRows[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    tightGps = false;
                }

                if (!tightGps)
                {
                    // When tight GPS is disabled or has no entry, zone 1025 is removed from the
                    // target.
                    sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + Environment.NewLine;
                }

                // ble
                bool bleConfig = false;
                DataRow[] blerows = dtFuncStatus.Select(string.Format("FunctionID='{0}'", (int)type_FunctionIndex.BTButton));
                if (blerows != null && blerows.Count() > 0)
                {
                    bleConfig = Convert.ToInt32(blerows[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    bleConfig = false;
                }

                if (!bleConfig)
                {
                    // Likewise, zone 1100 is removed when the BTButton function is disabled or
                    // absent.
                    sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine;
                }



                //save alert mode
                sql += String.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                    0, privateId, 0, 0, alertType, 1, -1) + Environment.NewLine;

                // save BLE parameters from backup time
                BLEBiz bleBiz = new BLEBiz();
                // The BLE settings come from bleBiz rather than from the source database. The
                // table is cleared before the insert, so afterwards it holds exactly this one row.
                // BleName quotes are doubled for the literal.
                BLESetting backupBleSetting = bleBiz.getBLESetting();
                sql += String.Format("Delete from tabBleParamSetting;") + Environment.NewLine;
                sql += String.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});", backupBleSetting.BlePair, backupBleSetting.UserSettingAdvertiseStatus, backupBleSetting.BleFwVer, backupBleSetting.BleName.Replace("'", "''"), backupBleSetting.BleAdvertiseTime) + Environment.NewLine;


                //do transaction
                sql = "BEGIN;" + sql + "COMMIT;";
                try
                {
                    // A failure here returns false instead of propagating. The finally block still
                    // runs on this path.
                    u4DataBase.ExeNonQuery(sql);
                }
                catch (Exception ele)
                {
                    u4DataBase.Dispose();
                    return false;
                }

            }
            catch (Exception ele)
            {
                // Exceptions from the reads and map lookups above propagate to the caller after
                // finally releases u4DataBase.
                throw ele;
            }
            finally
            {
                u4DataBase.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Each converter appends its statements to its own section string and may also use the
        /// shared sql string passed by ref. A false result from any checked converter returns
        /// before the target is opened for writing. convertSingleChannelRxSa returns its SQL
        /// directly and has no failure result.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            SQLiteDataBase u4DataBase = new SQLiteDataBase(u4publicDbFile);
            StringBuilder sqlBuilder = new StringBuilder();
            string sql = "";

            //do transaction
            sqlBuilder.Append("BEGIN;");

            //convert contacts and channels
            string sqlContacts = "";
            // Contacts are converted first. Later converters receive the same ref sql string after
            // this call has updated it.
            if (!convertContactsAndAddress(m_ppsDbFile, ref sqlContacts, ref sql))
            {
               return false;
            }

            //convert channel ,receiving alerting,knob switch and mode.
            string sqlChannels = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref sqlChannels, ref sql))
            {
                return false;
            }

            //Convert single ch 
            string sqlSingleCH = "";
            if (!convertSingleCH(m_ppsDbFile, ref sqlSingleCH, ref sql))
            {
                return false;
            }

            //Convert single ch rx sa
            string sqlSingleCHRxSa = convertSingleChannelRxSa(m_ppsDbFile);

            //Convert advanced ch
            string sqlAdvancedCH = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref sqlAdvancedCH, ref sql))
            {
                return false;
            }

            //Convert p25 trunking ch
            string sqlP25TrunkingCH = "";
            if (!convertP25Trunking(m_ppsDbFile, ref sqlP25TrunkingCH, ref sql))
            {
                return false;
            }

            //Convert multi ch scan
            string sqlMultiCHScan = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref sqlMultiCHScan, ref sql))
            {
                return false;
            }

            //Convert all band scan
            string sqlAllBandScan = "";
            if (!convertAllBandScan(m_ppsDbFile, ref sqlAllBandScan, ref sql))
            {
                return false;
            }

            //Convert zone scan
            string sqlZoneScan = "";

            //Convert function
            string sqlFuncStatus = "";
            if (!convertFunction(m_ppsDbFile, ref sqlFuncStatus, ref sql))
            {
                return false;
            }

            //Convert g4Function
            string sqlG4Function = "";
            if (!convertG4Function(m_ppsDbFile, ref sqlG4Function, ref sql))
            {
                return false;
            }

            //Convert detail intercom menutem
            string sqlDetailIntercom = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref sqlDetailIntercom, ref sql))
            {
                return false;
            }

            //Convert Dispatch Manual Ack
            string sqlDispatchManualAck = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref sqlDispatchManualAck, ref sql))
            {
                return false;
            }

            //do transaction
            sqlBuilder.Append(sqlContacts);
            sqlBuilder.Append(sqlChannels);
            sqlBuilder.Append(sqlSingleCH);
            sqlBuilder.Append(sqlSingleCHRxSa);
            sqlBuilder.Append(sqlAdvancedCH);
            sqlBuilder.Append(sqlP25TrunkingCH);
            sqlBuilder.Append(sqlMultiCHScan);
            sqlBuilder.Append(sqlAllBandScan);
            sqlBuilder.Append(sqlZoneScan);
            sqlBuilder.Append(sqlFuncStatus);
            sqlBuilder.Append(sqlG4Function);
            sqlBuilder.Append(sqlDetailIntercom);
            sqlBuilder.Append(sqlDispatchManualAck);
            sqlBuilder.Append("COMMIT;");
            try
            { 
                // The whole public script runs in a single call. An exception is turned into a
                // false return after the database is disposed.
                u4DataBase.ExeNonQuery(sqlBuilder.ToString());
            }
            catch (Exception ele)
            {
                u4DataBase.Dispose();
                return false;
            }

            u4DataBase.Dispose();

            return true;
        }

        /// <summary>
        /// Formats a value for a single-quoted SQL or DataTable.Select literal by doubling each
        /// quote, so a'b becomes a''b. A null value becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        private static string EscapeLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
