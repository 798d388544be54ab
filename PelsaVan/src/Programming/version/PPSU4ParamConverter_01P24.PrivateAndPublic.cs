/*
 * Converts one programming database into the two runtime SQLite databases a device loads: a
 * per-member private database and a shared public database. Both methods build a single SQL script
 * as text, wrap it in BEGIN/COMMIT and run it in one ExeNonQuery call, so a failure at any step
 * before execution leaves the target database untouched. convertPrivate reads the member's groups,
 * channels, function lists and BLE settings from m_ppsDbFile, the target private database, and
 * m_engineerDb. It uses m_memberMap and m_channelMap to translate programming IDs into private
 * IDs. convertPublic only chains the inherited convert* generators and concatenates their SQL
 * fragments in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelsaVan.Business;
using PelsaVan.DataRepository;
using PelsaVan.Utility;
using ValnoLia.U3.Log;
using ValnoLia.U3.SQLite;
using PelsaVan.DataRepository.CommandText;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P24 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Returns false without writing anything when the member or a channel is unmapped, when a
        /// contact ends up with no usable protocol, or when the final script fails to execute.
        /// Lookups against the target database happen before its own script runs, so they see the
        /// file's existing contents.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            SQLiteDataBase Programming = new SQLiteDataBase(m_ppsDbFile);
            if (Programming == null)
            {
                return false;
            }
            SQLiteDataBase RuntimeData = new SQLiteDataBase(u4privateDbFile);
            if (RuntimeData == null)
            {
                return false;
            }
            try
            {
                // An unknown member ends the conversion before any SQL is built.
                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }

                // Doubling single quotes keeps a quote inside the ID within its SQL string
                // literal; this escaped form is used in every query that filters by member.
                var safeMemberId = memberId.Replace("'", "''");
                // The private ID is a number and is written into the SQL unquoted in the
                // tabRadioGroup query below.
                var member_privateId = m_memberMap[memberId];

                // The script accumulates in this one string, and later steps search it to avoid
                // emitting the same statement twice.
                var insert = string.Format("insert into tabMyContact(ID) values('{0}');", member_privateId) + Environment.NewLine;

                #region get own info

                string sql = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", safeMemberId);
                var radioDt = Programming.ExcDataTable(sql, "");
                // Stays 0 when the member has no tabMember_New row, and is reused much later as
                // the AlertMode of the tabRecvBehaviorByContactID insert.
                var alertModeData = 0;
                if (radioDt != null && radioDt.Rows.Count > 0)
                {
                    // The stored AlertMode is shifted down by one, so a stored 2 becomes 1 in the
                    // runtime database.
                    alertModeData = Convert.ToInt32(radioDt.Rows[0]["AlertMode"]) - 1;
                    var userDeviceIdData = string.IsNullOrEmpty(radioDt.Rows[0]["UserDeviceID"].ToString()) ?
                        "" : radioDt.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    // The update has no WHERE clause, so every row of tabRadioBaseSetting gets
                    // this RadioNo.
                    insert = insert + string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", userDeviceIdData) + Environment.NewLine;
                }

                #endregion

                #region get tabRecvGroupList insert sql
                //查询non0 groupId的GroupID 发送过程的pri库群组与频道配置
                sql = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", member_privateId);
                // The member's group IDs come from the target private database, not from the
                // programming database.
                var groupDt = RuntimeData.ExcDataTable(sql, "");
                Dictionary<int, int> GroupListGroupIdAndPid = new Dictionary<int, int>();
                foreach (DataRow dr in groupDt.Rows)
                {
                    // Dictionary.Add throws on a repeated GroupId; the outer catch rethrows it,
                    // and the method ends without writing anything.
                    GroupListGroupIdAndPid.Add(int.Parse(dr["GroupId"].ToString()), member_privateId);
                }

                //获取pub库联系人组成员列表
                //<pub的ContactID,<signtype,地址>>
                sql = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                // Rows with IDType 2 are group contacts; each one is paired with its address for
                // every signaling type it has.
                var groupMemberListDt = RuntimeData.ExcDataTable(sql, "");
                Dictionary<string, string> groupMemberMap = new Dictionary<string, string>();
                foreach (DataRow dr in groupMemberListDt.Rows)
                {
                    // The key joins contact ID and signaling type, e.g. contact 5 with type 2
                    // gives "5_2", and matches the gid_sigType key built per channel row below. A
                    // repeated key makes Add throw.
                    string key = dr["ContactID"].ToString() + "_" + dr["SignalingType"].ToString();
                    groupMemberMap.Add(key, dr["Address"].ToString());
                }
                //获取private库频道列表
                sql = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                // Rows with GroupId 65535 are excluded, so they are neither updated nor deleted.
                DataTable chList = RuntimeData.ExcDataTable(sql, "");
                //处理chList
                foreach (DataRow dr in chList.Rows)
                {
                    string sigType, gid, key;
                    sigType = dr["SigType"].ToString();
                    var sigTypeVal = Convert.ToInt32(sigType);
                    gid = dr["GroupId"].ToString();
                    // Only groups the member belongs to keep their receive entries; every other
                    // group's row is removed along with its channel contact.
                    if (GroupListGroupIdAndPid.ContainsKey(int.Parse(gid)))
                    {
                        key = gid + "_" + sigType;
                        if (groupMemberMap.ContainsKey(key))
                        {
                            // GroupAddr is appended to with SQLite's || operator rather than
                            // replaced, so any existing value is kept as a prefix.
                            insert = insert + string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';",
               groupMemberMap[key],
               dr["ZoneKnobID"],
               sigTypeVal, dr["GroupId"])
                + Environment.NewLine;
                        }
                        else
                        {
                            // A group the member belongs to but that has no address for this
                            // signaling type is deleted, unless its SigType is ProtocolType.None,
                            // in which case the row is left as it is.
                            if (int.Parse(sigType) != (int)ProtocolType.None)
                            {
                                //当(need,none)信道中，同时存在NEED，None，Need和两条ctg记录，删除none对应的两条。
                                insert = insert + string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                                    dr["ZoneKnobID"], sigType, dr["GroupId"])
                                   + Environment.NewLine;
                                // tabContactOfChan is keyed here by ZoneKnobID as ChannelID and
                                // GroupId as ContactID, mirroring the tabRecvGroupList row just
                                // deleted.
                                insert = insert + string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
              dr["ZoneKnobID"],
              dr["GroupId"],
              sigType)
               + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        //联系人不在用户私密库的若存在联系车列表删除，若不存在则无此项
                        insert = insert + string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                            dr["ZoneKnobID"], sigType, dr["GroupId"])
                           + Environment.NewLine;
                        insert = insert + string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
      dr["ZoneKnobID"],
      dr["GroupId"],
      sigType)
       + Environment.NewLine;
                    }
                }
                #endregion

                #region 信道联系人

                sql = string.Format("select * from tabAdvancedConvCHKnob;");
                // These four tables are loaded once and filtered in memory with DataTable.Select
                // for every channel.
                DataTable ChannelInfo = Programming.ExcDataTable(sql, "");

                sql = string.Format("select * from tabAdvancedChannelGroup;");
                DataTable ChannelGroupInfo = Programming.ExcDataTable(sql, "");

                sql = string.Format("select * from tabGroupMembers_New;");
                DataTable GroupMemberInfo = Programming.ExcDataTable(sql, "");

                sql = string.Format("select * from tabProtocolSetting;");
                DataTable protocalInfo = Programming.ExcDataTable(sql, "");

                foreach (DataRow _channelRow in ChannelInfo.Rows)
                {
                    string channelId = _channelRow["ChannelID"].ToString();
                    var channelPrivateID = 0;
                    // A channel without a private ID aborts the whole conversion, so m_channelMap
                    // must cover every row of tabAdvancedConvCHKnob.
                    if (m_channelMap.ContainsKey(channelId))
                    {
                        channelPrivateID = m_channelMap[channelId];
                    }
                    else
                    {
                        return false;
                    }

                    // These are every group the member belongs to. The next loop keeps the first
                    // channel-group row that pairs each of them with the current channel.
                    var _memberRows = GroupMemberInfo.Rows.Count > 0 ? GroupMemberInfo.Select(string.Format("MemberID='{0}'", safeMemberId)) : new DataRow[0];
                    var groupMatchedDatas = new List<DataRow>();
                    foreach (var _memberRow in _memberRows)
                    {
                        var _memberInfo = _memberRow;
                        var _matchedRow = ChannelGroupInfo.Rows.Count > 0 ? ChannelGroupInfo.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelId, _memberInfo["GroupID"].ToString())) : null;
                        if (_matchedRow != null && _matchedRow.Length > 0)
                        {
                            groupMatchedDatas.Add(_matchedRow[0]);
                        }
                    }

                    // This collects every member of every matched group in first-seen order
                    // without repeats, including the converting member.
                    var newCtgMemberIdList = new List<string>();
                    foreach (var groupMached in groupMatchedDatas)
                    {
                        var _memberRowsInGroup = GroupMemberInfo.Rows.Count > 0 ? GroupMemberInfo.Select(string.Format("GroupID ='{0}'", groupMached["GroupID"].ToString())) : null;
                        foreach (var _memberRowInGroup in _memberRowsInGroup)
                        {
                            var _memberInfo = _memberRowInGroup;
                            var memInGroup = _memberInfo["MemberID"].ToString();
                            if (!newCtgMemberIdList.Contains(memInGroup))
                            {
                                newCtgMemberIdList.Add(memInGroup);
                            }
                        }
                    }

                    foreach (var memberIdInGroup in newCtgMemberIdList)
                    {
                        var _memberIdInGroup = memberIdInGroup;
                        var _protocalInfo = new List<DataRow>();
                        // For each contact, only the channel-group rows of groups that contact
                        // shares with this channel are gathered, with each row added at most once.
                        var _memberRowsInCTG = GroupMemberInfo.Rows.Count > 0 ? GroupMemberInfo.Select(string.Format("MemberID='{0}'", _memberIdInGroup)) : null;
                        foreach (var _memberRowInCTG in _memberRowsInCTG)
                        {
                            var groupChannelMatched = groupMatchedDatas.Find((_m) =>
                            {
                                return _m["GroupID"].ToString() == _memberRowInCTG["GroupID"].ToString();
                            });

                            if (groupChannelMatched != null && !_protocalInfo.Contains(groupChannelMatched))
                            {
                                _protocalInfo.Add(groupChannelMatched);
                            }
                        }
                        // The protocol chosen for the contact comes from its matched channel-group
                        // rows together with tabProtocolSetting.
                        var highProtocalType = GetHighestProtocolType(_protocalInfo, protocalInfo);

                        if (highProtocalType == ProtocolType.None)
                        {
                            // A contact with no usable protocol on a channel stops the conversion,
                            // and no SQL is written.
                            return false;
                        }

                        // The m_memberMap indexer throws KeyNotFoundException if a group member
                        // has no private ID, and the outer catch rethrows that exception.
                        var contactInChannel = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", channelPrivateID, m_memberMap[_memberIdInGroup], (int)highProtocalType);
                        // A contact reached through two groups of the same channel would produce
                        // an identical statement, and this text search keeps only one copy.
                        if (!insert.Contains(contactInChannel))
                        {
                            insert = insert + contactInChannel + Environment.NewLine;
                        }
                    }
                }
                #endregion
                #region 功能菜单

                bool isCf = false;
                // The columns are added without a type, so they hold strings, and later Select
                // filters compare FunctionID as text.
                var functions = new DataTable();
                functions.Columns.Add("FunctionID");
                functions.Columns.Add("Enable");

                //是否自定义配置
                sql = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", safeMemberId);
                var cf_dt = Programming.ExcDataTable(sql, "");
                // A single row in tabCustomizedFunctionMember is enough to switch the member to
                // its own function list instead of the type-based one.
                isCf = cf_dt != null && cf_dt.Rows.Count > 0;

                if (isCf)
                {
                    string memberCfSql = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", safeMemberId);
                    var memberCfDt = Programming.ExcDataTable(memberCfSql, "");
                    foreach (DataRow dr in memberCfDt.Rows)
                    {
                        var newDr = functions.NewRow();
                        newDr["FunctionID"] = dr["FunctionID"];
                        newDr["Enable"] = dr["Enable"];
                        functions.Rows.Add(newDr);
                    }
                }
                else
                {
                    //根据成员类型取相应功能
                    sql = string.Format("select* from tabMember_New where MemberID ='{0}';", safeMemberId);
                    var memberDt = Programming.ExcDataTable(sql, "");
                    if (memberDt != null && memberDt.Rows.Count > 0)
                    {
                        // Only Leader and Normal members get a type-based list; for any other
                        // type, or a missing member row, nothing is added here.
                        var memberType = (type_Identity)Convert.ToInt32(memberDt.Rows[0]["MemberType"]);
                        if (memberType == type_Identity.Leader)
                        {
                            string leaderSql = "SELECT * FROM tabLeaderFunctionList;";
                            var allLeaderFunctions = Programming.ExcDataTable(leaderSql, "");
                            foreach (DataRow dr in allLeaderFunctions.Rows)
                            {
                                var newDr = functions.NewRow();
                                newDr["FunctionID"] = dr["FunctionID"];
                                newDr["Enable"] = dr["Enable"];
                                functions.Rows.Add(newDr);
                            }
                        }
                        else if (memberType == type_Identity.Normal)
                        {

                            string memberSql = "SELECT * FROM tabMemberFunctionList;";
                            var allateratorFunctions = Programming.ExcDataTable(memberSql, "");
                            foreach (DataRow dr in allateratorFunctions.Rows)
                            {
                                var newDr = functions.NewRow();
                                newDr["FunctionID"] = dr["FunctionID"];
                                newDr["Enable"] = dr["Enable"];
                                functions.Rows.Add(newDr);
                            }
                        }
                    }
                }

                //工程功能
                var repository = new BaseDataRepository();
                // The standard flag comes from the repository's function list, while the Enable
                // values come from tabFunctionList in the engineer database.
                var u4Funs = repository.GetAllFunctions();
                string whereIsStandardFun = "";
                u4Funs.ForEach((_f) =>
                {
                    if (_f.IsStandard)
                    {
                        // For standard IDs 3 and 7 this builds "3,7,", and the trailing comma is
                        // trimmed below to give IN (3,7).
                        whereIsStandardFun = whereIsStandardFun + string.Format("{0},", _f.FunctionID);
                    }
                });

                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(','));
                }
                else
                {
                    // With no standard functions, the condition matches no rows, so the query
                    // below still runs but adds nothing.
                    whereIsStandardFun = " WHERE 1<>1";
                }

                string managersql = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                var managerDt = base.m_engineerDb.ExcDataTable(managersql, "");
                // Engineer rows are appended after the member rows, so if an ID appears in both,
                // Select returns the member's row first and that row decides the checks below.
                foreach (DataRow dr in managerDt.Rows)
                {
                    var newDr = functions.NewRow();
                    newDr["FunctionID"] = dr["FunctionID"];
                    newDr["Enable"] = dr["Enable"];
                    functions.Rows.Add(newDr);
                }

                //工程BU资源和入口功能投影
                string buModelSql = "";
                buModelSql = string.Format("select * from tabMfgProductCode;");
                var buModelDt = base.m_engineerDb.ExcDataTable(buModelSql, "");
                // Each generator receives the same product-code table and the merged function
                // list, and its SQL is appended in this order.
                insert += convertMenu(buModelDt, functions);
                insert += convertFunctionStatus(buModelDt, functions);
                insert += convertFunctionSetting(buModelDt, functions);
                insert += convertOtaMenu(buModelDt, functions);
                insert += convertSpecialMenu(buModelDt, functions);
                insert += convertEnablePassiveWSFunctions(buModelDt, functions);
                insert += convertDebugEntryParam(m_ppsDbFile);

                bool isE01 = false;
                // The integer is formatted into a text filter, and the first matching row decides
                // the result.
                var e01Rows = functions.Select(string.Format("FunctionID='{0}'", 141));
                if (e01Rows != null && e01Rows.Count() > 0)
                {
                    // Enable must parse as an integer, and any value above zero counts as enabled.
                    isE01 = Convert.ToInt32(e01Rows[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isE01 = false;
                }
                if (!isE01)
                {
                    // When function 141 is absent or disabled, the zone row 0x401 is removed from
                    // the target.
                    insert = insert + string.Format("DELETE FROM tabZone WHERE ID='{0}';", 0x401) + Environment.NewLine;
                }

                #region 写文艺范项目JIRA:PDG-9256
                bool isStandardFun = false;
                var standardFun = functions.Select(string.Format("FunctionID='{0}'", 0xa1));
                if (standardFun != null && standardFun.Count() > 0)
                {
                    isStandardFun = Convert.ToInt32(standardFun[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isStandardFun = false;
                }
                if (!isStandardFun)
                {
                    // The same rule as above: when function 0xa1 is absent or disabled, zone 0x44C
                    // is removed.
                    insert = insert + string.Format("DELETE FROM tabZone WHERE ID='{0}';", 0x44C) + Environment.NewLine;
                }
                #endregion 

                var rxModeData = 1;
                // A single receive-behavior row is added for the member, with ChId 0, SigType -1,
                // VoiceStorage fixed at 1 and the AlertMode taken earlier from tabMember_New.
                insert = insert + string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                        0,
                        member_privateId,
                        0,
                        0,
                        alertModeData,
                        rxModeData,
                        -1)
                   + Environment.NewLine;

                #endregion

                #region B2 Param
                BLEBiz BLEBiz = new BLEBiz();

                BLESetting BLESetting = BLEBiz.getBLESetting();

                // The table is cleared first, so after the script runs it holds exactly the one
                // row inserted next.
                insert = insert + string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;

                // Only BleName has its quotes doubled; the other values are written as they are,
                // and BleFwVer is the only other quoted field.
                insert = insert + string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});", BLESetting.BlePair, BLESetting.UserSettingAdvertiseStatus, BLESetting.BleFwVer, BLESetting.BleName.Replace("'", "''"), BLESetting.BleAdvertiseTime) + Environment.NewLine;
                #endregion

                // Wrapping the script in a transaction makes all statements apply together or, on
                // error, leaves the private database unchanged.
                insert = "BEGIN;" + insert + "COMMIT;";


                try
                {
                    RuntimeData.ExeNonQuery(insert);
                }
                catch (Exception)
                {
                    // An execution failure is reported as false rather than thrown.
                    RuntimeData.Dispose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors raised while building the script, such as duplicate keys or unmapped
                // members, reach the caller as exceptions rather than as false.
                throw ex;
            }
            finally
            {
                // The private database is disposed on every path out of the try, including the
                // early returns above.
                RuntimeData.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Each generator reads m_ppsDbFile and fills a ref string with its SQL. All of them share
        /// versionLog, which collects their log text.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            SQLiteDataBase RuntimeData = new SQLiteDataBase(u4publicDbFile);

            string versionLog = "";

            System.Text.StringBuilder sqls = new System.Text.StringBuilder();
            // The public script is built with the same BEGIN/COMMIT wrapping as the private one,
            // so it applies as a single transaction.
            sqls.Append("BEGIN;");
            string ctActSql = "";
            // If any generator returns false, the method returns false at that point, and nothing
            // is executed against the public database.
            if (!convertContactsAndAddress(m_ppsDbFile, ref ctActSql, ref versionLog))
            {
                return false;
            }
            string zoneRecModeSql = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref zoneRecModeSql, ref versionLog))
            {
                return false;
            }
            string singleChannelSql = "";
            if (!convertSingleCH(m_ppsDbFile, ref singleChannelSql, ref versionLog))
            {
                return false;
            }
            // This generator returns its SQL directly instead of reporting success, so it cannot
            // stop the conversion.
            var singleChannelRxSqKey = convertSingleChannelRxSa(m_ppsDbFile);
            string advancedSql = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref advancedSql, ref versionLog))
            {
                return false;
            }

            string p25TrunkingSql = "";
            if (!convertP25Trunking(m_ppsDbFile, ref p25TrunkingSql, ref versionLog))
            {
                return false;
            }

            string mChScanSql = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref mChScanSql, ref versionLog))
            {
                return false;
            }

            string allbandScanSql = "";
            if (!convertAllBandScan(m_ppsDbFile, ref allbandScanSql, ref versionLog))
            {
                return false;
            }

            string keySql = "";

            string functionSql = "";
            if (!convertFunction(m_ppsDbFile, ref functionSql, ref versionLog))
            {
                return false;
            }

            string g4FuncionSql = "";
            if (!convertG4Function(m_ppsDbFile, ref g4FuncionSql, ref versionLog))
            {
                return false;
            }

            string scItemSql = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref scItemSql, ref versionLog))
            {
                return false;
            }

            string dcManulAckSql = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref dcManulAckSql, ref versionLog))
            {
                return false;
            }

            // The fragments run in this order within the script, for example contacts and
            // addresses before zones and channels.
            sqls.Append(ctActSql);
            sqls.Append(zoneRecModeSql);
            sqls.Append(singleChannelSql);
            sqls.Append(singleChannelRxSqKey);
            sqls.Append(advancedSql);
            sqls.Append(p25TrunkingSql);
            sqls.Append(mChScanSql);
            sqls.Append(allbandScanSql);
            sqls.Append(keySql);
            sqls.Append(functionSql);
            sqls.Append(g4FuncionSql);
            sqls.Append(scItemSql);
            sqls.Append(dcManulAckSql);

            sqls.Append("COMMIT;");

            try
            {
                // A failure while executing the script rolls nothing forward; the database is
                // disposed and false is returned.
                RuntimeData.ExeNonQuery(sqls.ToString());
            }
            catch (Exception)
            {
                RuntimeData.Dispose();
                return false;
            }
            // On success, the public database is disposed only after the whole script has run.
            RuntimeData.Dispose();

            return true;
        }
    }
}
