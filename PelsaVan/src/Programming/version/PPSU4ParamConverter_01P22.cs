/*
 * Converts one member's settings from the older parameter database at m_ppsDbFile into a newer
 * private database, and the shared settings into a newer public database. convertPrivate reads the
 * old database, the target private database and m_engineerDb, and builds one SQL script. The
 * script covers the radio number, the member's receive groups, per-channel contact links with
 * their signaling type, the merged function list passed to several base-class converters, zone
 * removals, a receive-behavior row and the BLE parameters. That script runs once, wrapped in
 * BEGIN/COMMIT. convertPublic calls a fixed sequence of base-class converters that each fill their
 * own SQL string and share privateIDSql by reference, then runs their outputs in a fixed order as
 * one batch. Both methods depend on the base-class state m_memberMap, m_channelMap, m_engineerDb
 * and m_ppsDbFile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelsaVan.Business;
using PelsaVan.DataRepository;
using PelsaVan.G4Component.Business;
using PelsaVan.G4Component.Entity;
using ValnoLia.U3.SQLite;
using Raldafen.Resource.Language;

namespace PelsaVan.Programming.version
{
    /// <summary>
    /// U2.0.1.22参数转换器
    /// </summary>
    public partial class PPSU4ParamConverter_01P22 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Returns false when the member has no mapping, when a channel knob's channel has no
        /// mapping, when no protocol can be chosen for a contact, or when the final script fails;
        /// other exceptions reach the caller after u4Db is disposed.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            SQLiteDataBase u3Db = new SQLiteDataBase(m_ppsDbFile);
            if (u3Db == null)
            {
                return false;
            }

            // The target private database is read for existing groups and addresses, and is the
            // only database written to; the finally block disposes it.
            SQLiteDataBase u4Db = new SQLiteDataBase(u4privateDbFile);
            if (u4Db == null)
            {
                return false;
            }

            try
            {
                // Every statement is collected in sql and nothing is written until the single
                // execution at the end, so any early return false leaves the target database
                // unchanged.
                string sql = "";

                #region 解析联系人相关信息
                /* U3.1U2.0.1.22解析联系人相关信息 */

                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                // ID is the member's numeric ID in the new database; it is the contact row ID, the
                // PrivateId filter for tabRadioGroup and the RadioID of the receive-behavior row.
                int ID = m_memberMap[memberId];

                //tabRadioBaseSetting
                sql += string.Format("insert into tabMyContact(ID) values('{0}');", ID) + Environment.NewLine;
                string sql1 = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", memberId.Replace("'", "''"));
                DataTable dt1 = u3Db.ExcDataTable(sql1);
                int ringTone = 0;
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    // AlertMode is shifted down by one, so AlertMode 1 becomes ringTone 0 and 3
                    // becomes 2; when the member row is missing, ringTone stays 0 and RadioNo is
                    // left as it is.
                    ringTone = Convert.ToInt32(dt1.Rows[0]["AlertMode"]) - 1;
                    // Single quotes are doubled because values are placed inside SQL string
                    // literals, so A'B is written as 'A''B'; an empty device ID clears RadioNo to
                    // ''.
                    string deviceno = String.IsNullOrEmpty(dt1.Rows[0]["UserDeviceID"].ToString()) ? "" : dt1.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    sql += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", deviceno) + Environment.NewLine;
                }

                // Only the keys of groupdic are used, as the set of group IDs linked to this
                // member; Dictionary.Add throws on a repeated GroupId, and that exception is
                // rethrown to the caller.
                sql1 = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", ID);
                DataTable privateDt1 = u4Db.ExcDataTable(sql1);
                Dictionary<int, int> groupdic = new Dictionary<int, int>();
                foreach (DataRow dr in privateDt1.Rows)
                {
                    groupdic.Add(int.Parse(dr["GroupId"].ToString()), ID);
                }

                // Addresses are keyed by contact ID and signaling type joined with an underscore,
                // so contact 12 with type 3 gives the key "12_3", matching the key built from
                // GroupId and SigType below.
                sql1 = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                DataTable contactaddrDt = u4Db.ExcDataTable(sql1);
                Dictionary<string, string> addrdic = new Dictionary<string, string>();
                foreach (DataRow drAddr in contactaddrDt.Rows)
                {
                    string key = drAddr["ContactID"].ToString() + "_" + drAddr["SignalingType"].ToString();
                    addrdic.Add(key, drAddr["Address"].ToString());
                }

                // Each receive-group row, except those with GroupId 65535, is either given an
                // address, kept unchanged or deleted, depending on the checks below.
                sql1 = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                DataTable RecvGroupListDt = u4Db.ExcDataTable(sql1);
                foreach (DataRow recvgroupDr in RecvGroupListDt.Rows)
                {
                    string sigtype = recvgroupDr["SigType"].ToString();
                    int sigtypeint = Convert.ToInt32(sigtype);
                    string gid = recvgroupDr["GroupId"].ToString();
                    // A group that is not linked to this member is removed from both the receive
                    // list and the channel-contact table in the else branch.
                    if (groupdic.ContainsKey(int.Parse(gid)))
                    {
                        string key = gid + "_" + sigtype;
                        if (addrdic.ContainsKey(key))
                        {
                            // SQLite's || appends the contact address to the existing GroupAddr
                            // for that knob, signaling type and group.
                            sql += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';", addrdic[key].Replace("'", "''"), recvgroupDr["ZoneKnobID"], sigtypeint, recvgroupDr["GroupId"]) + Environment.NewLine;
                        }
                        else
                        {
                            // A linked group with no address for its signaling type is kept
                            // unchanged when SigType is 0; any other type is deleted.
                            if (Int32.Parse(sigtype) != 0)
                            {
                                sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", recvgroupDr["ZoneKnobID"], sigtype, recvgroupDr["GroupId"]) + Environment.NewLine;
                                // The channel-contact row uses ZoneKnobID as ChannelID and GroupId
                                // as ContactID, so the group is also removed as a contact of that
                                // channel.
                                sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", recvgroupDr["ZoneKnobID"], recvgroupDr["GroupId"], sigtype) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", recvgroupDr["ZoneKnobID"], sigtype, recvgroupDr["GroupId"]) + Environment.NewLine;
                        sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", recvgroupDr["ZoneKnobID"], recvgroupDr["GroupId"], sigtype) + Environment.NewLine;
                    }
                }

                /*tabContactOfChan*/
                sql1 = string.Format("select * from tabAdvancedConvCHKnob;");
                // The four old-database tables are loaded once and then filtered in memory with
                // DataTable.Select for each channel knob.
                DataTable advConvCHKnobDt = u3Db.ExcDataTable(sql1);
                sql1 = string.Format("select * from tabAdvancedChannelGroup;");
                DataTable advChGrpDt = u3Db.ExcDataTable(sql1);
                sql1 = string.Format("select * from tabGroupMembers_New;");
                DataTable gpmbDt = u3Db.ExcDataTable(sql1);
                sql1 = string.Format("select * from tabProtocolSetting;");
                DataTable proSetting = u3Db.ExcDataTable(sql1);//将组员添加进联系人映射,并将组员添加进对应频道的联络组列表里;

                // For each knob, the code finds the member's groups on that channel, gathers all
                // members of those groups, and inserts one contact link per member with the
                // highest protocol.
                foreach (DataRow chDr in advConvCHKnobDt.Rows)
                {
                    string CHID = chDr["ChannelID"].ToString();
                    int CH = 0;
                    if (m_channelMap.ContainsKey(CHID))
                    {
                        CH = m_channelMap[CHID];
                    }
                    else
                    {
                        return false;
                    }

                    // When the group-member table is empty, drMbs is null and the loop below runs
                    // over an empty array.
                    DataRow[] drMbs = gpmbDt.Rows.Count > 0 ? gpmbDt.Select(string.Format("MemberID='{0}'", memberId.Replace("'", "''"))) : null;//找出用户对应的频道,找到频道可以联系的组成员
                    List<DataRow> drCHGrouolist = new List<DataRow>();
                    foreach (DataRow drMb in drMbs ?? new DataRow[0])
                    {
                        // Only the first channel-group row that matches this channel and group is
                        // kept; groups not configured on the channel are skipped.
                        DataRow[] dr = advChGrpDt.Rows.Count > 0 ? advChGrpDt.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", CHID, drMb["GroupID"].ToString())) : null;
                        if (dr != null && dr.Length > 0)
                        {
                            drCHGrouolist.Add(dr[0]);
                        }
                    }

                    //找频道通讯组对应的成员ID
                    List<string> membersId = new List<string>();
                    foreach (DataRow drGroup in drCHGrouolist)
                    {
                        // Member IDs are gathered without duplicates across all of the channel's
                        // groups, and the converted member itself is included.
                        DataRow[] drEachGroupMembers = gpmbDt.Rows.Count > 0 ? gpmbDt.Select(string.Format("GroupID ='{0}'", drGroup["GroupID"].ToString())) : null;//找出用户对应的频道,找到频道可以联系的组成员
                        foreach (DataRow drGroupMember in drEachGroupMembers)
                        {
                            string GrpMemberId = drGroupMember["MemberID"].ToString();
                            if (!membersId.Contains(GrpMemberId))
                            {
                                membersId.Add(GrpMemberId);
                            }
                        }
                    }

                    //找成员对应拉的优先级
                    foreach (string mId in membersId)
                    {
                        string GrpMemberId = mId;
                        List<DataRow> grpList = new List<DataRow>();
                        // For each gathered member, grpList holds the channel's group rows for
                        // every group that member belongs to, with no duplicates, so the protocol
                        // is chosen across all groups the member shares with this channel.
                        DataRow[] grpMemberList = gpmbDt.Rows.Count > 0 ? gpmbDt.Select(string.Format("MemberID='{0}'", GrpMemberId.Replace("'", "''"))) : null;
                        foreach (DataRow drGrpMember in grpMemberList) //根据成员找到组，根据组和频道找到对应拉的优先级
                        {
                            var groupId = drGrpMember["GroupID"].ToString();
                            var drCHGrouo = drCHGrouolist.Find(delegate(DataRow dr)
                            {
                                return dr["GroupID"].ToString() == groupId;
                            });

                            if (drCHGrouo != null && !grpList.Contains(drCHGrouo))
                            {
                                grpList.Add(drCHGrouo);
                            }
                        }

                        //找出最大优先级
                        ProtocolType protocolType = GetHighestProtocolType(grpList, proSetting);
                        // If no protocol can be chosen for a single contact, the whole conversion
                        // stops with false and nothing is written.
                        if (protocolType == ProtocolType.None)
                        {
                            return false;
                        }

                        // Every gathered member must have an entry in m_memberMap; a missing one
                        // raises KeyNotFoundException, which is rethrown to the caller.
                        string sqltemp = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", CH, m_memberMap[GrpMemberId], (int)protocolType);
                        // Checking the script text skips a statement that is already present, for
                        // example when two knob rows map to the same channel number and share
                        // members.
                        if (!sql.Contains(sqltemp))
                        {
                            sql += sqltemp + Environment.NewLine;
                        }
                    }
                }

                #endregion

                #region 解析功能相关信息
                /* U3.1U2.0.1.22解析功能相关信息 */
                //功能解析方法：
                //1、如果tabCustomizedFunctionMember表中有对象用户对应的记录,说明是定制功能.否则没定制且不是特殊频道上的功能,将对应的数据都初始化好，有特殊处理再特殊处理;
                //2、如果tabCustomizedFunctionList表中对应用户的功能不在tabStandardFunction功能表中,则设为默认,防止产品换了不存在的功能菜单;
                //3、如果标准功能每个S文件中都存在,则设置列表,已有S文件中不存在,则设置为默认值
                //4、如果当前功能是特殊频道上的,需要覆盖成对应S文件中的值

                bool IsCustomized = false;
                // funDt gathers FunctionID/Enable rows from the member-level list (customized,
                // leader or normal) and then from the standard list in the engineer database, so
                // one FunctionID can appear twice.
                DataTable funDt = new DataTable();
                funDt.Columns.Add("FunctionID");
                funDt.Columns.Add("Enable");

                sql1 = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", memberId.Replace("'", "''"));
                DataTable cusMbDt = u3Db.ExcDataTable(sql1);
                // The member counts as customized when at least one row for it exists in
                // tabCustomizedFunctionMember; in that case the leader and normal lists are not
                // read.
                IsCustomized = cusMbDt != null && cusMbDt.Rows.Count > 0;

                if (IsCustomized)//是,功能设为列表
                {
                    string funSql = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", memberId.Replace("'", "''"));
                    var dt = u3Db.ExcDataTable(funSql);
                    foreach (DataRow dr in dt.Rows)
                    {
                        var drTemp = funDt.NewRow();
                        drTemp["FunctionID"] = dr["FunctionID"];
                        drTemp["Enable"] = dr["Enable"];
                        funDt.Rows.Add(drTemp);
                    }
                }
                else//否
                {
                    sql1 = string.Format("select* from tabMember_New where MemberID ='{0}';", memberId.Replace("'", "''"));
                    DataTable memberDt = u3Db.ExcDataTable(sql1);
                    if (memberDt != null && memberDt.Rows.Count > 0)
                    {
                        // Member types other than Leader and Normal, or a missing member row, add
                        // no member-level rows, and only the standard rows below remain.
                        type_Identity memberType = (type_Identity)Convert.ToInt32(memberDt.Rows[0]["MemberType"]);
                        if (memberType == type_Identity.Leader)
                        {
                            string leaderSql = "SELECT * FROM tabLeaderFunctionList;";
                            var dt = u3Db.ExcDataTable(leaderSql);
                            foreach (DataRow dr in dt.Rows)
                            {
                                var drTemp = funDt.NewRow();
                                drTemp["FunctionID"] = dr["FunctionID"];
                                drTemp["Enable"] = dr["Enable"];
                                funDt.Rows.Add(drTemp);
                            }
                        }
                        else if (memberType == type_Identity.Normal)
                        {
                            string memSql = "SELECT * FROM tabMemberFunctionList;";
                            var dt = u3Db.ExcDataTable(memSql);
                            foreach (DataRow dr in dt.Rows)
                            {
                                var drTemp = funDt.NewRow();
                                drTemp["FunctionID"] = dr["FunctionID"];
                                drTemp["Enable"] = dr["Enable"];
                                funDt.Rows.Add(drTemp);
                            }
                        }
                    }
                }

                // Each known function ID is mapped to its new ID and added to a comma list; for
                // example, mapped IDs 5 and 9 produce " WHERE 1=1 AND FunctionID IN (5,9) ".
                IBaseDataRepository baseFunRep = new BaseDataRepository();
                List<U4FunctionEntity> funlist = baseFunRep.GetAllFunctions();
                string whereIsStandardFun = "";
                funlist.ForEach(delegate(U4FunctionEntity fun)//找到标准的功能加入到U4功能列表 
                {
                    whereIsStandardFun += string.Format("{0},", ((int)ConvertStandardFunctionID.GetU4FunctionID((ConvertStandardFunctionID.BaseFunctionID_V0)fun.Id)).ToString());
                });

                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(new char[] { ',' }));
                }
                else
                {
                    // With no functions, the filter matches no rows, which avoids an empty IN ()
                    // clause.
                    whereIsStandardFun = " WHERE 1<>1";
                }

                string sqlBigVersion = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                // Standard function defaults come from m_engineerDb, not from the old parameter
                // database.
                DataTable drTag = m_engineerDb.ExcDataTable(sqlBigVersion);
                foreach (DataRow dr in drTag.Rows)
                {
                    var drTemp = funDt.NewRow();
                    drTemp["FunctionID"] = dr["FunctionID"];
                    drTemp["Enable"] = dr["Enable"];
                    funDt.Rows.Add(drTemp);
                }

                //查询产品
                string sqlProduct = "";
                sqlProduct = string.Format("select * from tabMfgProductCode;");
                DataTable dtProduct = m_engineerDb.ExcDataTable(sqlProduct);

                // Each converter gets the product table and the merged function table and returns
                // SQL text, which is appended in this order; convertDebugEntryParam reads the old
                // database file directly.
                sql += convertMenu(dtProduct, funDt);
                sql += convertFunctionStatus(dtProduct, funDt);
                sql += convertFunctionSetting(dtProduct, funDt);
                sql += convertOtaMenu(dtProduct, funDt);
                sql += convertSpecialMenu(dtProduct, funDt);
                sql += convertEnablePassiveWSFunctions(dtProduct, funDt);
                sql += convertDebugEntryParam(m_ppsDbFile);

                bool isEnableZone = false;//是否开启多区域功能;
                // Only the first row for function 141 is read; an Enable value of 0, or no row at
                // all, counts as disabled and adds the delete for zone 1025.
                DataRow[] drZones = funDt.Select(string.Format("FunctionID='{0}'", 141));
                if (drZones != null && drZones.Count() > 0)
                {
                    isEnableZone = Convert.ToInt32(drZones[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isEnableZone = false;
                }

                if (!isEnableZone)//只有配置文件禁用了多区域功能，才删除备用区域
                {
                    sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + Environment.NewLine;
                }

                //电池性能检测是否生效
                bool isBatteryTest = false;
                // Same rule as above: function 161 must be present with Enable greater than 0,
                // otherwise zone 1100 is deleted.
                DataRow[] drBatteryTest = funDt.Select(string.Format("FunctionID='{0}'", 161));
                if (drBatteryTest != null && drBatteryTest.Count() > 0)
                {
                    isBatteryTest = Convert.ToInt32(drBatteryTest[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isBatteryTest = false;
                }

                if (!isBatteryTest)
                {
                    sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine;
                }

                #endregion

                //根据场强等级范围设置和电调来源疏导的tabRecvBehaviorByContactID中RadioID为个人ID的数据
                sql += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", 0, ID, 0, 0, ringTone, 1, -1) + Environment.NewLine;

                //蓝牙参数
                BLEBiz bleBiz = new BLEBiz();
                // The BLE table is cleared and then given exactly one row built from the current
                // BLE settings; only the name is quote-escaped.
                BLESetting bleSetting = bleBiz.getBLESetting();
                sql += string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;
                sql += string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});", bleSetting.BlePair, bleSetting.UserSettingAdvertiseStatus, bleSetting.BleFwVer, bleSetting.BleName.Replace("'", "''"),bleSetting.BleAdvertiseTime) + Environment.NewLine;

                //执行
                sql = "BEGIN;" + sql + "COMMIT;";
                try
                {
                    u4Db.ExeNonQuery(sql);
                }
                catch (Exception)
                {
                    // An execution failure is reported as false rather than as an exception.
                    u4Db.Dispose();
                    return false;
                }
            }
            catch (Exception ex1)
            {
                throw ex1;
            }
            finally
            {
                u4Db.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Each step writes its statements into its own string and receives privateIDSql by
        /// reference; the first step that returns false ends the method with false before the
        /// public database is written.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            SQLiteDataBase newdb = new SQLiteDataBase(u4publicDbFile);
            StringBuilder insertSql = new StringBuilder();

            string privateIDSql = "";
            insertSql.Append("BEGIN;");

            #region 联系人

            string contactInsertSql = "";
            if (!convertContactsAndAddress(m_ppsDbFile, ref contactInsertSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region 区域和接收模式

            string zoneInsertSql = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref zoneInsertSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region 单一频道

            string singlechInsertSql = "";
            if (!convertSingleCH(m_ppsDbFile, ref singlechInsertSql, ref privateIDSql))
            {
                return false;
            }

            // This step returns its SQL directly and has no failure result, so it cannot stop the
            // conversion.
            string singlechInsertSqlEx = convertSingleChannelRxSa(m_ppsDbFile);

            #endregion

            #region 高级频道

            string advRxTxInsertSql = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref advRxTxInsertSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region P25频道

            string P25InsertSql = "";
            if (!convertP25Trunking(m_ppsDbFile, ref P25InsertSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region 多频点扫描

            string multichscanInsertSql = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref multichscanInsertSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region 全频段扫描

            string allbandInsertSql = "";//U4.0无数据，需要初始化全频段参数
            if (!convertAllBandScan(m_ppsDbFile, ref allbandInsertSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region tabRadioBaseSetting

            string radiobaseInsertSql = "";

            #endregion

            #region 功能

            string menucfgInsertSql = "";
            if (!convertFunction(m_ppsDbFile, ref menucfgInsertSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region G4功能

            string g4InsertSql = "";
            if (!convertG4Function(m_ppsDbFile, ref g4InsertSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region 细节界面

            string detailSql = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref detailSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region u4功能

            string tabDispatchCenterFuncParamSql = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref tabDispatchCenterFuncParamSql, ref privateIDSql))
            {
                return false;
            }

            #endregion

            #region 输出结果

            // Step outputs are joined in a fixed order, contacts and zones first, channels and
            // scans next, then functions, G4 settings, detail-screen items and dispatch-center
            // parameters, all inside one BEGIN/COMMIT.
            insertSql.Append(contactInsertSql);
            insertSql.Append(zoneInsertSql);
            insertSql.Append(singlechInsertSql);
            insertSql.Append(singlechInsertSqlEx);
            insertSql.Append(advRxTxInsertSql);
            insertSql.Append(P25InsertSql);
            insertSql.Append(multichscanInsertSql);
            insertSql.Append(allbandInsertSql);
            insertSql.Append(radiobaseInsertSql);
            insertSql.Append(menucfgInsertSql);
            insertSql.Append(g4InsertSql);
            insertSql.Append(detailSql);
            insertSql.Append(tabDispatchCenterFuncParamSql);
            insertSql.Append("COMMIT;");
            try
            {
                // On failure the database is disposed and false is returned; on success it is
                // disposed once, after execution.
                newdb.ExeNonQuery(insertSql.ToString());
            }
            catch (Exception)
            {
                newdb.Dispose();
                return false;
            }
            newdb.Dispose();
            #endregion

            #region 联络组由联络组和频道组合自动生成，不需要从当前工具获取输出数据，但是需要记录产品和联络组的映射关系，以确保能找到对应的联络组ID

            // Nothing beyond the batch above is written for the public database.
            return true;
            #endregion
        }

    }
}
