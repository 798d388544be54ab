/*
 * Builds SQL batches that copy radio settings from the PPS SQLite database in m_ppsDbFile, and
 * from the engineering database, into U4 SQLite databases. convertPrivate reads one member's rows,
 * the channel and group tables and the function lists. It collects insert, update and delete
 * statements into one string, wraps them in BEGIN/COMMIT and runs them on the private database.
 * convertPublic calls a fixed chain of converters that each fill a temporary SQL string by ref,
 * joins them into one transaction and runs it on the public database. Both read the shared fields
 * m_ppsDbFile, m_memberMap and m_channelMap.
 */
using PelsaVan.Programming.Utils;
using NLog;
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using PelsaVan.Business;
using System.Linq;
using System.Security.Cryptography;
using ValnoLia.U3.SQLite;
using PelsaVan.DataRepository;

namespace PelsaVan.Programming.version
{
    /// <summary>
    /// Converts PPS parameters to U4 parameters.
    /// </summary>
    public partial class PPSU4ParamConverter_01P16 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// 把PPS H1FM的私有参数(卡片ID)转成U4  卡片可以参数
        /// </summary>
        /// <param name="u4privateDbFile">U4私有参数数据库文件</param>
        /// <param name="memberId">ID</param>
        /// <returns>转成功true ,否则false</returns>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            // m_p is the PPS source that is only read; m_privateDB, opened next, is the U4 target
            // that receives the generated SQL.
            SQLiteDataBase m_p = new SQLiteDataBase(m_ppsDbFile);
            if (m_p == null)
            {
                return false;
            }
            SQLiteDataBase m_privateDB = new SQLiteDataBase(u4privateDbFile);
            if (m_privateDB == null)
            {
                return false;
            }

            // Nothing is written to the private database until the single execution near the end,
            // so any early return false leaves it unchanged.
            try
            {
                // The same filter object serves twice: as the chGroup of each GroupConvert
                // predicate, and later to build the list of standard function IDs.
                filterByFunPermit _filer1 = new filterByFunPermit();
                // The member must have a mapped U4 numeric ID. privateId is that ID and is used as
                // the contact ID in every row written for this member.
                if (!m_memberMap.ContainsKey(memberId)) return false;
                int privateId = m_memberMap[memberId];
                // Single quotes are doubled so the ID can sit inside a quoted SQLite literal.
                string escapedMemberId = memberId.Replace("'", "''");

                // Statements are added one per line and run later as one batch.
                string sql = "";
                sql += string.Format("insert into tabMyContact(ID) values('{0}');", privateId) + Environment.NewLine;

                string strSql = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", escapedMemberId);
                DataTable dts = m_p.ExcDataTable(strSql, "");

                int alertMode = 0;
                if (dts != null && dts.Rows.Count > 0)
                {
                    // AlertMode is stored one higher in PPS than in U4, so a PPS value of 2
                    // becomes 1. It stays 0 when the member row is missing, and is used in the
                    // tabRecvBehaviorByContactID insert.
                    alertMode = Convert.ToInt32(dts.Rows[0]["AlertMode"]) - 1;
                    // A null or empty UserDeviceID writes an empty RadioNo to every
                    // tabRadioBaseSetting row.
                    string userDeviceId = string.IsNullOrEmpty(dts.Rows[0]["UserDeviceID"].ToString()) ? "" : dts.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    sql += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", userDeviceId) + Environment.NewLine;
                }

                // Keys are the groups linked to this member in tabRadioGroup. Only the keys are
                // used later, and a repeated GroupId would make Add throw.
                strSql = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", privateId);
                DataTable dt = m_privateDB.ExcDataTable(strSql, "");
                Dictionary<int, int> groupOfAlone = new Dictionary<int, int>();
                foreach (DataRow row in dt.Rows)
                {
                    groupOfAlone.Add(int.Parse(row["GroupId"].ToString()), privateId);
                }


                // Maps "ContactID_SignalingType" to Address for contacts with IDType 2. For
                // example, contact 12 with signaling type 3 gives the key "12_3". A repeated pair
                // would make Add throw.
                strSql = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                DataTable dts2 = m_privateDB.ExcDataTable(strSql, "");
                Dictionary<string, string> contactAndAddress = new Dictionary<string, string>();
                foreach (DataRow row in dts2.Rows)
                {
                    string key2 = row["ContactID"].ToString() + "_" + row["SignalingType"].ToString();
                    contactAndAddress.Add(key2, row["Address"].ToString());
                }

                // Each receive-list row (except GroupId 65535) is kept, extended or removed,
                // depending on whether its group belongs to this member.
                strSql = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                DataTable dts3 = m_privateDB.ExcDataTable(strSql, "");
                foreach (DataRow row in dts3.Rows)
                {
                    string sigtype = row["SigType"].ToString();
                    int sigType = Convert.ToInt32(sigtype);
                    string groupidOfRecvGrouplist = row["GroupId"].ToString();
                    if (groupOfAlone.ContainsKey(int.Parse(groupidOfRecvGrouplist)))//说明是个人呼叫
                    {
                        // The key is built the same way as in contactAndAddress, so "12" with
                        // SigType "3" looks up "12_3". A match appends that address to GroupAddr
                        // using SQLite's || concatenation.
                        string k = groupidOfRecvGrouplist + "_" + sigtype; 
                        if (contactAndAddress.ContainsKey(k)) {
                            sql += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';", contactAndAddress[k], row["ZoneKnobID"], sigType, row["GroupId"]) + Environment.NewLine;
                        }
                        else {
                            // A member group with no address for this signaling type is dropped,
                            // along with its channel link, when SigType is nonzero. Rows with
                            // SigType 0 are left untouched.
                            if (int.Parse(sigtype) != 0) {//YM复合式里面地址没有的 ，需要清空
                                sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", row["ZoneKnobID"], sigtype, row["GroupId"]) + Environment.NewLine;
                                //clean contact and chan
                                sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", row["ZoneKnobID"], row["GroupId"], sigtype) + Environment.NewLine;
                            }
                        }
                    }
                    else//如果不是个人
                    {
                        // Groups not linked to this member are removed from both the receive list
                        // and tabContactOfChan.
                        sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", row["ZoneKnobID"], sigtype, row["GroupId"]) + Environment.NewLine;
                        sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", row["ZoneKnobID"], row["GroupId"], sigtype) + Environment.NewLine;
                    }
                }

                //写入tabContactOfChan,插入新的联系人
                strSql = string.Format("select * from tabAdvancedConvCHKnob;");
                // Four PPS tables are loaded once here and then filtered in memory with
                // DataTable.Select inside the knob loop.
                DataTable convKonbs = m_p.ExcDataTable(strSql, "");

                strSql = string.Format("select * from tabAdvancedChannelGroup;");
                DataTable chGroups = m_p.ExcDataTable(strSql, "");

                strSql = string.Format("select * from tabGroupMembers_New;");
                DataTable gMembers = m_p.ExcDataTable(strSql, "");

                strSql = string.Format("select * from tabProtocolSetting;");
                DataTable protocolSetting = m_p.ExcDataTable(strSql, "");

                // Each conventional knob produces tabContactOfChan inserts for the members who
                // share one of this member's groups on that channel.
                foreach (DataRow cKonb in convKonbs.Rows)
                {
                    string channelId = cKonb["ChannelID"].ToString();
                    int preChannelID = 0;
                    // A channel with no U4 mapping stops the whole conversion with false before
                    // anything is written.
                    if (m_channelMap.ContainsKey(channelId))
                    {
                        preChannelID = m_channelMap[channelId];
                    }
                    else
                    {
                        return false;
                    }
                    // These rows list the groups this member belongs to.
                    DataRow[] memberKobesOfMyId = gMembers.Rows.Count > 0 ? gMembers.Select(string.Format("MemberID='{0}'", escapedMemberId)) : new DataRow[0]; 

                    List<DataRow> mChGroups = new List<DataRow>();
                    foreach (DataRow memberKobOfMyId in memberKobesOfMyId)
                    {
                        // For each of those groups, only the first channel-group row configured
                        // for this channel is kept.
                        DataRow[] chgs = chGroups.Rows.Count > 0 ? chGroups.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelId, memberKobOfMyId["GroupID"].ToString())) : null;
                        if (chgs != null && chgs.Length > 0)
                        {
                            mChGroups.Add(chgs[0]);
                        }
                    }


                    // Collects each distinct member of the kept groups. This member is included
                    // whenever any group matched.
                    List<string> memberIds = new List<string>();
                    foreach (DataRow mChG in mChGroups)
                    {
                        DataRow[] memberKobes = gMembers.Rows.Count > 0 ? gMembers.Select(string.Format("GroupID ='{0}'", mChG["GroupID"].ToString())) : null;
                        foreach (DataRow memberKob in memberKobes)
                        {
                            string myID = memberKob["MemberID"].ToString();
                            if (!memberIds.Contains(myID))
                            {
                                memberIds.Add(myID);
                            }
                        }
                    }
                    // For each member, gathers the kept channel-group rows that match one of that
                    // member's own groups, using the GroupConvert predicate set up with the group
                    // ID. Repeated rows are skipped.
                    foreach (string memberid in memberIds)
                    {
                        string myId = memberid;
                        List<DataRow> contacts = new List<DataRow>();
                        DataRow[] kOfIdMembers = gMembers.Rows.Count > 0 ? gMembers.Select(string.Format("MemberID='{0}'", myId.Replace("'", "''"))) : null;
                        foreach(DataRow kOfIdMem in kOfIdMembers) {
                            GroupConvert _Convert = new GroupConvert();
                            _Convert.chGroup = _filer1;
                            _Convert.groupID = kOfIdMem["GroupID"].ToString();

                            DataRow contact = mChGroups.Find(_Convert.convert);
                            if (contact != null && !contacts.Contains(contact))
                            {
                                contacts.Add(contact);
                            }
                        }
                        // The signaling type for the link comes from the gathered rows and
                        // tabProtocolSetting. A result of None aborts with false.
                        ProtocolType type = GetHighestProtocolType(contacts, protocolSetting);
                        if (type == ProtocolType.None)
                        {
                            return false;
                        }
                        // ChannelID and ContactID are the mapped U4 numbers. m_memberMap[myId]
                        // throws if a group member has no mapping, and the outer catch rethrows
                        // it.
                        string sqlStr = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');",
                            preChannelID, m_memberMap[myId], (int)type);
                        // Identical inserts are skipped by searching the whole batch text, so two
                        // knobs that map to the same channel and contact produce one row.
                        if (!sql.Contains(sqlStr))
                        {
                            sql += sqlStr + Environment.NewLine;
                        }
                    }
                }

            #region  main menu sideC    function list

                // newAdvTable collects FunctionID/Enable pairs from one source. If the member has
                // a row in tabCustomizedFunctionMember, that member's customized list is used.
                // Otherwise the leader or normal list is chosen by MemberType. Standard functions
                // are appended after these.
                bool result = false;
                DataTable newAdvTable = new DataTable();
                newAdvTable.Columns.Add("FunctionID");
                newAdvTable.Columns.Add("Enable");
                strSql = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", escapedMemberId);
                DataTable cFuncMems = m_p.ExcDataTable(strSql, "");
                result = cFuncMems != null && cFuncMems.Rows.Count > 0;
                if (result)
                {
                    string qStr = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", escapedMemberId);
                    DataTable dt4 = m_p.ExcDataTable(qStr, "");
                    foreach (DataRow row in dt4.Rows)
                    {
                        DataRow newRow = newAdvTable.NewRow();
                        newRow["FunctionID"] = row["FunctionID"];
                        newRow["Enable"] = row["Enable"];
                        newAdvTable.Rows.Add(newRow);
                    }
                }
                else
                {
                    strSql = string.Format("select* from tabMember_New where MemberID ='{0}';", escapedMemberId);
                    DataTable ifLeader = m_p.ExcDataTable(strSql, "");
                    if (ifLeader != null && ifLeader.Rows.Count > 0)
                    {
                        // A MemberType that is neither Leader nor Normal adds no member-specific
                        // functions.
                        type_Identity identity = (type_Identity)Convert.ToInt32(ifLeader.Rows[0]["MemberType"]);
                        if (identity == type_Identity.Leader)
                        {
                            string sFuncList = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable dt2 = m_p.ExcDataTable(sFuncList, "");
                            foreach (DataRow row in dt2.Rows)
                            {
                                DataRow newRow = newAdvTable.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                newAdvTable.Rows.Add(newRow);
                            }
                        }
                        else if (identity == type_Identity.Normal)
                        {
                            string sMemberFuncList = "SELECT * FROM tabMemberFunctionList;";
                            DataTable dt3 = m_p.ExcDataTable(sMemberFuncList, "");
                            foreach (DataRow row in dt3.Rows)
                            {
                                DataRow newRow = newAdvTable.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                newAdvTable.Rows.Add(newRow);
                            }
                        }
                    }
                }

                IBaseDataRepository _BaseDataRepository = new BaseDataRepository();
                List<U4FunctionEntity> func = _BaseDataRepository.GetAllFunctions();

                // whereIsStandardFun is cleared, then filter appends text for each U4 function.
                // With a trailing comma removed, "3,7," becomes " WHERE 1=1 AND FunctionID IN
                // (3,7) ". When filter adds nothing, "WHERE 1<>1" selects no rows.
                _filer1.whereIsStandardFun = "";
                func.ForEach(_filer1.filter);
                if (!string.IsNullOrEmpty(_filer1.whereIsStandardFun))
                {
                    _filer1.whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", _filer1.whereIsStandardFun.TrimEnd(','));
                }
                else
                {
                    _filer1.whereIsStandardFun = " WHERE 1<>1";
                }

                string sFunctionList = string.Format("SELECT * FROM tabFunctionList {0};", _filer1.whereIsStandardFun);

                // Standard functions are added after the member-specific ones, so one FunctionID
                // can appear twice. The later Select calls take the first match, so the
                // member-specific Enable value wins.
                DataTable sf1 = m_engineerDb.ExcDataTable(sFunctionList, "");
                foreach (DataRow row in sf1.Rows)
                {
                    DataRow newRow = newAdvTable.NewRow();
                    newRow["FunctionID"] = row["FunctionID"];
                    newRow["Enable"] = row["Enable"];
                    newAdvTable.Rows.Add(newRow);
                }
                string sUITypeCitySet = "";

                // The product-code table and newAdvTable drive each menu and function converter
                // below. Their SQL is appended in this order.
                sUITypeCitySet = string.Format("select * from tabMfgProductCode;");
                DataTable dtCitySet = m_engineerDb.ExcDataTable(sUITypeCitySet, "");
                sql += convertMenu(dtCitySet, newAdvTable);
                sql += convertFunctionStatus(dtCitySet, newAdvTable);
                sql += convertFunctionSetting(dtCitySet, newAdvTable);
                sql += convertOtaMenu(dtCitySet, newAdvTable);
                sql += convertSpecialMenu(dtCitySet, newAdvTable);
                sql += convertEnablePassiveWSFunctions(dtCitySet, newAdvTable);
                sql += convertDebugEntryParam(m_ppsDbFile);
                #endregion




                // A missing entry for function 141, or an Enable value of 0 or less, deletes zone
                // 1025.
                bool funDhcp = false;
                DataRow[] dhdrs = newAdvTable.Select(string.Format("FunctionID='{0}'", 141));
                if (dhdrs != null && dhdrs.Count() > 0)
                {
                    funDhcp = Convert.ToInt32(dhdrs[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    funDhcp = false;
                }
                if (!funDhcp) { sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + Environment.NewLine; }

                // Likewise, function 161 being missing or disabled deletes zone 1100.
                bool funH1Priority = false;
                DataRow[] dhdrs2 = newAdvTable.Select(string.Format("FunctionID='{0}'", 161));
                if (dhdrs2 != null && dhdrs2.Count() > 0)
                {
                    funH1Priority = Convert.ToInt32(dhdrs2[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    funH1Priority = false;
                }
                if (!funH1Priority) { sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine; }


                // A single receive-behavior row is written for the member's own contact. It uses
                // ChId 0, priority 0, duty 0, the shifted alert mode, VoiceStorage 1 and SigType
                // -1.
                sql += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');"
                    , 0, privateId, 0, 0, alertMode, 1, -1) + Environment.NewLine;

                // The BLE table is emptied and then given exactly one row from the current BLE
                // settings. Quotes in the name are doubled.
                BLEBiz core = new BLEBiz();
                BLESetting bleSetting = core.getBLESetting();
                sql += string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;

                sql += string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});",
                            bleSetting.BlePair, bleSetting.UserSettingAdvertiseStatus,
                            bleSetting.BleFwVer, bleSetting.BleName.Replace("'", "''"), bleSetting.BleAdvertiseTime) + Environment.NewLine;

                // The whole batch runs as one transaction. A failure during execution returns
                // false instead of throwing.
                sql = "BEGIN;" + sql + "COMMIT;";
                try { m_privateDB.ExeNonQuery(sql); }
                catch (Exception ex)
                {
                    m_privateDB.Dispose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised while the batch is being built reach the caller.
                throw ex;
            }
            finally
            {
                m_privateDB.Dispose();
            }
            // Reached only when the batch was built and executed without an exception.
            return true;
        }

        /// <summary>
        /// 转换为公共参数
        /// </summary>
        /// <param name="u4publicDbFile"></param>
        /// <returns>true 成功</returns>
        public override bool convertPublic(string u4publicDbFile)
        {
            // A single StringBuilder holds the full public transaction. Each step resets tempsql,
            // a converter fills it by ref, and the result is appended. Appends run in the same
            // order inside the transaction.
            SQLiteDataBase m_u4PublicDb = new SQLiteDataBase(u4publicDbFile);
            StringBuilder m_sql = new StringBuilder();
            string strU4UI = "";
            m_sql.Append("BEGIN;");

            #region CONTACT AND ADDRESS

            string tempsql = "";
            //convert tabContacts and contactAddr
            if (!convertContactsAndAddress(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                // A converter that fails returns false before the batch runs, so nothing is
                // written to the public database.
                return false;
            }
            m_sql.Append(tempsql);

            #endregion

            #region TAB ZONES AND TAB RECVBEHAVIORBYCHANNEL
            tempsql = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                return false;
            }
            m_sql.Append(tempsql);
            #endregion

            #region TAB SINGLECH
            tempsql = "";
            //convert tabSingleCh and tabContactOfChan
            if (!convertSingleCH(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                return false;
            }
            m_sql.Append(tempsql);

            // Unlike the other steps, this converter returns its SQL directly rather than through
            // a ref argument, and it cannot fail the conversion.
            String singleChannelRxSaSql = convertSingleChannelRxSa(m_ppsDbFile);
            m_sql.Append(singleChannelRxSaSql);
            #endregion

            #region TAB ADVCH
            tempsql = "";
            //converte tabAdvChannel  tabContactOfChan and TabRecvGroupList
            if (!convertAdvancedCH(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                return false;
            }
            m_sql.Append(tempsql);
            #endregion

            #region tabTrunkingChannel

            tempsql = "";
            //convert P25 trunking to tabTrunkingChannel
            if (!convertP25Trunking(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                return false;
            }
            m_sql.Append(tempsql);

            #endregion


            #region tabMultiChScan,tabMultiChScanItem and tabUsedMultiChScan
            tempsql = "";
            //convert SelectCHScan to tabMultiChScan
            if (!convertMultiCHScan(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                return false;
            }
            m_sql.Append(tempsql);
            #endregion

            #region tabAllBandScan
            tempsql = "";
            //convert all band scan to tabAllBandScan
            if (!convertAllBandScan(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                return false;
            }
            m_sql.Append(tempsql);
            #endregion

            #region StatusDisplay //函数配置

            tempsql = "";
            if (!convertFunction(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                return false;
            }
            m_sql.Append(tempsql);
            #endregion

            #region G4 Function
            tempsql = "";
            if (!convertG4Function(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                return false;
            }
            m_sql.Append(tempsql);
            #endregion


            #region 转换MyScreen
            tempsql = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref tempsql, ref strU4UI)) { return false; }
            m_sql.Append(tempsql);
            #endregion

            #region 调度台回执模式转换
            tempsql = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref tempsql, ref strU4UI))
            {
                return false;
            }
            m_sql.Append(tempsql);
            #endregion

            // COMMIT closes the transaction opened by the BEGIN appended at the start.
            m_sql.Append("COMMIT;");

            // A failure while executing the batch is reported as false instead of an exception.
            try { m_u4PublicDb.ExeNonQuery(m_sql.ToString()); }
            catch (Exception ex)
            {
                m_u4PublicDb.Dispose();
                return false;
            }
            m_u4PublicDb.Dispose();
            return true;
        }
    }
}
