/*
 * Converts radio parameter data held in the source database m_ppsDbFile into two target SQLite
 * files: one private file for a single member and one public file. Each conversion builds one SQL
 * script as text, with one statement per line, wraps it in BEGIN/COMMIT and runs it on the target
 * in a single ExeNonQuery call. convertPrivate depends on the inherited maps m_memberMap and
 * m_channelMap, which turn source IDs into target numbers, and on m_engineerDb for function and
 * product-code tables. convertPublic hands its work to a fixed sequence of converters, which pass
 * one shared strMemberMap string by ref. Each method returns false when a lookup or step fails,
 * and true once the script has run.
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
    public partial class PPSU4ParamConverter_01P21 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// The private file is read as well as written: its group, contact-address and
        /// receive-group rows are queried first, and the generated script is then run against that
        /// same file. The method returns false if the member or any advanced channel has no
        /// mapping, if no protocol can be found for a contact, or if the script fails to execute.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {

            SQLiteDataBase privateDb = new SQLiteDataBase(m_ppsDbFile);
            if (privateDb == null)
            {
                return false;
            }
            // The source tables come from m_ppsDbFile (privateDb); u4privateDbFile is the target
            // opened as soundInfo. Early returns inside the try still reach the finally block,
            // which disposes soundInfo.
            SQLiteDataBase soundInfo = new SQLiteDataBase(u4privateDbFile);
            try
            {
                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                // Quotes are doubled so the ID can sit inside SQL string literals and
                // DataTable.Select filters; for example O'Neil becomes O''Neil.
                string safeMemberId = memberId.Replace("'", "''");
                // The mapped radio number serves as the contact ID in tabMyContact, as the
                // PrivateId filter on tabRadioGroup and as RadioID in tabRecvBehaviorByContactID.
                int intRadioNo = m_memberMap[memberId];
                string strBody = "";

                //设置项增加单呼对端账户
                strBody += string.Format("insert into tabMyContact(ID) values('{0}');", intRadioNo) + Environment.NewLine;

                string strSql = "";
                //上下文切换要使用, RadioNo和AlertMode是直接更新到PPSParam.db中的tabRadioBaseSetting中的节点
                strSql = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", safeMemberId);
                DataTable MemberInfo = privateDb.ExcDataTable(strSql, "");
                int alertMode = 0;                
                if (MemberInfo != null && MemberInfo.Rows.Count > 0)
                {
                    // The stored AlertMode is shifted down by one, so a stored 2 is written as 1.
                    // If the member has no row, alertMode stays 0 and no RadioNo update is
                    // emitted.
                    alertMode = Convert.ToInt32(MemberInfo.Rows[0]["AlertMode"]) - 1;
                    string userDeiceID = string.IsNullOrEmpty(MemberInfo.Rows[0]["UserDeviceID"].ToString()) ? "" : MemberInfo.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    // The update has no WHERE clause, so it sets RadioNo on every row of
                    // tabRadioBaseSetting. An empty UserDeviceID writes ''.
                    strBody += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", userDeiceID) + Environment.NewLine;
                }

                //构建tabadd中的GroupID和RadioCOID的字典
                strSql = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", intRadioNo);
                DataTable originalTabAddDT = soundInfo.ExcDataTable(strSql, "");
                // Only the keys are used later, as the set of groups this radio belongs to; each
                // value is always intRadioNo. Dictionary.Add throws on a repeated GroupId, and
                // that exception propagates out of the method.
                Dictionary<int, int> groupIDPriveteIDICPSOADicTmp = new Dictionary<int, int>();
                foreach (DataRow dr in originalTabAddDT.Rows)
                {
                    groupIDPriveteIDICPSOADicTmp.Add(int.Parse(dr["GroupId"].ToString()), intRadioNo);
                }
                //构建tabcontactaddress的contactID和sigtype以及address的对应关系
                strSql = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                DataTable originalTabContactAddressDT = soundInfo.ExcDataTable(strSql, "");
                Dictionary<string, string> csCAdDicTmp = new Dictionary<string, string>();
                foreach (DataRow dr in originalTabContactAddressDT.Rows)
                {
                    // Keys join ContactID and SignalingType, so contact 12 with signaling type 3
                    // becomes "12_3". A repeated pair throws on Add.
                    string strKey = dr["ContactID"].ToString() + "_" + dr["SignalingType"].ToString();
                    csCAdDicTmp.Add(strKey, dr["Address"].ToString());
                }
                //去掉存入tabrecvgrouplist中的地址，因为存在有部分的组不在通讯录中，近对讲机中，此类无效组要清除掉。
                strSql = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                // Rows with GroupId 65535 are not selected, so they are left untouched by the
                // statements below.
                DataTable originalTabRecvGroupListGroupIDDT = soundInfo.ExcDataTable(strSql, "");
                foreach (DataRow dr in originalTabRecvGroupListGroupIDDT.Rows)
                {
                    string sigType = dr["SigType"].ToString();
                    int intSigtype = Convert.ToInt32(sigType);
                    string groupId = dr["GroupId"].ToString();
                    // Each receive-group row has one of four outcomes. If the group is not in the
                    // radio, it is deleted here and from tabContactOfChan. If the group is in the
                    // radio and has an address, that address is appended to GroupAddr. If the
                    // group is in the radio with no address and a nonzero SigType, it is deleted.
                    // If SigType is 0, the row is kept unchanged.
                    if (groupIDPriveteIDICPSOADicTmp.ContainsKey(int.Parse(groupId)))
                    {
                        // The key is built in the same GroupId_SigType form as csCAdDicTmp, so
                        // GroupId here is matched against ContactID in tabContactAddr.
                        string strKey = groupId + "_" + sigType;
                        if (csCAdDicTmp.ContainsKey(strKey))
                        { 
                            //模拟的组id和cssigtype的组合就是contact表中的key-->value
                            strBody += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';",
                                csCAdDicTmp[strKey].Replace("'", "''"), dr["ZoneKnobID"], intSigtype, dr["GroupId"]) + Environment.NewLine;
                        }
                        else
                        {
                            // Rows with signaling type 0 that have no address are kept as they
                            // are.
                            if (int.Parse(sigType) != 0)
                            {
                                strBody += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                                   dr["ZoneKnobID"], sigType, dr["GroupId"]) + Environment.NewLine;

                                // In tabContactOfChan, the ZoneKnobID serves as ChannelID and the
                                // GroupId as ContactID.
                                strBody += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                                  dr["ZoneKnobID"], dr["GroupId"], sigType) + Environment.NewLine;

                             }
                              
                        }
                    }
                    else
                    {
                        strBody += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                                    dr["ZoneKnobID"], sigType, dr["GroupId"]) + Environment.NewLine;

                        strBody += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                                  dr["ZoneKnobID"], dr["GroupId"], sigType) + Environment.NewLine;
                    }
                }
                //重构tabContactOfChan中的内容
                strSql = string.Format("select * from tabAdvancedConvCHKnob;");
                // These four source tables are loaded once and then filtered in memory with
                // DataTable.Select inside the channel loop.
                DataTable originTabAdvChKnobDT = privateDb.ExcDataTable(strSql, "");
                strSql = string.Format("select * from tabAdvancedChannelGroup;");
                DataTable originTabAdvChGrpDT = privateDb.ExcDataTable(strSql, "");
                strSql = string.Format("select * from tabGroupMembers_New;");
                DataTable originTabGrpMembDT = privateDb.ExcDataTable(strSql, "");
                strSql = string.Format("select * from tabProtocolSetting;");
                DataTable originTabProSetDT = privateDb.ExcDataTable(strSql, "");
                // Runs once per advanced channel. A single unmapped ChannelID aborts the whole
                // conversion before any statement is executed.
                foreach (DataRow drAdvCh in originTabAdvChKnobDT.Rows)
                {
                    string tmpChannelID = drAdvCh["ChannelID"].ToString();
                    int intConvertChannelID = 0;
                    if (!m_channelMap.ContainsKey(tmpChannelID))
                    {
                        return false;
                    }
                    intConvertChannelID = m_channelMap[tmpChannelID];
                    // These are the groups the current member belongs to. The result is the same
                    // for every channel but is recomputed on each pass.
                    DataRow[] memberRows = originTabGrpMembDT.Rows.Count > 0 ? originTabGrpMembDT.Select(string.Format("MemberID='{0}'", safeMemberId), "") : new DataRow[0];
                    List<DataRow> advChGrpRows = new List<DataRow>();
                    foreach (DataRow dr in memberRows)
                    {
                        //找出可通话组列表与相应高级通道ID和组ID匹配的列表
                        DataRow[] tmpRow = originTabAdvChGrpDT.Rows.Count > 0 ? originTabAdvChGrpDT.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'"
                                        , tmpChannelID, dr["GroupID"].ToString())) : null;
                        if (tmpRow != null && tmpRow.Length > 0)
                        {
                            advChGrpRows.Add(tmpRow[0]);
                        }
                    }
                    //高级通道ID可对讲的memberid---号码本与对讲机通道列表对应关系。
                    List<string> chIDMemberIDs = new List<string>();
                    // Collects the distinct members of the matched groups, including the current
                    // member, as the contacts reachable on this channel. tmpRow cannot be null
                    // here: advChGrpRows is non-empty only when tabGroupMembers_New has rows.
                    foreach (DataRow dr in advChGrpRows)
                    {
                        DataRow[] tmpRow = originTabGrpMembDT.Rows.Count > 0 ? originTabGrpMembDT.Select(string.Format("GroupID ='{0}'", dr["GroupID"].ToString()), "") : null;
                        foreach (DataRow childDr in tmpRow)
                        {
                            string tmpMemberID = childDr["MemberID"].ToString();
                            if (!chIDMemberIDs.Contains(tmpMemberID))
                            {
                                chIDMemberIDs.Add(tmpMemberID);
                            }
                        }
                    }
                    foreach (string strMemberID in chIDMemberIDs)
                    {
                        // For each reachable member, the channel-group rows of the groups it
                        // shares with the current member are gathered, without repeats. The
                        // highest protocol among those rows becomes the signaling type.
                        string tmpMemberID = strMemberID;
                        List<DataRow> tmpAdvChGrp = new List<DataRow>();
                        // This is non-null for the same reason as above: the member ID came from
                        // rows of originTabGrpMembDT.
                        DataRow[] tmpMemberRow = originTabGrpMembDT.Rows.Count > 0 ? originTabGrpMembDT.Select(string.Format("MemberID='{0}'", tmpMemberID.Replace("'", "''")), "") : null;
                        foreach (DataRow dr in tmpMemberRow)
                        {
                            DataRow tmp = advChGrpRows.Find(childDr => childDr["GroupID"].ToString().Equals(dr["GroupID"].ToString()));
                            if (tmp != null && !tmpAdvChGrp.Contains(tmp))
                            {
                                tmpAdvChGrp.Add(tmp);
                            }
                        }

                        // A None result aborts the entire private conversion; it does not just
                        // skip this contact.
                        Business.ProtocolType HighestProtocol = GetHighestProtocolType(tmpAdvChGrp, originTabProSetDT);
                        if (HighestProtocol == Business.ProtocolType.None)
                        {
                            return false;
                        }
                        //插入tabcontactofchan
                        string strTmp = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');"
                                                        , intConvertChannelID, m_memberMap[tmpMemberID], (int)HighestProtocol);
                        // Comparing against the exact statement text keeps one insert per channel,
                        // contact and type triple, even when a contact is reached through several
                        // channels or groups.
                        if (!strBody.Contains(strTmp))
                        {
                            strBody += strTmp + Environment.NewLine;
                        }
                    }
                }

                ////////////////////////////////以下为查找三个列表，要根据三个列表计算功能选项的字典
                bool isCustomerFun = false;
                // subera holds FunctionID/Enable pairs. Columns added by name alone are strings,
                // so the later Select filters compare text. Member-specific rows are added first
                // and standard functions after them.
                DataTable subera = new DataTable();
                subera.Columns.Add("FunctionID");
                subera.Columns.Add("Enable");
                strSql = string.Format(@"select * from tabCustomizedFunctionMember where MemberID='{0}'", safeMemberId);

                DataTable DTForCMFuList = privateDb.ExcDataTable(strSql, "");
                // If the member has any row in tabCustomizedFunctionMember, its customized list is
                // used. Otherwise the list is chosen by MemberType.
                isCustomerFun = DTForCMFuList != null && DTForCMFuList.Rows.Count > 0;
                //定制模式下，
                if (isCustomerFun)
                {
                    strSql = string.Format(@"SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", safeMemberId);
                    DataTable CMFuList = privateDb.ExcDataTable(strSql, "");
                    foreach (DataRow dr in CMFuList.Rows)
                    {
                        DataRow tmp = subera.NewRow();
                        tmp["FunctionID"] = dr["FunctionID"];
                        tmp["Enable"] = dr["Enable"];
                        subera.Rows.Add(tmp);
                    }
                }
                else
                {
                    strSql = string.Format("select* from tabMember_New where MemberID ='{0}';", safeMemberId);
                    DataTable typeFuTable = privateDb.ExcDataTable(strSql, "");
                    if (typeFuTable != null && typeFuTable.Rows.Count > 0)
                    {
                        // Only Leader and Normal add rows; any other member type contributes no
                        // member-specific functions.
                        type_Identity myself = (type_Identity)Convert.ToInt32(typeFuTable.Rows[0]["MemberType"]);
                        //是组长，匹配组长数据
                        if (myself == type_Identity.Leader)
                        {
                            string strWhereSql = @"SELECT * FROM tabLeaderFunctionList;";
                            DataTable leaderFuTable = privateDb.ExcDataTable(strWhereSql, "");
                            foreach (DataRow dr in leaderFuTable.Rows)
                            {
                                DataRow tmp = subera.NewRow();
                                tmp["FunctionID"] = dr["FunctionID"];
                                tmp["Enable"] = dr["Enable"];
                                subera.Rows.Add(tmp);
                            }
                        }
                        else if (myself == type_Identity.Normal)
                        {
                            string strWhereSql = @"SELECT * FROM tabMemberFunctionList;";
                            DataTable normalFuTable = privateDb.ExcDataTable(strWhereSql, "");
                            foreach (DataRow dr in normalFuTable.Rows)
                            {
                                DataRow tmp = subera.NewRow();
                                tmp["FunctionID"] = dr["FunctionID"];
                                tmp["Enable"] = dr["Enable"];
                                subera.Rows.Add(tmp);
                            }
                        }
                    }
                }
                //计算标准选项部分的where条件
                IBaseDataRepository baseRepo = new BaseDataRepository();
                List<U4FunctionEntity> lstAllFunction = baseRepo.GetAllFunctions(); 
                string whereIsStandardFun = "";
                // Builds a comma list of the standard function IDs; for IDs 3, 7 and 9 the clause
                // becomes " WHERE 1=1 AND FunctionID IN (3,7,9) ".
                lstAllFunction.ForEach(m => { if (m.IsStandardFun == (int)BasicString.isStandardFun.True) whereIsStandardFun += m.FunctionID + ","; });
                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(','));
                }
                else
                {//这一查询不允许查询所有
                    // 1<>1 matches no row, so an empty standard list selects nothing rather than
                    // the whole table.
                    whereIsStandardFun = " WHERE 1<>1";
                }

                ///////////////////////////////////以上可生成根据components选择出来的字典subera
                strSql = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                // Standard rows from the engineer database are appended after the member-specific
                // rows. A FunctionID can therefore appear twice, and the lookups below read index
                // [0], so the member-specific value takes precedence.
                DataTable tabFunctionList = m_engineerDb.ExcDataTable(strSql, "");
                foreach (DataRow dr in tabFunctionList.Rows)
                {
                    DataRow tmp = subera.NewRow();
                    tmp["FunctionID"] = dr["FunctionID"];
                    tmp["Enable"] = dr["Enable"];
                    subera.Rows.Add(tmp);
                }
                ////////////////////////////////以上生成选择的对讲机中用的功能设置的列表--subera

                //此处和以下三个函数，必须要使用engineer.db
                string strMfgHardwarePartNumJoined = "";
                //获取当前的型号编码
                strMfgHardwarePartNumJoined = string.Format("select * from tabMfgProductCode;");
                // The product-code table and subera are passed to each converter below, and each
                // converter returns SQL text that is appended in call order.
                DataTable tabMfgHardwarePartNum = m_engineerDb.ExcDataTable(strMfgHardwarePartNumJoined, "");


                strBody += convertMenu(tabMfgHardwarePartNum, subera);
                strBody += convertFunctionStatus(tabMfgHardwarePartNum, subera);
                strBody += convertFunctionSetting(tabMfgHardwarePartNum, subera);
                strBody += convertOtaMenu(tabMfgHardwarePartNum, subera);
                strBody += convertSpecialMenu(tabMfgHardwarePartNum, subera);
                strBody += convertEnablePassiveWSFunctions(tabMfgHardwarePartNum, subera);
                // convertDebugEntryParam receives the source file path rather than the computed
                // function list.
                strBody += convertDebugEntryParam(m_ppsDbFile);

                //add tabAlert to tabZone
                bool isTabAlert; //add tabAlert to tabZone
                // Function 141 counts as enabled only if its first row has Enable greater than 0.
                // If it is missing or 0, zone entry 1025 is deleted. A non-numeric Enable throws
                // in Convert.ToInt32.
                DataRow[] tabAlertRow = subera.Select(string.Format("FunctionID='{0}'", 141));
                if (tabAlertRow != null && tabAlertRow.Count() > 0)
                {
                    isTabAlert = Convert.ToInt32(tabAlertRow[0]["Enable"].ToString()) > 0 ? true : false;
                }
                else { isTabAlert = false; }
                //add tabAlert to tabZone，如果不是china的版本，就把zone表中的功能设置删除
                if (!isTabAlert)
                {
                    strBody += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + Environment.NewLine;
                }
                //add tabSMS to tabZone
                bool isTabSMS; //add tabSMS to tabZone
                // The same rule applies to function 161, which controls zone entry 1100.
                DataRow[] tabSMSRow = subera.Select(string.Format("FunctionID='{0}'", 161));
                if (tabSMSRow != null && tabSMSRow.Count() > 0)
                {
                    isTabSMS = Convert.ToInt32(tabSMSRow[0]["Enable"].ToString()) > 0 ? true : false;
                }
                else { isTabSMS = false; }
                //add tabSMS to tabZone，如果没有文本功能，就把zone表中的功能设置删除
                if (!isTabSMS)
                {
                    strBody += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine;
                }

                // Writes one behaviour row for the radio. It carries the alertMode derived from
                // tabMember_New and a SigType of -1, with the other fields fixed.
                strBody += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                        0, intRadioNo, 0, 0, alertMode, 1, -1) + Environment.NewLine;

               //ble_setting
                BLEBiz bleBiz = new BLEBiz();
                // The BLE settings come from BLEBiz and do not depend on the member. The table is
                // cleared and exactly one row is inserted; only BleName has its quotes doubled,
                // and the numeric fields are written unquoted.
                BLESetting bleSetting = bleBiz.getBLESetting();
                strBody += string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;//清空数据
                strBody += string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});",
                    bleSetting.BlePair, bleSetting.UserSettingAdvertiseStatus, bleSetting.BleFwVer, bleSetting.BleName.Replace("'","''"),bleSetting.BleAdvertiseTime) + Environment.NewLine;//插入特定数据
                
                // Everything collected above runs as one transaction in one ExeNonQuery call.
                strBody = "BEGIN;" + strBody + "COMMIT;";

                try
                {
                    // An execution failure is reported as false rather than thrown. Other
                    // exceptions in the try are rethrown to the caller, and the finally block
                    // disposes soundInfo.
                    soundInfo.ExeNonQuery(strBody);
                }
                catch (Exception)
                {
                    soundInfo.Dispose();
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                soundInfo.Dispose();
            }

            return true;
        }
        
        /// <summary>
        /// Runs the public converters in a fixed order. Each fills its own SQL string through ref,
        /// and strMemberMap is passed by ref to each one so later converters receive whatever
        /// earlier ones left in it. A false from any converter returns before the target file is
        /// written.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            SQLiteDataBase soundInfo = new SQLiteDataBase(u4publicDbFile);
            StringBuilder sb = new StringBuilder();
            string strMemberMap = "";
            // BEGIN here and COMMIT at the end make all public statements apply as one
            // transaction.
            sb.Append("BEGIN;");

            string tmpContactsSql = "";
            if (!convertContactsAndAddress(m_ppsDbFile, ref tmpContactsSql, ref strMemberMap))
            {
                return false;
            }
            string tmpZoneSql = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref tmpZoneSql, ref strMemberMap))
            {
                return false;
            }
            string tmpSingleCHSql = "";
            if (!convertSingleCH(m_ppsDbFile, ref tmpSingleCHSql, ref strMemberMap))
            {
                return false;
            }
            // This converter returns its SQL directly and has no failure result to check.
            string tmpSingleChannelRxSa = convertSingleChannelRxSa(m_ppsDbFile);

            string tmpAdvancedCHSql = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref tmpAdvancedCHSql, ref strMemberMap))
            {
                return false;
            }
            string tmpP25TrunkingSql = "";
            if (!convertP25Trunking(m_ppsDbFile, ref tmpP25TrunkingSql, ref strMemberMap))
            {
                return false;
            }
            string tmpMultiCHScan = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref tmpMultiCHScan, ref strMemberMap))
            {
                return false;
            }
            string tmpAllBandScanSql = "";
            if (!convertAllBandScan(m_ppsDbFile, ref tmpAllBandScanSql, ref strMemberMap))
            {
                return false;
            }

            //tabCSMMItem，用于每个号码本的菜单设置
            string ttmpCSMMItemSql = "";

            string tmpFunctionEnableSql = "";
            if (!convertFunction(m_ppsDbFile, ref tmpFunctionEnableSql, ref strMemberMap))
            {
                return false;
            }

            string tmpG4FunctionSql = "";
            if (!convertG4Function(m_ppsDbFile, ref tmpG4FunctionSql, ref strMemberMap))
            {
                return false;
            }
            string tmpDetailScreenItem = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref tmpDetailScreenItem, ref strMemberMap))
            {
                return false;
            }
            string tmpDispatchCenterManualAck = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref tmpDispatchCenterManualAck, ref strMemberMap))
            {
                return false;
            }
            // Fragments are appended in the same order they were produced, so the rx settings of
            // single channels follow the single-channel statements.
            sb.Append(tmpContactsSql);
            sb.Append(tmpZoneSql);
            sb.Append(tmpSingleCHSql);
            sb.Append(tmpSingleChannelRxSa);
            sb.Append(tmpAdvancedCHSql);
            sb.Append(tmpP25TrunkingSql);
            sb.Append(tmpMultiCHScan);
            sb.Append(tmpAllBandScanSql);
            sb.Append(ttmpCSMMItemSql);
            sb.Append(tmpFunctionEnableSql);
            sb.Append(tmpG4FunctionSql);
            sb.Append(tmpDetailScreenItem);
            sb.Append(tmpDispatchCenterManualAck);
            sb.Append("COMMIT;");

            try
            {
                // The whole script runs in one call; any exception during execution disposes the
                // connection and returns false.
                soundInfo.ExeNonQuery(sb.ToString());
            }
            catch (Exception)
            {
                soundInfo.Dispose();
                return false;
            }
            soundInfo.Dispose();
            return true;
        }
    }
}
