/*
 * Converts one parameter set into U4 databases: convertPrivate builds the per-member script for a
 * private database and convertPublic assembles the shared script for a public database. Both
 * collect SQL text first and run it once between BEGIN and COMMIT, returning false when a mapping
 * is missing, a step fails or execution throws. convertPrivate reads the member's records from
 * m_ppsDbFile, existing rows from the private target, and standard function states from
 * m_engineerDb. It depends on m_memberMap and m_channelMap already holding the member and every
 * knob channel. convertPublic calls its converters in a fixed order, sharing groupDefMemMap among
 * them by ref, then appends their scripts in that same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ValnoLia.U3.SQLite;
using PelsaVan.Business;
using PelsaVan.DataRepository;
using ValnoLia.U4Bus.Flazh;

namespace PelsaVan.Programming.version
{
    // 1.4.x(1.4.0/1.4.5) 升级 U4
    public partial class PPSU4ParamConverter_01P14 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Returns false if memberId has no entry in m_memberMap, if any channel in
        /// tabAdvancedConvCHKnob is missing from m_channelMap, or if a member's groups resolve to
        /// ProtocolType.None. It also returns false if running the script fails. No statement
        /// reaches the private database until the final ExeNonQuery.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);
            if (ppsDb == null)
                return false;

            SQLiteDataBase privateDb = new SQLiteDataBase(u4privateDbFile);
            if (privateDb == null)
                return false;

            try
            {
                // One filter instance is shared: each GroupIdMatcher points to it through parent,
                // and later it gathers standard function IDs through AppendFunctionId.
                PPSU4ParamConverter_01P14.StandardFunctionFilter filter = new PPSU4ParamConverter_01P14.StandardFunctionFilter();

                if (!m_memberMap.ContainsKey(memberId))
                    return false;

                // Doubling single quotes lets the ID sit inside a quoted SQL literal, so O'Neil
                // becomes O''Neil.
                string memberIdSql = memberId.Replace("'", "''");
                // memberIdBin is the numeric target ID for this member; it serves as the contact
                // ID in tabMyContact, the PrivateId filter and the RadioID of the receive behavior
                // row.
                int memberIdBin = m_memberMap[memberId];
                //绑定一个通讯录作为个呼对象 通讯录ID不易被修改
                string strSql = "";
                // strSql accumulates every statement in order; later steps check and append to
                // this same text.
                strSql += string.Format("insert into tabMyContact(ID) values('{0}');", memberIdBin) + Environment.NewLine;
                
                string querySql = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", memberIdSql);
                DataTable alertMode = ppsDb.ExcDataTable(querySql, "");
                int nRecvMode = 0;
                if (alertMode != null && alertMode.Rows.Count > 0)
                {
                    // AlertMode is shifted down by one, so a stored 2 becomes nRecvMode 1; with no
                    // member row nRecvMode stays 0 and RadioNo is left untouched.
                    nRecvMode = Convert.ToInt32(alertMode.Rows[0]["AlertMode"]) - 1;
                    // An empty UserDeviceID gives an empty RadioNo; the update has no WHERE, so
                    // every tabRadioBaseSetting row receives it.
                    string radioNo = string.IsNullOrEmpty(alertMode.Rows[0]["UserDeviceID"].ToString()) ? "" : alertMode.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    strSql += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", radioNo) + Environment.NewLine;
                }

                // Groups in the private database bound to this member's ID; only the keys of
                // prvRadioMap are consulted later, the values all equal memberIdBin.
                querySql = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", memberIdBin);
                DataTable prvRadios = privateDb.ExcDataTable(querySql, "");
                Dictionary<int, int> prvRadioMap = new Dictionary<int, int>();
                foreach (DataRow row in prvRadios.Rows)
                {
                    // Dictionary.Add throws on a repeated GroupId, which propagates out of the
                    // method.
                    prvRadioMap.Add(int.Parse(row["GroupId"].ToString()), memberIdBin);
                }

                //读取通讯录和私有呼叫ID对应关系
                querySql = string.Format("select ContactID,SignalingType,Address " +
                                        "from tabContactAddr as a,tabContacts as b " +
                                        "where a.ContactID = b.ID and IDType =2 ;");
                // Only IDType 2 addresses are read; keys join contact ID and signaling type, so
                // contact 12 with type 3 becomes "12_3".
                DataTable contacts = privateDb.ExcDataTable(querySql, "");
                Dictionary<string, string> contactMap = new Dictionary<string, string>();
                foreach (DataRow row in contacts.Rows)
                {
                    string key = row["ContactID"].ToString() + "_" + row["SignalingType"].ToString();
                    contactMap.Add(key, row["Address"].ToString());
                }

                //私有呼叫 个呼写入个呼对象
                querySql = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr " + 
                                        "from tabRecvGroupList where GroupId <> 65535;");
                // Rows with GroupId 65535 are left out of the clean-up below and stay as they are.
                DataTable recvGroups = privateDb.ExcDataTable(querySql, "");
                foreach (DataRow row in recvGroups.Rows)
                {
                    string sigType =row["SigType"].ToString();
                    int sigTypeInt = Convert.ToInt32(sigType);

                    string groupId = row["GroupId"].ToString();
                    // A group bound to this member either gets its contact address or, for a
                    // non-zero signal type with no address, is removed; SigType 0 rows without an
                    // address are kept unchanged.
                    if(prvRadioMap.ContainsKey(int.Parse(groupId)))
                    {
                        string key = groupId + "_" + sigType;
                        if (contactMap.ContainsKey(key))
                        {
                            // SQLite || appends the contact address to the existing GroupAddr
                            // text, e.g. '' plus '1001' gives '1001'.
                            strSql += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' " +
                                "where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';",
                                contactMap[key].Replace("'", "''"), row["ZoneKnobID"], sigTypeInt, row["GroupId"]) + Environment.NewLine;
                        }
                        else
                        {
                            //不更新DTMF对象
                            if (int.Parse(sigType) != 0)
                            {
                                // The receive-group row and the matching channel-contact link are
                                // removed together so no link is left pointing at a dropped entry.
                                strSql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                                    row["ZoneKnobID"], sigType, row["GroupId"]) + Environment.NewLine;
                                strSql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                                    row["ZoneKnobID"], row["GroupId"], sigType) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        // Groups not bound to this member are removed from both tables whatever
                        // their signal type.
                        strSql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                            row["ZoneKnobID"], sigType, row["GroupId"]) + Environment.NewLine;
                        strSql += string.Format("delete from tabContactOfChan where " +
                            "ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                            row["ZoneKnobID"], row["GroupId"], sigType) + Environment.NewLine;
                    }
                }

                //更新接收组列表
                #region 更新接收组列表
                //读取Channel Channelcode和频道ID的映射关系
                querySql = string.Format("select * from tabAdvancedConvCHKnob;");
                // These four source tables are loaded once and filtered in memory with
                // DataTable.Select for each channel.
                DataTable chNameMap = ppsDb.ExcDataTable(querySql, "");
                //获取模拟组所有的组信息
                querySql = string.Format("select * from tabAdvancedChannelGroup;");
                DataTable chGroupMap = ppsDb.ExcDataTable(querySql, "");
                //获取分机所在的组
                querySql = string.Format("select * from tabGroupMembers_New;");
                DataTable groupMemberMap = ppsDb.ExcDataTable(querySql, "");
                //将频道应答优先级映射为协议类型
                querySql = string.Format("select * from tabProtocolSetting;");
                DataTable protocolPrioritys = ppsDb.ExcDataTable(querySql, "");

                // Each knob channel gets tabContactOfChan rows for every member sharing a call
                // group with this member on that channel.
                foreach (DataRow chRow in chNameMap.Rows)
                {
                    string channelId = chRow["ChannelID"].ToString();
                    int chBin = 0;
                    // An unmapped channel ends the conversion with false before anything is
                    // written.
                    if (m_channelMap.ContainsKey(channelId))
                        chBin = m_channelMap[channelId];
                    else
                        return false;

                    //找到频道在频道对应的组
                    //遍历这些组里的所有分机
                    DataRow[] groupMemberRow = new DataRow[0];
                    // Select is only run on a non-empty table; otherwise the empty array means no
                    // groups for this channel.
                    if (groupMemberMap.Rows.Count > 0)
                        groupMemberRow = groupMemberMap.Select(string.Format("MemberID='{0}'", memberIdSql));

                    List<DataRow> chGroups = new List<DataRow>();
                    foreach (DataRow row in groupMemberRow)
                    {
                        //只处理定呼组
                        DataRow[] chGroup = null;
                        // Only the first channel-group row for this channel and group is kept, and
                        // groups not attached to the channel are dropped.
                        if (chGroupMap.Rows.Count > 0)
                            chGroup = chGroupMap.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelId,row["GroupID"].ToString()));
                        if (chGroup != null && chGroup.Length > 0)
                            chGroups.Add(chGroup[0]);
                    }

                    //获取频道对应所有组所有的终端号
                    List<string> memberIds = new List<string>();
                    // Members are collected without repeats in first-seen order: groups {m1,m2}
                    // and {m2,m3} yield m1, m2, m3.
                    foreach (DataRow chGroup in chGroups)
                    {
                        DataRow[] groupMemberRows = null;
                        if (groupMemberMap.Rows.Count > 0)
                            groupMemberRows = groupMemberMap.Select(string.Format("GroupID ='{0}'", chGroup["GroupID"].ToString()));
                        foreach (DataRow row in groupMemberRows)
                        { 
                            string id = row["MemberID"].ToString();
                            if (!memberIds.Contains(id))
                                memberIds.Add(id);
                        }
                    }

                    //针对每个终端，查出它在该组上的应答优先级
                    //二次应答优先级设置的协议类型
                    foreach (string id in memberIds)
                    {
                        string memberIdBefore = id;

                        // For each member, the subset of this channel's groups it belongs to, each
                        // group row added once.
                        List<DataRow> groupAssignOfMemberRows = new List<DataRow>();
                        DataRow[] groupMemberRows = null;

                        if (groupMemberMap.Rows.Count > 0)
                            groupMemberRows = groupMemberMap.Select(string.Format("MemberID='{0}'", memberIdBefore.Replace("'", "''")));
                        foreach (DataRow row in groupMemberRows)
                        {
                            PPSU4ParamConverter_01P14.GroupIdMatcher obj = new PPSU4ParamConverter_01P14.GroupIdMatcher();
                            obj.parent = filter;
                            obj.groupID = row["GroupID"].ToString();

                            // List.Find returns the first channel group accepted by IsSameGroup
                            // for this group ID, or null when none matches.
                            DataRow findChGroup = chGroups.Find(obj.IsSameGroup);

                            if (findChGroup != null && !groupAssignOfMemberRows.Contains(findChGroup))
                                groupAssignOfMemberRows.Add(findChGroup);
                        }

                        // GetHighestProtocolType reduces the member's groups on this channel to
                        // one protocol using tabProtocolSetting; None aborts the whole conversion.
                        ProtocolType protocolType = GetHighestProtocolType(groupAssignOfMemberRows, protocolPrioritys);
                        if (protocolType == ProtocolType.None)
                            return false;

                        // The row links the mapped channel to the mapped member ID, with the
                        // protocol's numeric value as signaling type.
                        string sqlPartsRow = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');",
                            chBin, m_memberMap[memberIdBefore], (int)protocolType);
                        // A statement already in the script is skipped, so the same channel,
                        // member and protocol triple is inserted once.
                        if (!strSql.Contains(sqlPartsRow))
                            strSql += sqlPartsRow + Environment.NewLine;
                    }
                }
                #endregion 更新接收组列表

                #region 自定义功能配置导入
                bool isCustomized = false;
                // This in-memory table gathers FunctionID and Enable pairs; the menu converters
                // and the 141 and 161 checks below read it.
                DataTable tabCustromFuncStatus = new DataTable();
                tabCustromFuncStatus.Columns.Add("FunctionID");
                tabCustromFuncStatus.Columns.Add("Enable");

                querySql = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", memberIdSql);
                DataTable dt = ppsDb.ExcDataTable(querySql, "");
                //用户为自定义
                isCustomized = (dt != null && dt.Rows.Count > 0) ? true : false;
                if (isCustomized) //自定义方式
                {
                    string customFunSql = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", memberIdSql);
                    DataTable dtCustomFun = ppsDb.ExcDataTable(customFunSql, "");

                    foreach (DataRow row in dtCustomFun.Rows)
                    {
                        DataRow newRow = tabCustromFuncStatus.NewRow();
                        newRow["FunctionID"] = row["FunctionID"];
                        newRow["Enable"] = row["Enable"];

                        tabCustromFuncStatus.Rows.Add(newRow);
                    }
                }
                else//默认方式
                {
                    //根据用户身份类型获取功能列表
                    querySql = string.Format("select* from tabMember_New where MemberID ='{0}';", memberIdSql);
                    DataTable dtUser = ppsDb.ExcDataTable(querySql, "");

                    if (dtUser != null && dtUser.Rows.Count > 0)
                    {
                        // MemberType picks the default list; identities other than Leader and
                        // Normal add no default rows.
                        type_Identity user = (type_Identity)Convert.ToInt32(dtUser.Rows[0]["MemberType"]);

                        if (user == type_Identity.Leader) //调度员用户
                        {
                            string leaderFunSql = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable dtLeader = ppsDb.ExcDataTable(leaderFunSql, "");

                            foreach (DataRow row in dtLeader.Rows)
                            {
                                DataRow newRow = tabCustromFuncStatus.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];

                                tabCustromFuncStatus.Rows.Add(newRow);
                            }
                        }
                        else if (user == type_Identity.Normal) //普通用户
                        {
                            string memberFunSql = "SELECT * FROM tabMemberFunctionList;";
                            DataTable dtMember = ppsDb.ExcDataTable(memberFunSql, "");

                            foreach (DataRow row in dtMember.Rows)
                            {
                                DataRow newRow = tabCustromFuncStatus.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];

                                tabCustromFuncStatus.Rows.Add(newRow);
                            }
                        }
                    }
                }

                //获取所有标准功能
                IBaseDataRepository baseDataRepository = new BaseDataRepository();
                var allFunctions = baseDataRepository.GetAllFunctions();

                filter.whereIsStandardFun = "";
                // AppendFunctionId runs once per standard function and extends whereIsStandardFun
                // with a comma-separated list.
                allFunctions.ForEach(filter.AppendFunctionId);

                //获取标准功能状态
                if (!string.IsNullOrEmpty(filter.whereIsStandardFun))
                {
                    // The trailing comma is trimmed, so "3,7," becomes FunctionID IN (3,7).
                    filter.whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ",
                        filter.whereIsStandardFun.TrimEnd(new char[] { ',' }));
                }
                else
                {
                    // With no standard functions the condition is never true, so the query returns
                    // no rows instead of holding an empty IN list.
                    filter.whereIsStandardFun = " WHERE 1<>1";
                }

                string strStandardFunSql = string.Format("SELECT * FROM tabFunctionList {0};", filter.whereIsStandardFun);
                // Standard function states come from m_engineerDb, not from the source database.
                DataTable dtTabFunctionList = m_engineerDb.ExcDataTable(strStandardFunSql, "");

                // Standard rows are appended after the custom or default rows; when an ID appears
                // twice, lookups that take the first match see the earlier row.
                foreach (DataRow row in dtTabFunctionList.Rows)
                {
                    DataRow newRow = tabCustromFuncStatus.NewRow();
                    newRow["FunctionID"] = row["FunctionID"];
                    newRow["Enable"] = row["Enable"];

                    tabCustromFuncStatus.Rows.Add(newRow);
                }
                #endregion 自定义功能配置导入结束

                #region U3菜单状态转功能状态
                string useProductMode = "";
                useProductMode = string.Format("select * from tabMfgProductCode;");
                // The product code table is handed to each converter so the generated SQL can
                // depend on product settings.
                DataTable useProductDt = m_engineerDb.ExcDataTable(useProductMode, "");

                // Each converter returns a SQL fragment that is appended in this order inside the
                // same transaction.
                strSql += convertMenu(useProductDt, tabCustromFuncStatus);
                strSql += convertFunctionStatus(useProductDt, tabCustromFuncStatus);
                strSql += convertFunctionSetting(useProductDt, tabCustromFuncStatus);
                strSql += convertOtaMenu(useProductDt, tabCustromFuncStatus);
                strSql += convertSpecialMenu(useProductDt, tabCustromFuncStatus);
                strSql += convertEnablePassiveWSFunctions(useProductDt, tabCustromFuncStatus);
                strSql += convertDebugEntryParam(m_ppsDbFile);
                #endregion U3菜单状态转功能状态 

                #region 紧急消息功能不支持
                bool isEmergencyFunctionOn = false;
                // Function 141 counts as on only when its first row has Enable above 0; if it is
                // absent or off, zone 1025 is deleted.
                DataRow[] sEmergencyFunctionOnFlags = tabCustromFuncStatus.Select(string.Format("FunctionID='{0}'", 141) );
                if (sEmergencyFunctionOnFlags != null && sEmergencyFunctionOnFlags.Count() > 0)
                {
                    string emergencyFunctionOn = sEmergencyFunctionOnFlags[0]["Enable"].ToString();
                    isEmergencyFunctionOn = Convert.ToInt32(emergencyFunctionOn) > 0 ? true : false;
                }
                else
                {
                    isEmergencyFunctionOn = false;
                }
        
                if (!isEmergencyFunctionOn)
                    strSql += string.Format("DELETE FROM tabZone WHERE ID='{0}';",1025) + Environment.NewLine;
                #endregion 紧急消息功能不支持 

                #region HAM功能不支持,删除该自定义扇区
                bool isHamFunctionOn = false;
                // Function 161 follows the same rule and decides whether zone 1100 is deleted.
                DataRow[] sHamFunctionOnFlags = tabCustromFuncStatus.Select(string.Format("FunctionID='{0}'", 161));
                if (sHamFunctionOnFlags != null && sHamFunctionOnFlags.Count() > 0)
                {
                    string emergencyFunctionOn = sHamFunctionOnFlags[0]["Enable"].ToString();
                    isHamFunctionOn = Convert.ToInt32(emergencyFunctionOn) > 0 ? true : false;
                }
                else
                {
                    isHamFunctionOn = false;
                }

                if (!isHamFunctionOn)
                    strSql += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine;
                #endregion HAM功能不支持,删除该自定义扇区

                // One receive behavior row is written for this member's ID: ChId 0, Priority 0,
                // Duty 0, the derived alert mode, VoiceStorage 1 and SigType -1.
                strSql += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) " +
                    "values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                    0, memberIdBin, 0, 0, nRecvMode, 1, -1) + Environment.NewLine;

                #region BLE相关参数
                BLEBiz bleBiz = new BLEBiz();
                BLESetting bleSetting = bleBiz.getBLESetting();
                // Existing BLE rows are cleared first so the single row inserted next replaces
                // them.
                strSql += string.Format("Delete from tabBleParamSetting;", bleSetting.BlePair) + Environment.NewLine;
                // The insert lists no columns, so the five values map by position onto
                // tabBleParamSetting; the name has its quotes doubled.
                strSql += string.Format("Insert into tabBleParamSetting " +
                                "values ({0},{1},'{2}','{3}',{4});",
                                bleSetting.BlePair, bleSetting.UserSettingAdvertiseStatus, bleSetting.BleFwVer, bleSetting.BleName.Replace("'", "''"), bleSetting.BleAdvertiseTime) + Environment.NewLine;
                #endregion BLE相关参数
                // Wrapping the whole script in one transaction makes it apply all at once.
                strSql = "BEGIN;" + strSql + "COMMIT;";
                try
                {
                    // ExeNonQuery runs the multi-statement script against the private database in
                    // one call.
                    privateDb.ExeNonQuery(strSql);
                }
                catch (Exception e)
                {
                    // An execution failure is reported as false rather than thrown.
                    privateDb.Dispose();
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                privateDb.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Returns false as soon as any converter reports failure; in that case no SQL is run
        /// against the public database.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            SQLiteDataBase publicDb = new SQLiteDataBase(u4publicDbFile);
            StringBuilder sqlBuilded = new StringBuilder();
            // groupDefMemMap is passed by ref through every converter, so each one sees entries
            // left by earlier calls; reordering the calls changes what later converters find.
            string groupDefMemMap = "";
            sqlBuilded.Append("BEGIN;");
            //1通讯录
            string commStr1 = "";
            // Each convert call fills its own string by ref and returns false on failure, which
            // ends convertPublic immediately.
            if (!convertContactsAndAddress(m_ppsDbFile, ref commStr1,ref groupDefMemMap))
                return false;
            //2 Zone knob 模式设置
            string commStr2 = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile,ref commStr2,ref groupDefMemMap))
                return false;
            //3 Single frequency
            string commStr3 = "";if (!convertSingleCH(m_ppsDbFile,ref commStr3,ref groupDefMemMap)) return false;
            // convertSingleChannelRxSa returns its SQL directly and has no failure result to
            // check.
            string commStr33 = convertSingleChannelRxSa(m_ppsDbFile);
            //4 Advanced convention frequency  1.3.6以上
            string commStr4 = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref commStr4,ref groupDefMemMap))
                return false;
            //5 P25 Trunking  1.4.0
            string commStr88 = "";
            if (!convertP25Trunking(m_ppsDbFile, ref commStr88,ref groupDefMemMap))
                return false;
            //6 多CH扫描  1.4.0
            string commStr5 = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref commStr5,ref groupDefMemMap))
                return false;
            //7 全波段扫描  1.4.0
            string commStr6 = "";
            if (!convertAllBandScan(m_ppsDbFile, ref commStr6,ref groupDefMemMap))
                return false;
            //7 HAM扫描
            string commStr7 = "";
            //8 1.4.0文件存储方式 表结构与1.2.7一样，但没有数据，无需转换
            //9 升级 用户功能菜单状态U3.0到U4.0映射
            //10 功能菜单 标准功能 1.4.0 和1.2.7 功能菜单状态
            string commStr9 = "";
            if (!convertFunction(m_ppsDbFile, ref commStr9, ref groupDefMemMap))
                return false;
            string commStr_G = "";
            if (!convertG4Function(m_ppsDbFile, ref commStr_G, ref groupDefMemMap))
                return false;
            //11 单呼联系人详情 菜单可见性 1.3.0以上有
            string commStr10 = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref commStr10, ref groupDefMemMap))
                return false;
            //12 调度台中心管理 手动确认菜单     无需判断
            string commStr11 = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref commStr11, ref groupDefMemMap))
                return false;

            // Fragments are appended in the same order the converters ran.
            sqlBuilded.Append(commStr1);
            sqlBuilded.Append(commStr2);
            sqlBuilded.Append(commStr3);
            sqlBuilded.Append(commStr33);
            sqlBuilded.Append(commStr4);
            sqlBuilded.Append(commStr88);
            sqlBuilded.Append(commStr5);
            sqlBuilded.Append(commStr6);
            sqlBuilded.Append(commStr7);
            sqlBuilded.Append(commStr9);
            sqlBuilded.Append(commStr_G);
            sqlBuilded.Append(commStr10);
            sqlBuilded.Append(commStr11);
            
            // All fragments go between BEGIN and COMMIT so the public database receives them as
            // one transaction.
            sqlBuilded.Append("COMMIT;");
            try
            {
                // The full script runs in a single ExeNonQuery call.
                publicDb.ExeNonQuery(sqlBuilded.ToString());
            }
            catch (Exception e)
            {
                // A failure during execution is reported as false after the database is disposed.
                publicDb.Dispose();
                return false;
            }
            publicDb.Dispose();
            return true;
        }

    }
}
