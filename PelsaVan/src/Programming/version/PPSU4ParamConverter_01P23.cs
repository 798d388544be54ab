/*
 * Converts one member's private settings and the shared public settings from an older PPS SQLite
 * database into the U4 private and public databases. Each conversion reads source rows and builds
 * one text script of SQL statements. Some of that text comes from helper converters on the base
 * class, which share m_ppsDbFile, m_memberMap, m_channelMap and m_engineerDb with this class. The
 * whole script then runs as a single BEGIN/COMMIT batch. A false result means a source row could
 * not be mapped or the batch failed, and in both cases the target database gets no writes from
 * that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValnoLia.U3.SQLite;
using System.Runtime.InteropServices;
using PelsaVan.Business;
using Member.Business.BLL;
using System.Data;
using Raldafen.Device.Radio.Manage.Attributes;
using PelsaVan.DataRepository;
using U4FunctionEntity = ValnoLia.U3.SQLite.FunctionEntity;
using PelsaVan.Utils;

namespace PelsaVan.Programming.version
{
    /// <summary>
    /// Converter for one version of the parameter conversion. It depends on the base class having
    /// filled the member and channel maps and having opened the engineer database before either
    /// convert method is called.
    /// </summary>
    public class PPSU4ParamConverter_01P23 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Builds and runs the private-database script for one member: contact ID, radio number,
        /// receive-group pruning, per-channel contacts, function enables and their menus, zones,
        /// receive behaviour and BLE settings. It returns false if the member or a channel is
        /// unmapped, if no protocol can be chosen, or if the batch fails. Other exceptions are
        /// rethrown. The finally block disposes u4privateDb on every path, early returns included.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            SQLiteDataBase oldDb = new SQLiteDataBase(m_ppsDbFile);
            if (null == oldDb)
            {
                return false;
            }
            SQLiteDataBase u4privateDb = new SQLiteDataBase(u4privateDbFile);
            if (null == u4privateDb)
            {
                return false;
            }

            try
            {

                // A member missing from m_memberMap stops the conversion before anything is
                // written, and the finally block still disposes u4privateDb.
                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                // Quotes are doubled so the ID can be placed inside '…' literals, both in SQLite
                // statements and in DataTable.Select filters, which use the same escaping.
                string memberIdSql = memberId.Replace("'", "''");
                int id = m_memberMap[memberId];
                string str = "";
                // Statements are only collected into str here; nothing touches the target until
                // the single ExeNonQuery at the end.
                str += string.Format("insert into tabMyContact(ID) values('{0}');", id) + System.Environment.NewLine;
                string sql = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", memberIdSql);
                System.Data.DataTable dt = oldDb.ExcDataTable(sql, "");
                int alertMode = 0;
                if (null != dt && dt.Rows.Count > 0)
                {
                    // The source AlertMode is shifted down by one, so a stored 1 becomes 0 and a 3
                    // becomes 2. With no member row, alertMode stays 0 and the RadioNo update is
                    // left out of the script.
                    alertMode = Convert.ToInt32(dt.Rows[0]["AlertMode"]) - 1;
                    string radioNo = string.IsNullOrEmpty(dt.Rows[0]["UserDeviceID"].ToString()) ? "" : dt.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    str += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", radioNo) + System.Environment.NewLine;
                }
                // Collects the GroupIds already linked to this member's mapped ID in the target.
                // Only the dictionary keys are used later, as a membership test.
                sql = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", id);
                System.Data.DataTable u4GroupIDDt = u4privateDb.ExcDataTable(sql, "");
                Dictionary<int, int> u4GroupIDDic = new Dictionary<int, int>();
                foreach (DataRow groupRow in u4GroupIDDt.Rows)
                {
                    // Dictionary.Add throws on a repeated GroupId. That exception goes to the
                    // outer catch and is rethrown.
                    u4GroupIDDic.Add((int.Parse(groupRow["GroupId"].ToString())), id);
                }
                // Builds a lookup of contact addresses for IDType 2, keyed
                // "ContactID_SignalingType". For example, contact 7 with signalling 1 gives the
                // key "7_1". A repeated key makes Add throw.
                sql = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                System.Data.DataTable contactDt = u4privateDb.ExcDataTable(sql, "");
                Dictionary<string, string> addrDic = new Dictionary<string, string>();
                foreach (DataRow addrRow in contactDt.Rows)
                {
                    string key = addrRow["ContactID"].ToString() + "_" + addrRow["SignalingType"].ToString();
                    addrDic.Add(key, addrRow["Address"].ToString());
                }
                // Rows with GroupId 65535 are left out, so they are never updated or deleted
                // below.
                sql = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                System.Data.DataTable recvGroupDt = u4privateDb.ExcDataTable(sql, "");
                foreach (DataRow recvRow in recvGroupDt.Rows)
                {
                    string sigtype = recvRow["SigType"].ToString();
                    int sig = Convert.ToInt32(sigtype);
                    string groupid = recvRow["GroupId"].ToString();
                    // A receive-group row survives only if its group belongs to the member. If the
                    // group also has an address for the same signalling type, that address is
                    // appended to GroupAddr.
                    if (u4GroupIDDic.ContainsKey(int.Parse(groupid)))
                    {
                        string key = groupid + "_" + sigtype;
                        if (addrDic.ContainsKey(key))
                        {
                            // SQLite's || concatenates strings, so the address is appended to the
                            // existing GroupAddr rather than replacing it.
                            str += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';", addrDic[key], recvRow["ZoneKnobID"], sig, recvRow["GroupId"]) + System.Environment.NewLine;
                        }
                        else
                        {
                            // A member's group with no matching address is kept when SigType is 0.
                            // For any other SigType, both the receive-group row and its
                            // channel-contact link are deleted.
                            if (int.Parse(sigtype) != 0)
                            {
                                str += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", recvRow["ZoneKnobID"], sigtype, recvRow["GroupId"]) + System.Environment.NewLine;
                                str += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", recvRow["ZoneKnobID"], recvRow["GroupId"], sigtype) + System.Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        // A group not linked to the member is removed for every SigType, together
                        // with its channel-contact row, where ZoneKnobID is used as ChannelID and
                        // GroupId as ContactID.
                        str += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", recvRow["ZoneKnobID"], sigtype, recvRow["GroupId"]) + System.Environment.NewLine;
                        str += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", recvRow["ZoneKnobID"], recvRow["GroupId"], sigtype) + System.Environment.NewLine;
                    }
                }
                // These four tables are loaded once and then filtered in memory with
                // DataTable.Select inside the channel loop.
                sql = string.Format("select * from tabAdvancedConvCHKnob;");
                System.Data.DataTable advanDt = oldDb.ExcDataTable(sql, "");
                sql = string.Format("select * from tabAdvancedChannelGroup;");
                System.Data.DataTable advanGroupDt = oldDb.ExcDataTable(sql, "");
                sql = string.Format("select * from tabGroupMembers_New;");
                System.Data.DataTable groupMemDt = oldDb.ExcDataTable(sql, "");
                sql = string.Format("select * from tabProtocolSetting;");
                System.Data.DataTable protocolDt = oldDb.ExcDataTable(sql, "");
                foreach (DataRow advanRow in advanDt.Rows)
                {
                    string channelMap = advanRow["ChannelID"].ToString();
                    int channelId = 0;
                    // Any advanced channel without a mapping aborts the whole conversion.
                    // Statements already collected are discarded because they have not been
                    // executed yet.
                    if (m_channelMap.ContainsKey(channelMap))
                    {
                        channelId = m_channelMap[channelMap];
                    }
                    else
                    {
                        return false;
                    }

                    // Finds the groups this member belongs to. For each one, the first
                    // tabAdvancedChannelGroup row for this channel and group goes into radioGList.
                    DataRow[] memGroupRows = groupMemDt.Rows.Count > 0 ? groupMemDt.Select(string.Format("MemberID='{0}'", memberIdSql)) : new DataRow[0];
                    List<DataRow> radioGList = new List<DataRow>();
                    foreach (DataRow groupMemRow in memGroupRows)
                    {
                        DataRow[] radioGrows = advanGroupDt.Rows.Count > 0 ? advanGroupDt.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelMap, groupMemRow["GroupID"].ToString())) : null;
                        if (null != radioGrows && radioGrows.Length > 0)
                        {
                            radioGList.Add(radioGrows[0]);
                        }
                    }
                    List<string> members = new List<string>();
                    // Gathers, without duplicates, every member of those channel groups, so the
                    // member being converted receives contacts for all members sharing a group
                    // with them on this channel.
                    foreach (DataRow groupRow in radioGList)
                    {
                        DataRow[] groupMemRow = groupMemDt.Rows.Count > 0 ? groupMemDt.Select(string.Format("GroupID ='{0}'", groupRow["GroupID"].ToString())) : null;
                        foreach (DataRow groupMem in groupMemRow)
                        {
                            string memId1 = groupMem["MemberID"].ToString();
                            if (!members.Contains(memId1))
                            {
                                members.Add(memId1);
                            }
                        }
                    }

                    foreach (string memId in members)
                    {
                        List<DataRow> availRadioGList = new List<DataRow>();
                        // For each such member, keeps only the channel groups from radioGList that
                        // they belong to. The highest protocol among those groups decides the
                        // signalling type of their contact on this channel.
                        DataRow[] memGroupRows1 = groupMemDt.Rows.Count > 0 ? groupMemDt.Select(string.Format("MemberID='{0}'", memId.Replace("'", "''"))) : null;
                        foreach (DataRow groupMem in memGroupRows1)
                        {
                            DataRow groupRow1 = radioGList.Find(delegate(DataRow row)
                            {
                                return row["GroupID"].ToString() == groupMem["GroupID"].ToString();
                            });
                            if (groupRow1 != null && !availRadioGList.Contains(groupRow1))
                            {
                                availRadioGList.Add(groupRow1);
                            }
                        }
                        // ProtocolType.None means no usable protocol was found, and the conversion
                        // is abandoned with false.
                        ProtocolType proto = GetHighestProtocolType(availRadioGList, protocolDt);
                        if (proto == ProtocolType.None)
                        {
                            return false;
                        }
                        // m_memberMap[memId] throws KeyNotFoundException for an unmapped member,
                        // which is rethrown by the outer catch.
                        string updateSql = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", channelId, m_memberMap[memId], (int)proto);
                        // Duplicates are detected by a plain text search of the script so far, so
                        // an identical insert is added only once.
                        if (!str.Contains(updateSql))
                        {
                            str += updateSql + System.Environment.NewLine;
                        }
                    }
                }

                #region 转换功能菜单 闪灯 功能状态
                // enableTable collects FunctionID/Enable pairs from several sources in order.
                // Later lookups take the first matching row, so earlier sources win when IDs
                // repeat.
                bool isEnableStr = false;
                DataTable enableTable = new DataTable();
                enableTable.Columns.Add("FunctionID");
                enableTable.Columns.Add("Enable");

                sql = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", memberIdSql);
                DataTable isMemberCustomed = oldDb.ExcDataTable(sql, "");
                // A row in tabCustomizedFunctionMember means the member has its own function list,
                // and only that list is copied. Otherwise the list is chosen by member type.
                isEnableStr = (null != isMemberCustomed && isMemberCustomed.Rows.Count > 0) ? true : false;
                if (isEnableStr)
                {
                    var enableSql = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", memberIdSql);
                    DataTable functionList = oldDb.ExcDataTable(enableSql, "");
                    foreach (DataRow row in functionList.Rows)
                    {
                        DataRow newRow = enableTable.NewRow();
                        newRow["FunctionID"] = row["FunctionID"];
                        newRow["Enable"] = row["Enable"];
                        enableTable.Rows.Add(newRow);
                    }
                }
                else
                {
                    sql = string.Format("select* from tabMember_New where MemberID ='{0}';", memberIdSql);
                    DataTable memberInfo = oldDb.ExcDataTable(sql, "");
                    if (null != memberInfo && memberInfo.Rows.Count > 0)
                    {
                        // Only Leader and Normal have a function list here; any other MemberType
                        // adds no member-level rows.
                        type_Identity identity = (type_Identity)Convert.ToInt32(memberInfo.Rows[0]["MemberType"]);
                        if (identity == type_Identity.Leader)
                        {
                            var leaderSql = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable leaderFun = oldDb.ExcDataTable(leaderSql, "");
                            foreach (DataRow row in leaderFun.Rows)
                            {
                                DataRow newRow = enableTable.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                enableTable.Rows.Add(newRow);
                            }
                        }
                        else if (identity == type_Identity.Normal)
                        {
                            var normalSql = "SELECT * FROM tabMemberFunctionList;";
                            DataTable normalFun = oldDb.ExcDataTable(normalSql, "");
                            foreach (DataRow row in normalFun.Rows)
                            {
                                DataRow newRow = enableTable.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                enableTable.Rows.Add(newRow);
                            }
                        }
                    }
                }

                // The engineer function list is restricted to IDs from the repository that come
                // after the last ID 205. For example, IDs 10, 205, 30, 40 give "30,40", and 205
                // itself is never included.
                IBaseDataRepository repository = new BaseDataRepository();
                List<U4FunctionEntity> functions = repository.GetAllFunctions();
                string whereIsStandardFun = "";
                functions.ForEach(delegate(U4FunctionEntity fun)
                {
                    int fucnId = fun.FunctionID;
                    if(205 == fucnId)
                    {
                        //将之前加入的先销毁
                        whereIsStandardFun = "";
                    }
                    else
                    {
                        whereIsStandardFun += fucnId + ",";
                    }
                });
                // An empty ID list becomes WHERE 1<>1, so no engineer function rows are read,
                // instead of producing an invalid IN ().
                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(','));
                }
                else
                {
                    whereIsStandardFun = " WHERE 1<>1";
                }
                var newfunctionSql = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                DataTable newfunction = m_engineerDb.ExcDataTable(newfunctionSql, "");

                // Engineer rows are appended after the member-level rows, so they only decide the
                // Enable value for IDs the member lists did not contain.
                foreach (DataRow row in newfunction.Rows)
                {
                    DataRow newRow = enableTable.NewRow();
                    newRow["FunctionID"] = row["FunctionID"];
                    newRow["Enable"] = row["Enable"];
                    enableTable.Rows.Add(newRow);
                }
                #endregion

                #region 转换功能菜单，功能设置

                string newMfgProSql = "";
                newMfgProSql = string.Format("select * from tabMfgProductCode;");
                System.Data.DataTable newMfgProDt = m_engineerDb.ExcDataTable(newMfgProSql, "");
                // Each helper receives the product-code table and the combined enable table, and
                // returns SQL text that is appended in this order to the same script.
                str += convertMenu(newMfgProDt, enableTable);
                str += convertFunctionStatus(newMfgProDt, enableTable);
                str += convertFunctionSetting(newMfgProDt, enableTable);
                str += convertOtaMenu(newMfgProDt, enableTable);
                str += convertSpecialMenu(newMfgProDt, enableTable);
                str += convertEnablePassiveWSFunctions(newMfgProDt, enableTable);
                // Debug-entry parameters are read straight from the source database file rather
                // than from enableTable.
                str += convertDebugEntryParam(m_ppsDbFile);

                //DRS区域
                bool bDRSZoneEnable = false;
                // The first row for FunctionID 141 decides whether zone 1025 is kept. A missing
                // row, or an Enable of 0 or less, deletes that zone.
                DataRow[] rowsDrsFunc = enableTable.Select(string.Format("FunctionID='{0}'", 141));
                if (null != rowsDrsFunc && rowsDrsFunc.Count() > 0)
                {
                    // Convert.ToInt32 on the Enable text throws for a non-numeric value, and that
                    // exception is rethrown by the outer catch.
                    bDRSZoneEnable = (Convert.ToInt32(rowsDrsFunc[0]["Enable"].ToString()) > 0);
                }
                else
                {
                    bDRSZoneEnable = false;
                }
                if (!bDRSZoneEnable)
                {
                    str += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + System.Environment.NewLine;
                }

                //PTD对讲
                bool bPTDZoneEnable = false;
                // FunctionID 161 controls zone 1100 in the same way: the zone is deleted unless
                // the first matching row has Enable greater than 0.
                DataRow[] rowsPtdFunc = enableTable.Select(string.Format("FunctionID='{0}'", 161));
                if (null != rowsPtdFunc && rowsPtdFunc.Count() > 0)
                {
                    bPTDZoneEnable = (Convert.ToInt32(rowsPtdFunc[0]["Enable"].ToString()) > 0);
                }
                else
                {
                    bPTDZoneEnable = false;
                }
                if (!bPTDZoneEnable)
                {
                    str += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + System.Environment.NewLine;
                }

                #endregion

                // Adds one receive-behaviour row for the member's mapped ID, with ChId 0,
                // VoiceStorage 1, SigType -1 and the alert mode computed earlier.
                str += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", 0, id, 0, 0, alertMode, 1, -1) + System.Environment.NewLine;


                #region 转换BLE
                // BLE settings come from BLEBiz, not from the source database. The table is
                // emptied and exactly one row is written, so repeating the conversion does not
                // stack rows.
                BLEBiz bleBiz = new BLEBiz();
                BLESetting settting = bleBiz.getBLESetting();
                str += string.Format("Delete from tabBleParamSetting;") + System.Environment.NewLine;
                // Of the inserted values, only BleName has its quotes doubled; BleFwVer goes into
                // a quoted literal unchanged.
                str += string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});",
                    settting.BlePair,settting.UserSettingAdvertiseStatus,settting.BleFwVer,settting.BleName.Replace("'", "''"),settting.BleAdvertiseTime)
                    + System.Environment.NewLine;
                #endregion

                // Wrapping the script in BEGIN/COMMIT makes SQLite apply every collected statement
                // together as one transaction.
                str = "BEGIN;" + str + "COMMIT;";

                try
                {
                    // A failure here returns false after disposing; the finally block then calls
                    // Dispose on the same object again.
                    u4privateDb.ExeNonQuery(str);
                }
                catch (Exception e)
                {
                    u4privateDb.Dispose();
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                // The rethrow happens after the finally block has disposed u4privateDb.
                throw exc;
            }
            finally
            {
                u4privateDb.Dispose();
            }
        }

        /// <summary>
        /// Builds the public-database script from the helper converters, each reading m_ppsDbFile.
        /// Execution happens only after every helper has succeeded, so any failure returns false
        /// with no writes.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            // The database object is created before the helpers run, and it is disposed only on
            // the paths that reach execution.
            SQLiteDataBase db = new SQLiteDataBase(u4publicDbFile);

            // The script is accumulated in a StringBuilder. Each helper fills its own string,
            // which is appended later in a fixed order.
            StringBuilder str_all = new StringBuilder();
            string errLog = "";
            str_all.Append("BEGIN;");

            string str_contact = "";
            // Every helper reports failure through its return value. errLog is passed by reference
            // to each one but is not read afterwards here.
            if (!convertContactsAndAddress(m_ppsDbFile, ref str_contact, ref errLog))
            {
                return false;
            }
            string str_zoneAndMode = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref str_zoneAndMode, ref errLog))
            {
                return false;
            }
            string str_singleCH = "";
            if (!convertSingleCH(m_ppsDbFile, ref str_singleCH, ref errLog))
            {
                return false;
            }
            // The single-channel RX setting conversion has no failure result and always
            // contributes its returned text.
            string str_singleChRxsa = convertSingleChannelRxSa(m_ppsDbFile);
            string str_advancedCH = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref str_advancedCH, ref errLog))
            {
                return false;
            }
            string str_p25 = "";
            if (!convertP25Trunking(m_ppsDbFile, ref str_p25, ref errLog))
            {
                return false;
            }
            string str_multichScan = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref str_multichScan, ref errLog))
            {
                return false;
            }
            string str_allbandScan = "";
            if (!convertAllBandScan(m_ppsDbFile, ref str_allbandScan, ref errLog))
            {
                return false;
            }

            string str_Menu = "";
            string str_Function = "";

            if (!convertFunction(m_ppsDbFile, ref str_Function, ref errLog))
            {
                return false;
            }
            string str_G4Function = "";
            if (!convertG4Function(m_ppsDbFile, ref str_G4Function, ref errLog))
            {
                return false;
            }
            string str_DetailScreenItem = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref str_DetailScreenItem, ref errLog))
            {
                return false;
            }
            string str_ManualAck = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref str_ManualAck, ref errLog))
            {
                return false;
            }

            // The append order sets the order in which statements run inside the transaction:
            // contacts and zones first, then channels, trunking, scans and function data.
            str_all.Append(str_contact);
            str_all.Append(str_zoneAndMode);
            str_all.Append(str_singleCH);
            str_all.Append(str_singleChRxsa);
            str_all.Append(str_advancedCH);
            str_all.Append(str_p25);
            str_all.Append(str_multichScan);
            str_all.Append(str_allbandScan);
            str_all.Append(str_Menu);
            str_all.Append(str_Function);
            str_all.Append(str_G4Function);
            str_all.Append(str_DetailScreenItem);
            str_all.Append(str_ManualAck);
            str_all.Append("COMMIT;");
            try
            {
                // One ExeNonQuery runs the whole BEGIN…COMMIT script. On an exception the database
                // is disposed and false is returned.
                db.ExeNonQuery(str_all.ToString());
            }
            catch (Exception e)
            {
                db.Dispose();
                return false;
            }
            // Normal completion disposes the database before reporting success.
            db.Dispose();

            return true;
        }

    }

}
