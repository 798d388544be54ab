/*
 * Converts a PPS SQLite configuration into U4 SQLite databases: convertPrivate writes one member's
 * private data and convertPublic writes the shared public data. Both methods collect SQL
 * statements in a StringBuilder, wrap them in BEGIN; … COMMIT; and send them to the target
 * database in a single ExeNonQuery call. They return false as soon as a required lookup or section
 * fails, before that call is made. convertPrivate reads the PPS file named by m_ppsDbFile, the
 * target private database itself and m_engineerDb. It resolves IDs through m_memberMap and
 * m_channelMap, so both maps must be filled before it runs. convertPublic hands each section to a
 * helper that returns its SQL through a ref string, then joins the fragments in a fixed order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using ValnoLia.U3.SQLite;
using U4FunctionEntity = PelsaVan.DataRepository.U4FunctionEntity;
using PelsaVan.DataRepository;
using PelsaVan.Business;
using PelsaVan.Common;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P25 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// 转换PPS数据到U4 private data
        /// </summary>
        /// <param name="u4privateDbFile">U4 private db</param>
        /// <param name="memberId">member id</param>
        /// <returns>为true时转换成功</returns>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            
            // The PPS source database is only queried in this method; all writes go to u4SqlDb.
            SQLiteDataBase ppsSqlDb = new SQLiteDataBase(m_ppsDbFile);
            if (ppsSqlDb == null)
            {
                return false;
            }
            // The target private database is both read (groups, contacts, receive lists) and
            // written by the final batch, so every read below sees its state from before this
            // conversion.
            SQLiteDataBase u4SqlDb = new SQLiteDataBase(u4privateDbFile);
            if (u4SqlDb == null)
            {
                return false;
            }
            try
            {

                // An unmapped member ends the conversion with false before any SQL is queued; the
                // finally block still disposes the target handle.
                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                // id is the member's U4 ID. It becomes the tabMyContact row, filters tabRadioGroup
                // by PrivateId, and is written as RadioID into tabRecvBehaviorByContactID.
                int id = m_memberMap[memberId];
                // Single quotes are doubled so the member ID can sit inside SQL string literals,
                // e.g. O'Neil becomes O''Neil; memberIdSql is reused for every PPS query and
                // DataTable.Select filter on MemberID.
                string memberIdSql = memberId.Replace("'", "''");
                StringBuilder strSql = new StringBuilder();
                // Each statement is appended with its own line break; nothing is executed until
                // the whole batch runs at the end.
                strSql.AppendFormat("insert into tabMyContact(ID) values('{0}');", id).AppendLine();

                string sqlS = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", memberIdSql);
                // 取当前人的UserDeviceId 对应 tabMyInfo中的 RadioNo
                DataTable dtRadio = ppsSqlDb.ExcDataTable(sqlS, "");

                // alertMode stays 0 when the member row is missing; otherwise the PPS AlertMode is
                // shifted down by one (PPS 2 gives 1) and is written into
                // tabRecvBehaviorByContactID near the end.
                int alertMode = 0;
                if (dtRadio != null && dtRadio.Rows.Count > 0)
                {
                    alertMode = Convert.ToInt32(dtRadio.Rows[0]["AlertMode"]) - 1;
                    // A null or empty UserDeviceID writes an empty RadioNo; the update has no
                    // WHERE clause, so it applies to every row of tabRadioBaseSetting.
                    string memberRadioId = string.IsNullOrEmpty((dtRadio.Rows[0]["UserDeviceID"]).ToString()) ? "" : (dtRadio.Rows[0]["UserDeviceID"]).ToString().Replace("'", "''");
                    // tabRadioBaseSetting中只有1条数据与UserDeviceId的对应无关
                    strSql.AppendFormat("update tabRadioBaseSetting set RadioNo = '{0}';", memberRadioId).AppendLine();
                }

                // 群组List
                sqlS = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", id);
                // The groups already selected for this member are read from the target database,
                // not from PPS.
                DataTable dtGrou = u4SqlDb.ExcDataTable(sqlS, "");

                // Only the keys of this dictionary are looked up below, so it acts as a set of
                // selected group IDs; a duplicate GroupId makes Add throw, and the exception
                // leaves the method after the finally block.
                Dictionary<int, int> dictGrouId = new Dictionary<int, int>();
                foreach (DataRow row in dtGrou.Rows)
                {
                    dictGrouId.Add(int.Parse(row["GroupId"].ToString()), id);
                }

                // 群组地址
                sqlS = string.Format(
                    "select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;"
                );
                // Group addresses are keyed by contact ID and signaling type joined with an
                // underscore, e.g. contact 12 with signaling 3 gives "12_3"; a duplicate key makes
                // Add throw.
                DataTable dtContact = u4SqlDb.ExcDataTable(sqlS, "");
                Dictionary<string, string> dictContactAddr = new Dictionary<string, string>();
                foreach (DataRow row in dtContact.Rows)
                {
                    string key = row["ContactID"].ToString() + "_" + row["SignalingType"].ToString();
                    dictContactAddr.Add(key, row["Address"].ToString());
                }

                // 遍历该用户下的所有信道中收信群组
                sqlS = string.Format(
                    "select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> {0};",  DataBase.G4TG65535);
                // Every receive-group row except DataBase.G4TG65535 is sorted into one of three
                // cases. A selected group with an address for its signaling gets that address. A
                // selected group without one is removed unless its signaling is 0. An unselected
                // group is removed together with its channel-contact row.
                DataTable dtRecvGroup = u4SqlDb.ExcDataTable(sqlS, "");
                foreach (DataRow row in dtRecvGroup.Rows)
                {
                    // 各个信令
                    string signalingType = row["SigType"].ToString();
                    int signalingTypeDbl = Convert.ToInt32(signalingType);
                    // 当前行的群组ID，且被选中的（与tabRadioGroup中的GroupId对应）,正常情况下，tabRadioGroup中的所有数据，均属于该用户
                    string groupId = row["GroupId"].ToString();

                    // int.Parse needs a numeric GroupId here, otherwise it throws; the key built
                    // below must match the "ContactID_SignalingType" format used for
                    // dictContactAddr.
                    if (dictGrouId.ContainsKey(int.Parse(groupId)))
                    {
                        // 取出该群组ID下的所有联系人地址 
                        string key = groupId + "_" + signalingType;
                        if (dictContactAddr.ContainsKey(key))
                        {
                            // SQLite's || concatenates the address onto whatever GroupAddr already
                            // holds, so an existing value is kept as a prefix.
                            strSql.AppendFormat(
                                "update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';",
                                dictContactAddr[key], row["ZoneKnobID"], signalingTypeDbl, row["GroupId"]).AppendLine();
                        }
                        else
                        {
                            if (int.Parse(signalingType) != 0)
                            {
                                // 信令为0时表示无关联地址不需要删除
                                strSql.AppendFormat(
                                    "delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                                    row["ZoneKnobID"], signalingType, row["GroupId"]).AppendLine();
                                // The matching tabContactOfChan row goes too, with ZoneKnobID used
                                // as the channel ID and GroupId as the contact ID.
                                strSql.AppendFormat(
                                    "delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                                    row["ZoneKnobID"], row["GroupId"], signalingType).AppendLine();
                            }
                        }
                    }
                    else
                    {
                        // Groups not selected for this member are dropped whatever their signaling
                        // type, including 0.
                        strSql.AppendFormat(
                            "delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                            row["ZoneKnobID"], signalingType, row["GroupId"]).AppendLine();
                        strSql.AppendFormat(
                            "delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                            row["ZoneKnobID"], row["GroupId"], signalingType).AppendLine();
                    }
                }

                // all channel 
                sqlS = string.Format(
                   "select * from tabAdvancedConvCHKnob;");
                // Four PPS tables are loaded once here and then filtered in memory with
                // DataTable.Select inside the channel loop.
                DataTable dtChanel = ppsSqlDb.ExcDataTable(sqlS, "");

                sqlS = string.Format(
                   "select * from tabAdvancedChannelGroup;");
                DataTable dtChanelGroup = ppsSqlDb.ExcDataTable(sqlS, "");

                sqlS = string.Format(
                    "select * from tabGroupMembers_New;");
                DataTable dtGroupMember = ppsSqlDb.ExcDataTable(sqlS, "");

                sqlS = string.Format(
                    "select * from tabProtocolSetting;");
                DataTable dtProtocolSetting = ppsSqlDb.ExcDataTable(sqlS, "");

                // For each PPS channel: find the member's groups that are assigned to this
                // channel, gather all members of those groups, then queue one tabContactOfChan row
                // per member. Each row uses the protocol chosen from the groups that member shares
                // on this channel.
                foreach (DataRow rowchanel in dtChanel.Rows)
                {
                    string chid = rowchanel["ChannelID"].ToString();

                    // 取chid对应的zoneID
                    int u4zoneID = 0;
                    // A channel with no entry in m_channelMap aborts the whole conversion with
                    // false, and none of the queued SQL is executed.
                    if (m_channelMap.ContainsKey(chid))
                    {
                        u4zoneID = m_channelMap[chid];
                    }
                    else
                    {
                        return false;
                    }

                    DataRow[] rowMembers = (dtGroupMember.Rows.Count > 0) ? dtGroupMember.Select(string.Format("MemberID='{0}'", memberIdSql)) : new DataRow[0];

                    List<DataRow> listGroupsInChanel = new List<DataRow>();
                    // 遍历有关联的Group，并过滤出改chid下的组合
                    foreach (DataRow rowfrommembers in rowMembers)
                    {
                        // Only the first channel-group row for each channel and group pair is
                        // kept.
                        DataRow[] rowchanelgroups = (dtChanelGroup.Rows.Count > 0) ? dtChanelGroup.Select(
                            string.Format("ChannelID='{0}' and GroupID ='{1}'", chid, rowfrommembers["GroupID"].ToString())) : null;
                        // 如果存在群组
                        if (rowchanelgroups != null && rowchanelgroups.Length > 0)
                        {
                            listGroupsInChanel.Add(rowchanelgroups[0]);
                        }
                    }

                    // 过滤相同MenberID重复出现的情况
                    List<string> memberIdList = new List<string>();
                    // （已排除自己与重复的情况）存在于该群组中的所有人
                    foreach (DataRow rowchanelgroup in listGroupsInChanel)
                    {

                        // Members are gathered across all of this channel's groups; a member found
                        // in two groups is added once, and memberIdList keeps first-seen order.
                        DataRow[] contactsMember = (dtGroupMember.Rows.Count > 0) ? dtGroupMember.Select(
                            string.Format("GroupID ='{0}'", rowchanelgroup["GroupID"].ToString())) : null;
                        foreach (DataRow rowPPsMember in contactsMember)
                        {
                            // 遍历的地址ID
                            string ppsContactMemberID = rowPPsMember["MemberID"].ToString();
                            if (!memberIdList.Contains(ppsContactMemberID))
                            {
                                memberIdList.Add(ppsContactMemberID);
                            }
                        }
                    }

                    foreach (string ppsContactMemberID in memberIdList)
                    {
                        // listGroup ends up holding the channel-group rows whose GroupID appears
                        // in this contact's memberships, each row at most once.
                        List<DataRow> listGroup = new List<DataRow>();

                        // 该ppsContactMemberID中的所有组
                        DataRow[] rowMembersByContact = (dtGroupMember.Rows.Count > 0) ? dtGroupMember.Select(
                            string.Format("MemberID='{0}'", ppsContactMemberID.Replace("'", "''"))) : null;

                        // 找到该ppsContactMemberID的组列表中与listGroupsInChanel中组匹配的数据列表
                        foreach (DataRow rowmemberInChanl in rowMembersByContact)
                        {
                            // 通过groupID判定是否存在于listGroupsInChanel
                            string groupID = rowmemberInChanl["GroupID"].ToString();
                            // 返回找到的一个数据行
                            DataRow foundrow = listGroupsInChanel.Find(
                                delegate (DataRow obj)
                                {
                                return obj["GroupID"].ToString() == groupID;
                            }
                            );
                            // Find returns the first channel-group row with the same GroupID, or
                            // null when the contact's group is not on this channel; the Contains
                            // check stops a row from being added twice.
                            if (foundrow != null && (!listGroup.Contains(foundrow)))
                            {
                                listGroup.Add(foundrow);
                            }
                        }

                        // The ProtocolType returned for these groups and dtProtocolSetting becomes
                        // the SignalingType column; ProtocolType.None aborts the conversion with
                        // false.
                        ProtocolType prot = GetHighestProtocolType(listGroup, dtProtocolSetting);
                        if (prot == ProtocolType.None)
                        {
                            return false;
                        }

                        // groupid intouch contact 
                        string sql = string.Format(
                            "insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');",
                            u4zoneID, m_memberMap[ppsContactMemberID], (int)prot);
                        // The exact statement text is searched in the batch so far, so an
                        // identical channel, contact and protocol insert is not queued twice, e.g.
                        // when two PPS channels map to the same zone ID.
                        if (!strSql.ToString().Contains(sql))
                        {
                            strSql.Append(sql).AppendLine();
                        }
                    }
                }

                /******************** 迁移功能项到 tabFunctionList ********************/
                bool existCustomedMemberFunctionList = false;
                // dt gathers FunctionID and Enable pairs from two sources in order. First come the
                // member's customized list or the role default, then the standard functions from
                // the engineer database. Both columns are string-typed because no type is given.
                DataTable dt = new DataTable();
                dt.Columns.Add("FunctionID");
                dt.Columns.Add("Enable");

                sqlS = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", memberIdSql);
                DataTable existListTable = ppsSqlDb.ExcDataTable(sqlS, "");
                // A row in tabCustomizedFunctionMember decides whether the member's own list in
                // tabCustomizedFunctionList replaces the role-based default.
                existCustomedMemberFunctionList = (existListTable != null && existListTable.Rows.Count > 0); // 是否存在元素

                if (existCustomedMemberFunctionList)
                {
                    // 如果存在自定义功能项列表，取该列表
                    string existCustomedMembersql = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", memberIdSql);
                    DataTable existCustomedMemberTable = ppsSqlDb.ExcDataTable(existCustomedMembersql, "");
                    foreach (DataRow row in existCustomedMemberTable.Rows)
                    {
                        DataRow newrow = dt.NewRow();
                        newrow["FunctionID"] = row["FunctionID"];
                        newrow["Enable"] = row["Enable"];
                        dt.Rows.Add(newrow);
                    }

                }
                else
                {// 如果不存在自定义功能项列表，取默认功能项列表
                    sqlS = string.Format("select* from tabMember_New where MemberID ='{0}';", memberIdSql);
                    DataTable dtMember = ppsSqlDb.ExcDataTable(sqlS, "");

                    if (dtMember != null && dtMember.Rows.Count > 0)
                    {
                        // MemberType picks the default list: Leader reads tabLeaderFunctionList,
                        // Normal reads tabMemberFunctionList. Any other type, or a missing member
                        // row, adds nothing at this step.
                        type_Identity identity = (type_Identity)Convert.ToInt32(dtMember.Rows[0]["MemberType"]);
                        if (identity == type_Identity.Leader)
                        {
                            // 领导机
                            string sqlDefaultFunctionStatus = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable defaultFunctionStatusTable = ppsSqlDb.ExcDataTable(sqlDefaultFunctionStatus, "");
                            foreach (DataRow row in defaultFunctionStatusTable.Rows)
                            {
                                DataRow newrow = dt.NewRow();
                                newrow["FunctionID"] = row["FunctionID"];
                                newrow["Enable"] = row["Enable"];
                                dt.Rows.Add(newrow);
                            }

                        }
                        else if (identity == type_Identity.Normal)
                        {
                            // 组员机
                            string sqlDefaultFunctionStatus = "SELECT * FROM tabMemberFunctionList;";
                            DataTable defaultFunctionStatusTable = ppsSqlDb.ExcDataTable(sqlDefaultFunctionStatus, "");
                            foreach (DataRow row in defaultFunctionStatusTable.Rows)
                            {
                                DataRow newrow = dt.NewRow();
                                newrow["FunctionID"] = row["FunctionID"];
                                newrow["Enable"] = row["Enable"];
                                dt.Rows.Add(newrow);
                            }
                        }
                    }
                }

                // 添加普通业务非定制项
                IBaseDataRepository dataReposiotry = new BaseDataRepository();
                // Functions whose FunctionType equals FunctionType.StandardOrUniqueness.Get() are
                // joined into a quoted list. For IDs 5 and 9 this gives "'5','9',", which becomes
                // " WHERE 1=1 AND FunctionID IN ('5','9') " once the trailing comma is trimmed.
                List<U4FunctionEntity> listFunc = dataReposiotry.GetAllFunctions();
                String whereIsStandardFun = "";
                listFunc.ForEach(delegate(U4FunctionEntity obj)
                {
                    if (obj.FunctionType == FunctionType.StandardOrUniqueness.Get())
                    {// 如果为定制项
                        whereIsStandardFun += String.Format("'{0}',", obj.FunctionId);
                    }
                });

                // With no such functions, the clause matches no rows, so the engineer table adds
                // nothing to dt.
                if (!String.IsNullOrEmpty(whereIsStandardFun))
                {
                    whereIsStandardFun = String.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(','));
                }
                else
                {
                    whereIsStandardFun = " WHERE 1<>1"; // 不存在的标示
                }

                // 取数据
                string sqlAllFunction = String.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                // These engineer rows are added after the member's rows, so the same FunctionID
                // can appear twice in dt.
                DataTable allFunctionData = m_engineerDb.ExcDataTable(sqlAllFunction, "");
                foreach (DataRow row in allFunctionData.Rows)
                {
                    DataRow newrow = dt.NewRow();
                    newrow["FunctionID"] = row["FunctionID"];
                    newrow["Enable"] = row["Enable"];
                    dt.Rows.Add(newrow);
                }
                /******************** 按列表顺序转换功能项目 start ********************/
                string sqlPcode = "";
                sqlPcode = string.Format("select * from tabMfgProductCode;");
                DataTable dtPcode = m_engineerDb.ExcDataTable(sqlPcode, "");
                // Each converter takes the product codes and dt and returns SQL that is appended
                // in exactly this order; convertDebugEntryParam reads the PPS file path instead of
                // dt.
                strSql.Append(convertMenu(dtPcode, dt));
                strSql.Append(convertFunctionStatus(dtPcode, dt));
                strSql.Append(convertFunctionSetting(dtPcode, dt));
                strSql.Append(convertOtaMenu(dtPcode, dt));
                strSql.Append(convertSpecialMenu(dtPcode, dt));
                strSql.Append(convertEnablePassiveWSFunctions(dtPcode, dt));
                // 检查debug开关
                strSql.Append(convertDebugEntryParam(m_ppsDbFile));
                /******************** 按列表顺序转换功能项目 end ********************/

                // 转化扬声器开关
                // 1：直插式话筒模式
                // 当功能项141开关开启时，才能应用当前信道的扬声器开关
                bool isSpeakerActive = false;
                // Only the first row with this FunctionID is read; Enable must parse as an integer
                // or Convert throws. When the entry is missing or Enable is 0 or below, zone 1025
                // is deleted.
                DataRow[] speakerrows = dt.Select(String.Format("FunctionID='{0}'", 141));
                if (speakerrows != null && speakerrows.Count() > 0)
                {
                    isSpeakerActive = Convert.ToInt32(speakerrows[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isSpeakerActive = false;
                }
                if (!isSpeakerActive)
                {
                    strSql.AppendFormat("DELETE FROM tabZone WHERE ID='{0}';", 1025).AppendLine();
                }

                // 转换M700手柄模式开关
                // 2：M700手柄模式
                bool isM700Active = false;
                // Same rule as for the speaker: zone 1100 is deleted unless the first row for
                // function 161 has Enable above 0.
                DataRow[] M700rows = dt.Select(String.Format("FunctionID='{0}'", 161));
                if (M700rows != null && M700rows.Count() > 0)
                {
                    isM700Active = Convert.ToInt32(M700rows[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isM700Active = false;
                }

                if (!isM700Active)
                {
                    strSql.AppendFormat("DELETE FROM tabZone WHERE ID='{0}';", 1100).AppendLine();
                }

                // One receive-behavior row is written for this member with ChId 0, Priority 0,
                // Duty 0, the alertMode derived earlier, VoiceStorage 1 and SigType -1.
                strSql.AppendFormat("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                    0, id, 0, 0, alertMode, 1, -1).AppendLine();

                // BLE settings come from BLEBiz, not from the PPS file; the table is cleared and
                // refilled with one row, with quotes in the BLE name doubled.
                BLEBiz bleBiz = new BLEBiz();
                BLESetting blesetting = bleBiz.getBLESetting();
                strSql.AppendFormat("Delete from tabBleParamSetting;").AppendLine();
                strSql.AppendFormat("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});", blesetting.BlePair, blesetting.UserSettingAdvertiseStatus, blesetting.BleFwVer, blesetting.BleName.Replace("'", "''"), blesetting.BleAdvertiseTime).AppendLine();

                string tmp = strSql.ToString();
                // The full batch is wrapped in BEGIN and COMMIT and sent in a single call, so the
                // private data is written as one transaction.
                tmp = "BEGIN;" + tmp + "COMMIT;";
                try
                {
                    // Any exception during execution disposes the target and returns false;
                    // success falls through to return true after the finally block.
                    u4SqlDb.ExeNonQuery(tmp);
                }
                catch (Exception)
                {
                    u4SqlDb.Dispose();
                    return false;
                }
            }
            finally
            {
                // 关闭u4数据库
                u4SqlDb.Dispose();
            }
            return true;
        }
        /// <summary>
        /// 转换PPS数据到U4 public data
        /// </summary>
        /// <param name="u4publicDbFile"></param>
        /// <returns>为true时转换成功</returns>
        public override bool convertPublic(string u4publicDbFile)
        {
            
            // The target public database is opened first, but nothing is written to it until every
            // section below has produced its SQL.
            SQLiteDataBase u4SqlDb = new SQLiteDataBase(u4publicDbFile);

            // PPS 和 U4 per data除了地址数据外都相同，用sql事件     
            StringBuilder strSql = new StringBuilder();

            /******************** 整体开始 ********************/
            string tmp = "";
            strSql.Append("BEGIN;");

            /******************** 联系人信息 start ********************/
            string contactStr = "";
            // Each helper gets the PPS path and returns its SQL through the first ref string; tmp
            // is shared by all helpers and is never added to the batch. A false result ends the
            // method before anything is executed.
            if(!convertContactsAndAddress(m_ppsDbFile, ref contactStr, ref tmp))
            {
                return false;
            }
            /******************** 联系人信息 end ********************/

            /******************** zone设置 start ********************/
            // 普通/单信道/双信道/xx信道设置
            string zoneStr = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref zoneStr, ref tmp))
            {
                return false;
            }
            /******************** zone设置 end ********************/

            /*单信道设置 start */
            //单信道信息
            string singleChanleStr = "";
            if (!convertSingleCH(m_ppsDbFile, ref singleChanleStr, ref tmp))
            {
                return false;
            }
            /* 单信道设置 end */

            /* 单信道Rx Sa设置 start*/
            string singleChnnelRxSa = convertSingleChannelRxSa(m_ppsDbFile);
            /* 单信道Rx Sa设置 end*/
            
            /* 高级信道设置 start*/
            string advanceChanleStr = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref advanceChanleStr, ref tmp))
            {
                return false;
            }
            /* 高级信道设置 end */

            /* 标准trunking设置 start */
            string p25TrunkingStr = "";
            if(!convertP25Trunking(m_ppsDbFile, ref p25TrunkingStr, ref tmp))
            {
                return false;
            }
            /* 标准trunking设置 end */

            /******************** Multi Channel Scan/Sacn/Sacn&Vote setting start ********************/
            string scansvotestr = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref scansvotestr, ref tmp))
            {
                return false;
            }
            /******************** Multi Channel Scan/Sacn/Sacn&Vote setting end ********************/

            /******************** ALL Band Sacn setting start ********************/
            string allbandscan = "";
            if (!convertAllBandScan(m_ppsDbFile, ref allbandscan, ref tmp))
            {
                return false;
            }
            /******************** ALL Band Sacn setting end ********************/

            string radioSyncSetting = "";

            /******************** Basic Function setting start ********************/
            string funcStr = "";
            if (!convertFunction(m_ppsDbFile, ref funcStr, ref tmp))
            {
                return false;
            }
            /******************** Basic Function setting end ********************/
            
            /******************** G4Function setting start ********************/
            string g4FuncStr="";
            if (!convertG4Function(m_ppsDbFile, ref g4FuncStr, ref tmp))
            {
                return false;
            }
            /******************** G4Function setting end ********************/


            /******************** Detailed screen item setting start ********************/
            string detailScreenItemStr = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref detailScreenItemStr, ref tmp))
            {
                return false;
            }
            /******************** Detailed screen item setting end ********************/

            /******************** tab调度台手动应答SICK参数设置 ********************/
            string tabDispatchCenterManualAckStr = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref tabDispatchCenterManualAckStr, ref tmp))
            {
                return false;
            }


            // Fragments are appended in this fixed order only after every section has succeeded,
            // so a failing section leaves the public database untouched.
            strSql.Append(contactStr);
            strSql.Append(zoneStr);
            strSql.Append(singleChanleStr);
            strSql.Append(singleChnnelRxSa);
            strSql.Append(advanceChanleStr);
            strSql.Append(p25TrunkingStr);
            strSql.Append(scansvotestr);
            strSql.Append(allbandscan);
            strSql.Append(radioSyncSetting);
            strSql.Append(funcStr);
            strSql.Append(g4FuncStr);
            strSql.Append(detailScreenItemStr);
            strSql.Append(tabDispatchCenterManualAckStr);
            /******************** 整体结束 ********************/
            strSql.Append("COMMIT;");

            try
            {
                // transaction 必须在同一connect中控制，否则后一个exenQuerynonquery将锁死前一个的transaction
                u4SqlDb.ExeNonQuery(strSql.ToString());
            }
            catch (Exception)
            {
                // An exception while running the batch disposes the target and returns false.
                u4SqlDb.Dispose();
                return false;
            }
            u4SqlDb.Dispose();
            return true;
        }
    }
}
