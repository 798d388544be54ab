/*
 * Converts programming data from the source SQLite database at m_ppsDbFile, plus function and
 * product tables from m_engineerDb, into SQL scripts for U4 private and public SQLite databases.
 * convertPrivate handles one member's private database and convertPublic handles the shared public
 * database. Each builds a single script by appending statements in order, wraps it in BEGIN/COMMIT
 * and runs it with one ExeNonQuery call. Both rely on base-class state: m_memberMap and
 * m_channelMap translate source member and channel IDs to target integer IDs, and the convert*
 * helpers return script text. When either method returns false before the execute step, no part of
 * its script has been run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelsaVan.Business;
using ValnoLia.U3.SQLite;
using PelsaVan.Business.Common;
using PelsaVan.DataRepository;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P17 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// 将01P.17私有参数写入u4数据库
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            // The source handle stays open for the whole method, because later reads alternate
            // between the source (member, group and channel tables) and the target private
            // database (groups and contact addresses).
            SQLiteDataBase db = new SQLiteDataBase(this.m_ppsDbFile);
            if (null ==db)
            {
                return false;
            }
            SQLiteDataBase u4privateDb = new SQLiteDataBase(u4privateDbFile);
            if (null ==u4privateDb)
            {
                return false;
            }

            try
            {
                // A member missing from m_memberMap gives false before anything is queued. The
                // mapped integer is the member's own contact ID in the target, and it is reused
                // below as the tabMyContact ID, the PrivateId filter and the RadioID.
                if (!m_memberMap.ContainsKey(memberId)) { return false; }
                int tabMyContactId = m_memberMap[memberId];
                // Apostrophes are doubled so the ID can sit inside single-quoted SQL literals; for
                // example O'Neil becomes O''Neil.
                string safeMemberId = memberId.Replace("'", "''");
                // 1. tabMyContact
                string cmd = "";
                // Statements are only collected here, each followed by a newline. Nothing runs
                // until the end, so the order of text in cmd is the order of execution.
                cmd += string.Format("insert into tabMyContact(ID) values('{0}');",tabMyContactId) + Environment.NewLine;

                // 2. tabRadioBaseSetting
                string sql = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", safeMemberId);
                DataTable memberTable = db.ExcDataTable(sql, "");
                int AlertModeId = 0;
                if (null !=memberTable && memberTable.Rows.Count>0)
                {
                    // AlertMode is stored one higher in the source than the value written later to
                    // tabRecvBehaviorByContactID, so a stored 3 becomes 2. If no member row is
                    // found, AlertModeId stays 0 and no RadioNo update is queued.
                    AlertModeId = Convert.ToInt32(memberTable.Rows[0]["AlertMode"])-1;
                    // An empty device ID is written as ''. The update has no WHERE clause, so it
                    // sets RadioNo on every row of tabRadioBaseSetting.
                    string str = string.IsNullOrEmpty(memberTable.Rows[0]["UserDeviceID"].ToString()) ? (""):(memberTable.Rows[0]["UserDeviceID"].ToString().Replace("'","''"));
                    cmd += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", str) + Environment.NewLine;
                }

                // 3.tabRecvGroupList
                sql = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};",tabMyContactId);
                // The map works as a set of the groups whose PrivateId is this member's contact,
                // and every value is tabMyContactId. A GroupId that appears twice makes Add throw,
                // and that exception leaves the method.
                DataTable mygroupTable = u4privateDb.ExcDataTable(sql, "");
                Dictionary<int, int> m_group_my_map = new Dictionary<int, int>();
                foreach (DataRow mydr in mygroupTable.Rows)
                {
                    m_group_my_map.Add(int.Parse(mydr["GroupId"].ToString()), tabMyContactId);
                }

                sql = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                // Addresses of IDType 2 contacts are keyed as "ContactID_SignalingType", so
                // contact 12 with signaling type 3 gives "12_3". A repeated key makes Add throw.
                DataTable groupTable = u4privateDb.ExcDataTable(sql, "");
                Dictionary<string, string> m_group_tgron_map = new Dictionary<string, string>();
                foreach (DataRow dr in groupTable.Rows)
                {
                    string key = dr["ContactID"].ToString() + "_" + dr["SignalingType"].ToString();
                    m_group_tgron_map.Add(key, dr["Address"].ToString());
                }

                sql = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                // Rows with GroupId 65535 are excluded by the query, so this loop never changes or
                // deletes them.
                DataTable rcvGroupTable = u4privateDb.ExcDataTable(sql, "");
                string sigtype;
                int sig_int;
                string groupid;
                foreach (DataRow dr in rcvGroupTable.Rows)
                {
                    sigtype = dr["SigType"].ToString();
                    sig_int = Convert.ToInt32(sigtype);
                    groupid = dr["GroupId"].ToString();
                    // Each row has three outcomes. An owned group with a known address gets that
                    // address appended. An owned group without an address is deleted unless its
                    // SigType is 0. A group not owned by this member is deleted whatever its
                    // SigType.
                    if (m_group_my_map.ContainsKey(int.Parse(groupid)))
                    {
                        string key = groupid + "_" + sigtype;
                        if (m_group_tgron_map.ContainsKey(key))
                        {
                            // SQLite's || concatenates, so the address is added to what GroupAddr
                            // already holds rather than replacing it. The row is matched by
                            // ZoneKnobID, SigType and GroupId.
                            cmd += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';", m_group_tgron_map[key].Replace("'", "''"),dr["ZoneKnobID"], sig_int,dr["GroupId"]) + Environment.NewLine;
                        }
                        else
                        {
                            if (int.Parse(sigtype) != 0)
                            {//地址不从通信簿查找出来的，并且不是analog信道删除
                                cmd += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", dr["ZoneKnobID"],sigtype, dr["GroupId"]) + Environment.NewLine;
                                // The matching tabContactOfChan link is removed with the receive
                                // entry, using ZoneKnobID as ChannelID and GroupId as ContactID.
                                // These deletes come earlier in cmd than the tabContactOfChan
                                // inserts built below.
                                cmd += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", dr["ZoneKnobID"], dr["GroupId"], sigtype) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {//不是tabMyContact的GroupID也删除
                        cmd += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", dr["ZoneKnobID"], sigtype, dr["GroupId"]) + Environment.NewLine;
                        cmd += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", dr["ZoneKnobID"], dr["GroupId"],sigtype) + Environment.NewLine;
                    }
                }
                // 插入通话组的成员
                sql = string.Format("select * from tabAdvancedConvCHKnob;");
                // The four source tables are loaded once and then filtered in memory with
                // DataTable.Select for each channel.
                DataTable ChannelTable = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabAdvancedChannelGroup;");
                DataTable ChannelGroupTable = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabGroupMembers_New;");
                DataTable GroupMemberTable = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabProtocolSetting;");
                DataTable Protocoltable = db.ExcDataTable(sql, "");
                foreach (DataRow dr in ChannelTable.Rows)
                {
                    string ChannelId = dr["ChannelID"].ToString();
                    int u4ChannelId = 0;
                    // A channel with no mapping aborts the whole conversion with false. No
                    // statement runs, and the finally block still disposes the target database.
                    if (m_channelMap.ContainsKey(ChannelId))
                    {
                        u4ChannelId = m_channelMap[ChannelId];
                    }
                    else
                    {
                        return false;
                    }

                    // GroupMemberTable.Select is skipped only when the table is empty, and then
                    // the result is an empty array, so the foreach below does nothing.
                    DataRow[] MyListMemberId = GroupMemberTable.Rows.Count > 0 ? (GroupMemberTable.Select(string.Format("MemberID='{0}'", safeMemberId))) : new DataRow[0];
                    List<DataRow> ChannelMemberIds = new List<DataRow>();
                    foreach (DataRow groupDr in MyListMemberId)
                    {
                        // For each group the member belongs to, only the first
                        // tabAdvancedChannelGroup row for this channel is kept. The result is the
                        // member's groups that are attached to this channel.
                        DataRow[] channelDr = ChannelGroupTable.Rows.Count > 0 ? (ChannelGroupTable.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", ChannelId, groupDr["GroupID"].ToString()))) : null;
                        if (channelDr != null && channelDr.Length > 0)
                        {
                            ChannelMemberIds.Add(channelDr[0]);
                        }
                    }

                    List<string> MemberIds = new List<string>();
                    foreach (DataRow ChannelMemberId in ChannelMemberIds)
                    {
                        // memberDrs can be null only when GroupMemberTable is empty, and then
                        // ChannelMemberIds is empty, so this body never runs. It gathers the
                        // distinct members of those groups: groups A{m1,m2} and B{m2,m3} give m1,
                        // m2 and m3.
                        DataRow[] memberDrs = GroupMemberTable.Rows.Count > 0 ? (GroupMemberTable.Select(string.Format("GroupID ='{0}'", ChannelMemberId["GroupID"].ToString()))) : null;
                        foreach (DataRow memberDr in memberDrs)
                        {
                            string MemberId = memberDr["MemberID"].ToString();
                            if (!MemberIds .Contains(MemberId))
                            {
                                MemberIds.Add(MemberId);
                            }
                        }
                        
                    }

                    foreach(string MemeberId in MemberIds)
                    {
                        string memeberId = MemeberId;
                        List<DataRow> groupIdList = new List<DataRow>();
                        // Every ID here came from GroupMemberTable, so the table is non-empty and
                        // the Select result is never null. Each member is matched to the
                        // channel-group rows of its own groups, with duplicate rows skipped by
                        // reference.
                        DataRow[] groupMemberDrs = GroupMemberTable.Rows.Count > 0 ? (GroupMemberTable.Select(string.Format("MemberID='{0}'", memeberId.Replace("'", "''")))) : null;
                        foreach (DataRow groupMemberDr in groupMemberDrs)
                        {
                            DataRow DrinChannelGroup = ChannelMemberIds.Find(
                                delegate(DataRow item)
                                {
                                    if (item["GroupID"].ToString() == groupMemberDr["GroupID"].ToString())
                                    { return true; }
                                    else
                                    { return false; }
                                }
                                );
                            if (null != DrinChannelGroup)
                            {
                                if (!groupIdList.Contains(DrinChannelGroup))
                                {
                                    groupIdList.Add(DrinChannelGroup);
                                }
                            }
                        }

                    // GetHighestProtocolType derives a protocol from the member's channel groups
                    // and Protocoltable, and its value becomes the SignalingType of the link. A
                    // result of None aborts with false.
                    ProtocolType protocolType = GetHighestProtocolType(groupIdList, Protocoltable);
                        if (protocolType == ProtocolType.None)
                        {
                            return false;
                        }
                        // m_memberMap[MemeberId] throws KeyNotFoundException for a group member
                        // with no mapping, and that exception leaves the method. The Contains test
                        // scans the whole script and skips a statement identical to one already
                        // queued.
                        string substr = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", u4ChannelId, m_memberMap[MemeberId], (int)protocolType);
                        if (!cmd.Contains(substr))
                        {
                            cmd += substr + Environment.NewLine;
                        }
                    }
                }

                // 4. 保存 功能 操作，该处开始和需求不同，按标准功能设置定制
                bool iscustomized = false;
                // actionTable gathers FunctionID/Enable pairs, and every convert* helper below
                // reads it. Customized or standard rows go in first and engineer-database rows
                // after them, so one FunctionID can appear more than once.
                DataTable actionTable = new DataTable();
                actionTable.Columns.Add("FunctionID");
                actionTable.Columns.Add("Enable");

                // 定制
                sql = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", safeMemberId);
                DataTable customTable = db.ExcDataTable(sql, "");
                // Any matching row in tabCustomizedFunctionMember selects the member's customized
                // list. Otherwise the standard list for the member's type is used.
                iscustomized = (null != customTable && customTable.Rows.Count > 0);                
                if (iscustomized)
                {
                    // 取定制设置信息
                    string sql_custom = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", safeMemberId);
                    DataTable custom_functions = db.ExcDataTable(sql_custom, "");
                    foreach (DataRow custom_function in custom_functions.Rows)
                    {
                        DataRow action = actionTable.NewRow();
                        action["FunctionID"] = custom_function["FunctionID"];
                        action["Enable"] = custom_function["Enable"];
                        actionTable.Rows.Add(action);
                    }
                }
                else
                {
                    // 取标准设置信息
                    sql = string.Format("select* from tabMember_New where MemberID ='{0}';", safeMemberId);
                    memberTable = db.ExcDataTable(sql, "");
                    if (null != memberTable && memberTable.Rows.Count > 0)
                    {
                        // Only Leader and Normal have standard lists. Any other member type adds
                        // no standard rows.
                        Business.type_Identity memberType = (Business.type_Identity)Convert.ToInt32(memberTable.Rows[0]["MemberType"]);
                        if (memberType == Business.type_Identity.Leader)
                        {
                            string sql_standard = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable standard_function = db.ExcDataTable(sql_standard, "");
                            foreach (DataRow dr in standard_function.Rows)
                            {
                                DataRow action = actionTable.NewRow();
                                action["FunctionID"] = dr["FunctionID"];
                                action["Enable"] = dr["Enable"];
                                actionTable.Rows.Add(action);
                            }
                        }
                        else if(memberType == Business.type_Identity.Normal)
                        {
                            string sql_standard = "SELECT * FROM tabMemberFunctionList;";
                            DataTable standard_function = db.ExcDataTable(sql_standard, "");
                            foreach (DataRow dr in standard_function.Rows)
                            {
                                DataRow action = actionTable.NewRow();
                                action["FunctionID"] = dr["FunctionID"];
                                action["Enable"] = dr["Enable"];
                                actionTable.Rows.Add(action);
                            }
                        }
                    }
                }

                //后台功能需要导入CPS
                IBaseDataRepository repository = new BaseDataRepository();
                List<U4FunctionEntity> functionList = repository.GetAllFunctions();
                string whereIsStandardFun = "";
                // The repository function IDs are joined into a comma list, so IDs 5 and 9 give "
                // WHERE 1=1 AND FunctionID IN (5,9) ". An empty list gets an always-false
                // condition, which returns no rows instead of producing an invalid "IN ()".
                functionList.ForEach(delegate(U4FunctionEntity fun1)
                {
                    whereIsStandardFun+=fun1.FunctionID+",";
                });
                if(!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    whereIsStandardFun=string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ",whereIsStandardFun.TrimEnd(new char[] { ',' }));
                }
                else
                {
                    whereIsStandardFun=" WHERE 1<>1";//永假
                }
                string sql_function = string.Format("SELECT * FROM tabFunctionList {0};",whereIsStandardFun);
                // These rows come from m_engineerDb, not the source database, and are appended
                // after the customized or standard rows.
                DataTable functionTable = m_engineerDb.ExcDataTable(sql_function, "");
                
                foreach (DataRow dr in functionTable.Rows)
                {
                    DataRow action = actionTable.NewRow();
                    action["FunctionID"] = dr["FunctionID"];
                    action["Enable"] = dr["Enable"];
                    actionTable.Rows.Add(action);
                }

                // 5.0 菜单
                string strMfgProduct = "";                
                strMfgProduct = string.Format("select * from tabMfgProductCode;");
                // The product code table is passed with actionTable to each helper below. Each
                // helper returns script text, which is appended in this fixed order.
                DataTable dtMfgProduct = m_engineerDb.ExcDataTable(strMfgProduct, "");

                cmd += convertMenu(dtMfgProduct, actionTable);

                // 5.1 功能开关控制设置
                cmd += convertFunctionStatus(dtMfgProduct, actionTable);

                // 5.2 功能设置
                cmd += convertFunctionSetting(dtMfgProduct, actionTable);

                // 5.3 OTA菜单
                cmd += convertOtaMenu(dtMfgProduct, actionTable);

                // 5.4 特殊菜单
                cmd += convertSpecialMenu(dtMfgProduct, actionTable);


                // 5.5 enable the functions of passive wavesideband
                cmd += convertEnablePassiveWSFunctions(dtMfgProduct, actionTable);
                
                //5.6 debug entry param
                cmd += convertDebugEntryParam(this.m_ppsDbFile);

                // 5.7 控制区域
                bool zone_Visiable = false;
                // Select returns rows in insertion order, so if FunctionID 141 appears twice the
                // earlier customized or standard row decides. If the function is missing or its
                // Enable is 0 or less, tabZone row 1025 is deleted. A non-numeric Enable makes
                // Convert.ToInt32 throw.
                DataRow[] zone_rows = actionTable.Select(string.Format("FunctionID='{0}'", 141));
                if (null != zone_rows && zone_rows.Count() > 0)
                {
                    zone_Visiable = (Convert.ToInt32(zone_rows[0]["Enable"].ToString()) > 0);
                }
                else
                {
                    zone_Visiable = false;
                }
                if(!zone_Visiable)
                {
                    cmd += string.Format("DELETE FROM tabZone WHERE ID='{0}';",1025) + Environment.NewLine;
                }

                bool history_Visiable = false;
                // The same rule applies to FunctionID 161, which controls the deletion of tabZone
                // row 1100.
                DataRow[] history_rows = actionTable.Select(string.Format("FunctionID='{0}'", 161));
                if (null != history_rows && history_rows.Count() > 0)
                {
                    history_Visiable = (Convert.ToInt32(history_rows[0]["Enable"].ToString()) > 0);
                }
                else
                {
                    history_Visiable = false;
                }
                if (!history_Visiable)
                {
                    cmd += string.Format("DELETE FROM tabZone WHERE ID='{0}';",1100) + Environment.NewLine;
                }

                //24, 将radioID,田单位id,灵敏度,静噪,音量，sigtype 写入所有频道
                cmd += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",0, tabMyContactId, 0, 0, AlertModeId,1,-1) + Environment.NewLine;

                //25,Bluetooth
                BLEBiz bleBiz = new BLEBiz();
                // Bluetooth values come from BLEBiz rather than from either database. Clearing the
                // table first leaves exactly this one row once the script has run.
                BLESetting bleSetting = bleBiz.getBLESetting();

                cmd += string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;
                cmd += string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});", bleSetting.BlePair, bleSetting.UserSettingAdvertiseStatus,bleSetting.BleFwVer, bleSetting.BleName.Replace("'","''"), bleSetting.BleAdvertiseTime) + Environment.NewLine;

                //End
                cmd = "BEGIN;" + cmd + "COMMIT;";

                try
                {
                    // A failure while running the script is returned as false rather than thrown.
                    u4privateDb.ExeNonQuery(cmd);
                }
                catch (Exception ex)
                {
                    u4privateDb.Dispose();
                    return false;
                }
            
            }
            catch (Exception ex)
            {
                // Exceptions raised while building the script, such as parse errors, duplicate
                // dictionary keys or missing map keys, are rethrown to the caller. The finally
                // block still disposes the target database.
                throw ex;
            }
            finally
            {
                u4privateDb.Dispose();
            }

            // True is reached only after the whole script ran without an exception.
            return true;
        }


        /// <summary>
        /// 将01P.17的区域CH参数写入U4数据库
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            // Each converter fills its own command string through ref and returns false to abort.
            // The first false returns before anything is executed. sqlHeader is passed to every
            // converter in turn, so each one receives whatever the previous one left in it, but
            // its final value is not added to the script.
            SQLiteDataBase u4publicDb = new SQLiteDataBase(u4publicDbFile);
            StringBuilder sbHeader = new StringBuilder();
            string sqlHeader = "";
            sbHeader.Append("BEGIN;");

            //01P.4->01P.18  ContactAddress,ContactNames,
            string cmd_ContactsAddress = "";
            if (!convertContactsAndAddress(this.m_ppsDbFile, ref cmd_ContactsAddress,ref sqlHeader))
            {
                return false;
            }

            //zone,CH area,      
            string cmd_ZoneAndReceivingModes = "";
            if (!convertZoneAndReceivingMode(this.m_ppsDbFile, ref cmd_ZoneAndReceivingModes, ref sqlHeader))
            {
                return false;
            }

            //01P.4->01P.18  SinglecCHTabg  
            string cmd_SingleCH = "";
            if (!convertSingleCH(this.m_ppsDbFile, ref cmd_SingleCH, ref sqlHeader))
            {
                return false;
            }

            // Unlike the other converters, this one returns its text directly and has no failure
            // result.
            string cmd_SingleChannelRxSa = convertSingleChannelRxSa(this.m_ppsDbFile);

            string cmd_AdvancedCHKnob = "";
            if (!convertAdvancedCH(this.m_ppsDbFile, ref cmd_AdvancedCHKnob,ref sqlHeader))
            {
                return false;
            }

            string cmd_P25Options = "";
            if (!convertP25Trunking(this.m_ppsDbFile, ref cmd_P25Options,ref sqlHeader))
            {
                return false;
            }

            //01P.4->01P.18 MultiChannelScanTab
            string cmd_MultiCHScan = "";
            if (!convertMultiCHScan(this.m_ppsDbFile, ref cmd_MultiCHScan,ref sqlHeader))
            {
                return false;
            }

            //01P.4->01P.18 AllBandScanTab
            string cmd_AllBandScan = "";
            if (!convertAllBandScan(this.m_ppsDbFile, ref cmd_AllBandScan,ref sqlHeader))
            {
                return false;
            }

            // 从这里开始，08A区别改变
            string cmd_Radio = "";

            string cmd_Function = "";
            if (!convertFunction(this.m_ppsDbFile, ref cmd_Function,ref sqlHeader))
            {
                return false;
            }

            string cmd_G4Function = "";
            if (!convertG4Function(this.m_ppsDbFile,ref cmd_G4Function,ref sqlHeader))
            {
                return false;
            }

            string cmd_DetailScreenItem = "";
            if (!convertDetailScreenItem(this.m_ppsDbFile, ref cmd_DetailScreenItem,ref sqlHeader))
            {
                return false;
            }

            string cmd_DispatchCenterManualAck = "";
            if (!convertDispatchCenterManualAck(this.m_ppsDbFile, ref cmd_DispatchCenterManualAck,ref sqlHeader))
            {
                return false;
            }

            // The pieces go between BEGIN and COMMIT in this fixed order, which also sets the
            // order in which their statements run inside the transaction.
            sbHeader.Append(cmd_ContactsAddress);
            sbHeader.Append(cmd_ZoneAndReceivingModes);
            sbHeader.Append(cmd_SingleCH);
            sbHeader.Append(cmd_SingleChannelRxSa);
            sbHeader.Append(cmd_AdvancedCHKnob);
            sbHeader.Append(cmd_P25Options);
            sbHeader.Append(cmd_MultiCHScan);
            sbHeader.Append(cmd_AllBandScan);
            sbHeader.Append(cmd_Radio);
            sbHeader.Append(cmd_Function);
            
            sbHeader.Append(cmd_G4Function);
            sbHeader.Append(cmd_DetailScreenItem);
            sbHeader.Append(cmd_DispatchCenterManualAck);
            sbHeader.Append("COMMIT;");
            try
            {
                // The whole public script runs in one call. An exception disposes the database and
                // returns false, and success disposes it and returns true.
                u4publicDb.ExeNonQuery(sbHeader.ToString());
            }
            catch (Exception ex)
            {
                u4publicDb.Dispose();
                return false;
            }
            u4publicDb.Dispose();
            return true;
        }
    }
}
