using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelsaVan.Business;
using ValnoLia.U3.SQLite;
using PelsaVan.DataRepository;
using PelsaVan.Programming.RadioDB;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P29 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Builds one SQL script for the member's private database and runs it as a single batch at
        /// the end. The script is assembled from the PPS database (m_ppsDbFile), the private
        /// database itself, the engineering database and the BLE settings. It returns false when
        /// the member or one of its channels is missing from the maps, when no protocol can be
        /// chosen, or when the batch fails. Other exceptions propagate to the caller.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            // The PPS database is only read in this method. Every source query on member, group,
            // function and protocol tables goes through it.
            var ppsDb = new SQLiteDataBase(m_ppsDbFile);
            if (ppsDb == null)
                return false;
            // The private database is both read (tabRadioGroup, tabContactAddr, tabRecvGroupList)
            // and written by the final batch. The finally block disposes it on every exit path,
            // including the early returns.
            var privateDb = new SQLiteDataBase(u4privateDbFile);
            if (privateDb == null)
                return false;
            try
            {
                int privateId;

                // An unknown member stops the conversion before any SQL is built, so nothing is
                // written.
                if (!m_memberMap.ContainsKey(memberId))
                    return false;

                // privateId is used as the tabMyContact ID, as the PrivateId filter on
                // tabRadioGroup, and as RadioID in tabRecvBehaviorByContactID.
                privateId = m_memberMap[memberId];
                // Doubling single quotes lets the ID sit inside quoted SQL literals and
                // DataTable.Select filters, which use the same escaping. For example, O'Neil
                // becomes O''Neil.
                var memberIdSql = memberId.Replace("'", "''");

                // Statements accumulate here, each ending in ';' and a newline. Nothing reaches
                // the private database until the whole text is executed.
                string sqlTrans = "";

                // tabMyContact需要插入一条记录，ID为1
                sqlTrans += String.Format("insert into tabMyContact(ID)" +
                                          " values('{0}');", privateId) + Environment.NewLine;

                // tabRadioBaseSetting设置本地SN && AlertMode
                var sql = String.Format("select UserDeviceID,AlertMode" +
                                        " from tabMember_New where" +
                                        " MemberID = '{0}';", memberIdSql);
                // Only the first returned row is used.
                var dt = ppsDb.ExcDataTable(sql, "");
                // alertMode stays 0 when the member row is missing. It is written later into
                // tabRecvBehaviorByContactID.
                var alertMode = 0;
                // 设置成BasicString.alertMode跟“报警方式”的组合的下标值
                if (dt != null && dt.Rows.Count > 0)
                {
                    // A stored AlertMode of 3 becomes 2. A DBNull value makes Convert.ToInt32
                    // throw, and that exception leaves the method.
                    alertMode = Convert.ToInt32(dt.Rows[0]["AlertMode"]) - 1;
                    // An empty or null device ID is written as an empty RadioNo. Otherwise its
                    // quotes are doubled for the literal.
                    var UserDeviceID = string.IsNullOrEmpty(dt.Rows[0]["UserDeviceID"].ToString())
                        ? "" : dt.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");

                    // The update has no WHERE clause, so every tabRadioBaseSetting row gets this
                    // number. It is skipped entirely when the member row is missing.
                    sqlTrans += String.Format("update tabRadioBaseSetting" +
                                              " set RadioNo = '{0}';", UserDeviceID) + Environment.NewLine;
                }

                // tabRecvGroupList
                // 先把私聊作为分组，分配到私聊所在组
                // key：分组ID value：自身ID
                sql = String.Format("select GroupId from tabRadioGroup where PrivateId ={0};", privateId);
                var dtTempRadioGR = privateDb.ExcDataTable(sql, "");
                // Dictionary.Add throws on a repeated GroupId, and that aborts the conversion with
                // an exception.
                Dictionary<int, int> pvtGroup = new Dictionary<int, int>();
                foreach (DataRow dr in dtTempRadioGR.Rows)
                {
                    pvtGroup.Add(Int32.Parse(dr["GroupId"].ToString()), privateId);
                }

                // 找到人的地址，key：人的ID_类型 value：地址
                sql = String.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                // Only contacts with IDType 2 are read.
                var dtTempAdd = privateDb.ExcDataTable(sql, "");
                Dictionary<string, string> pvtAdd = new Dictionary<string, string>();
                foreach (DataRow dr in dtTempAdd.Rows)
                {
                    // The key is built as ContactID_SignalingType, for example "12_3". This
                    // matches the GroupId_SigType key built below, so a receive-group row finds
                    // the address of the contact whose ID equals its GroupId. A repeated key
                    // throws.
                    var key = dr["ContactID"].ToString() + "_" + dr["SignalingType"].ToString();
                    pvtAdd.Add(key, dr["Address"].ToString());
                }

                // 对不同信令类型下的私聊组分组
                sql = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                // Rows whose GroupId is 65535 are left untouched.
                var dtTempZg = privateDb.ExcDataTable(sql, "");
                // Each row takes one of three outcomes. If the group belongs to this private ID
                // and an address exists, the address is appended. If the group belongs but has no
                // address, the row is deleted unless its signalling type is 0. If the group is not
                // this member's, the row is always deleted.
                foreach (DataRow dr in dtTempZg.Rows)
                {
                    var sigTypeStr = dr["SigType"].ToString();
                    var sigType = Convert.ToInt32(sigTypeStr);
                    var groupId = dr["GroupId"].ToString();
                    if (pvtGroup.ContainsKey(Int32.Parse(groupId)))
                    {
                        // 私聊分组
                        var tempStr = groupId + "_" + sigTypeStr;
                        if (pvtAdd.ContainsKey(tempStr))
                        {
                            // The SQLite || operator appends to the stored value. For example, a
                            // GroupAddr of 'A' plus address 'B' gives 'AB'. The row is matched on
                            // all three key columns.
                            sqlTrans += String.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where" +
                                                      " ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';",
                                pvtAdd[tempStr].Replace("'", "''"),
                                dr["ZoneKnobID"],
                                sigType,
                                dr["GroupId"]) + Environment.NewLine;
                        }
                        else
                        {
                            // 私聊信令类型为未知时不删除
                            if (Int32.Parse(sigTypeStr) != 0)
                            {
                                // In tabContactOfChan, ZoneKnobID is used as ChannelID and GroupId
                                // as ContactID, so the channel contact tied to the removed receive
                                // group goes too.
                                sqlTrans += String.Format("delete from tabRecvGroupList where" +
                                                          " ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                                    dr["ZoneKnobID"],
                                    sigTypeStr,
                                    dr["GroupId"]) + Environment.NewLine;
                                // 私聊组要删除掉，如果没有对应的tabContacts的话，需要把tabRecvGroupList的记录更新掉
                                sqlTrans += String.Format("delete from tabContactOfChan where" +
                                                          " ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                                    dr["ZoneKnobID"],
                                    dr["GroupId"],
                                    sigTypeStr) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        // 私聊分组在tabRadioGroup不存在
                        sqlTrans += String.Format("delete from tabRecvGroupList where" +
                                                  " ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                            dr["ZoneKnobID"],
                            sigTypeStr,
                            dr["GroupId"]) + Environment.NewLine;
                        // 私聊分组要删除掉，如果没有对应的tabContacts的话，需要把tabRecvGroupList的记录更新掉
                        sqlTrans += String.Format("delete from tabContactOfChan where" +
                                                  " ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                            dr["ZoneKnobID"],
                            dr["GroupId"],
                            sigTypeStr) + Environment.NewLine;
                    }
                }

                // tabContactOfChan
                // 对“高级多组”这一bit中对应的成员分组
                // tabAdvancedConvCHKntob
                sql = string.Format("select * from tabAdvancedConvCHKnob;");
                // These four tables are loaded once and then filtered in memory with
                // DataTable.Select inside the channel loop.
                var dtTempAC_CH = ppsDb.ExcDataTable(sql, "");
                // tabAdvancedChannelGroup
                sql = string.Format("select * from tabAdvancedChannelGroup;");
                var dtTempAC_CG = ppsDb.ExcDataTable(sql, "");
                // tabGroupMembers_New
                sql = string.Format("select * from tabGroupMembers_New;");
                var dtTempCG_M = ppsDb.ExcDataTable(sql, "");
                // 信令类型判断
                sql = string.Format("select * from tabProtocolSetting;");
                var dtTempP = ppsDb.ExcDataTable(sql, "");
                // For each advanced conventional channel knob, this finds every member sharing an
                // advanced group with the converted member on that channel. It then queues one
                // tabContactOfChan insert per such member, including the converted member itself.
                foreach (DataRow drTempAC_CH in dtTempAC_CH.Rows)
                {
                    var channelId = drTempAC_CH["ChannelID"].ToString();
                    var ptpChannelId = 0;
                    if (m_channelMap.ContainsKey(channelId))
                    {
                        ptpChannelId = m_channelMap[channelId];
                    }
                    else
                    {
                        // A channel missing from m_channelMap aborts the whole conversion before
                        // anything is written.
                        return false;
                    }
                    // 通过不同member的group，得到关联关系
                    var memberIdDataRows = dtTempCG_M.Rows.Count > 0 ? dtTempCG_M.Select(string.Format("MemberID='{0}'", memberIdSql)) : new DataRow[0];
                    List<DataRow> associatedDataRows = new List<DataRow>();
                    foreach (DataRow drTempCG_M in memberIdDataRows)
                    {
                        // For each of the member's groups, only the first advanced group row
                        // matching this channel and group is kept.
                        var acCgDataRows = dtTempAC_CG.Rows.Count > 0 ? dtTempAC_CG.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelId, drTempCG_M["GroupID"].ToString())) : null;
                        // 如果这个通道下有分组
                        if (acCgDataRows != null && acCgDataRows.Length > 0)
                        {
                            associatedDataRows.Add(acCgDataRows[0]);
                        }
                    }
                    // 得到通过上面的分组全部的member
                    List<string> associatedMembers = new List<string>();
                    foreach (DataRow associatedDataRow in associatedDataRows)
                    {
                        // All members of each associated group are collected. The null branch
                        // cannot occur here, because a non-empty associatedDataRows implies
                        // dtTempCG_M has rows.
                        var cgMDataRows = dtTempCG_M.Rows.Count > 0 ? dtTempCG_M.Select(string.Format("GroupID ='{0}'", associatedDataRow["GroupID"].ToString())) : null;
                        foreach (DataRow cgMDataRow in cgMDataRows)
                        {
                            var associatedMember = cgMDataRow["MemberID"].ToString();
                            // Duplicates are skipped so each member is handled once per channel.
                            // For example, a member in two shared groups appears once.
                            if (!associatedMembers.Contains(associatedMember))
                                associatedMembers.Add(associatedMember);
                        }
                    }
                    // “高级多组”对应member的二次分组
                    foreach (var associatedMember in associatedMembers)
                    {
                        var tempAssociatedMember = associatedMember;
                        var finalAcCgDataRows = new List<DataRow>();
                        // The associated member's own memberships are matched against
                        // associatedDataRows, giving the groups that member shares with the
                        // converted member on this channel.
                        var tempMemberIdDataRows = dtTempCG_M.Rows.Count > 0 ? dtTempCG_M.Select(string.Format("MemberID='{0}'", tempAssociatedMember.Replace("'", "''"))) : null;
                        foreach (DataRow tempMemberIdDataRow in tempMemberIdDataRows)
                        {
                            var groupId = tempMemberIdDataRow["GroupID"].ToString();
                            var acCgDataRow = associatedDataRows.Find(x => x["GroupID"].ToString() == groupId);
                            // Find returns the first row with that GroupID. The Contains check
                            // stops a repeated membership row from adding the same group twice.
                            if ((acCgDataRow != null) && (!finalAcCgDataRows.Contains(acCgDataRow)))
                            {
                                finalAcCgDataRows.Add(acCgDataRow);
                            }
                        }
                        // 判断最优信令类型
                        ProtocolType protocolType = GetHighestProtocolType(finalAcCgDataRows, dtTempP);
                        if (protocolType == ProtocolType.None)
                        {
                            return false;
                        }
                        // m_memberMap throws KeyNotFoundException if an associated member has no
                        // mapping, and that exception leaves the method.
                        string ccSql = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType)" +
                                                     " values('{0}','{1}','{2}');", ptpChannelId, m_memberMap[associatedMember], (int)protocolType);
                        // Comparing against the accumulated text skips an identical insert, for
                        // example when two knob rows resolve to the same channel, member and
                        // protocol.
                        if (!sqlTrans.Contains(ccSql))
                        {
                            sqlTrans += ccSql + Environment.NewLine;
                        }
                    }
                }

                // tabCustomizedFunctionList
                bool isCustomized = false;
                // Columns added by name only are string-typed. For that reason the later Select
                // filters quote the FunctionID, as in FunctionID='141'.
                DataTable dtTemp = new DataTable();
                dtTemp.Columns.Add("FunctionID");
                dtTemp.Columns.Add("Enable");
                // 先查看TCF是否有自定义功能
                sql = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", memberIdSql);
                var dtTempCFM = ppsDb.ExcDataTable(sql, "");
                // A member with its own customized entries uses those rows. Only otherwise are the
                // defaults chosen by member type.
                isCustomized = (dtTempCFM != null) && dtTempCFM.Rows.Count > 0;
                // 如果使用自定义功能
                if (isCustomized)
                {
                    var sqlCfm = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", memberIdSql);
                    var tm1 = ppsDb.ExcDataTable(sqlCfm, "");
                    foreach (DataRow dr in tm1.Rows)
                    {
                        var dr1 = dtTemp.NewRow();
                        dr1["FunctionID"] = dr["FunctionID"];
                        dr1["Enable"] = dr["Enable"];
                        dtTemp.Rows.Add(dr1);
                    }
                }
                else
                {
                    sql = string.Format("select* from tabMember_New where MemberID ='{0}';", memberIdSql);
                    var dtTempMember = ppsDb.ExcDataTable(sql, "");
                    if (dtTempMember != null && dtTempMember.Rows.Count > 0)
                    {
                        // Member types other than Leader and Normal add no rows here. Only the
                        // standard functions below then apply.
                        type_Identity type = (type_Identity)Convert.ToInt32(dtTempMember.Rows[0]["MemberType"]);
                        // 班长
                        if (type == type_Identity.Leader)
                        {
                            string sqlCfm = "SELECT * FROM tabLeaderFunctionList;";
                            var tm1 = ppsDb.ExcDataTable(sqlCfm, "");
                            foreach (DataRow dr in tm1.Rows)
                            {
                                var dr1 = dtTemp.NewRow();
                                dr1["FunctionID"] = dr["FunctionID"];
                                dr1["Enable"] = dr["Enable"];
                                dtTemp.Rows.Add(dr1);
                            }
                        }
                        else if (type == type_Identity.Normal)
                        {
                            string sqlCfm = "SELECT * FROM tabMemberFunctionList;";
                            var tm1 = ppsDb.ExcDataTable(sqlCfm, "");
                            foreach (DataRow dr in tm1.Rows)
                            {
                                var dr1 = dtTemp.NewRow();
                                dr1["FunctionID"] = dr["FunctionID"];
                                dr1["Enable"] = dr["Enable"];
                                dtTemp.Rows.Add(dr1);
                            }
                        }
                    }
                }

                // Engineering DB中取出At.Trans规定的固定功能
                IBaseDataRepository repo = new BaseDataRepository();
                // Standard functions are added in every case, after the member-specific rows.
                List<U4FunctionEntity> fullList = repo.GetAllFunctions();
                string whereIsStandardFun = "";
                fullList.ForEach(x =>
                {
                    if (x.IsStandardFun == (int)BasicString.isStandardFun.True)
                    {
                        // For example, standard IDs 5 and 9 build "5,9,", which is trimmed to
                        // "5,9" for the IN list.
                        whereIsStandardFun += x.FunctionID + ",";
                    }
                });
                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(','));
                }
                else
                {
                    // When no function is marked standard, this always-false condition returns no
                    // rows instead of producing an empty IN list.
                    whereIsStandardFun = " WHERE 1<>1";
                }
                sql = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                // Because these rows are appended after the member rows, a FunctionID can appear
                // twice in dtTemp. The Select lookups below read index 0, so the member's row
                // wins.
                var dtFunction = m_engineerDb.ExcDataTable(sql, "");
                foreach (DataRow dr in dtFunction.Rows)
                {
                    var dr1 = dtTemp.NewRow();
                    dr1["FunctionID"] = dr["FunctionID"];
                    dr1["Enable"] = dr["Enable"];
                    dtTemp.Rows.Add(dr1);
                }

                sql = "";
                sql = string.Format("select * from tabMfgProductCode;");
                var dtProductCode = m_engineerDb.ExcDataTable(sql, "");
                // Each helper turns the product codes and the collected function list into SQL
                // text. The fragments are appended in this order and so run in this order inside
                // the transaction.
                sqlTrans += convertMenu(dtProductCode, dtTemp);
                sqlTrans += convertFunctionStatus(dtProductCode, dtTemp);
                sqlTrans += convertFunctionSetting(dtProductCode, dtTemp);
                sqlTrans += convertOtaMenu(dtProductCode, dtTemp);
                sqlTrans += convertSpecialMenu(dtProductCode, dtTemp);
                sqlTrans += convertEnablePassiveWSFunctions(dtProductCode, dtTemp);

                sqlTrans += convertDebugEntryParam(m_ppsDbFile);

                //搜索/配置信道隐藏逻辑
                //tabZone
                bool hasZonekey = false;
                // The first row for function 141 decides. An Enable of "1" counts as enabled and
                // "0" as disabled, a missing row counts as disabled, and non-numeric text throws
                // FormatException.
                var rowZonekey = dtTemp.Select(string.Format("FunctionID='{0}'",
                    141));
                if (rowZonekey != null && rowZonekey.Count() > 0)
                {
                    //是否采用客户要求
                    hasZonekey = Convert.ToInt32(rowZonekey[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    hasZonekey = false;
                }
                //搜索/配置信道
                if (!hasZonekey)
                {
                    // The tabZone row 1025 is removed when function 141 is not enabled.
                    sqlTrans += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + Environment.NewLine;
                }

                //联系人隐藏逻辑
                //tabContact
                bool isChangeContactType = false;
                // This is the same lookup rule as above, applied to function 161. It decides
                // whether the tabZone row 1100 is removed.
                var rowContactType = dtTemp.Select(string.Format("FunctionID='{0}'",
                    161));
                if (rowContactType != null && rowContactType.Count() > 0)
                {
                    //是否采用客户要求
                    isChangeContactType = Convert.ToInt32(rowContactType[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isChangeContactType = false;
                }
                if (!isChangeContactType)
                {
                    sqlTrans += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine;
                }

                // One receive-behavior row is written for the member's private ID. It carries the
                // alertMode derived earlier, and its SigType is -1.
                sqlTrans += String.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType)" +
                    " values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                   0, privateId, 0, 0, alertMode, 1, -1) + Environment.NewLine;

                var bleBiz = new BLEBiz();
                // The BLE table is replaced by a delete followed by one positional insert. The
                // insert relies on the column order of tabBleParamSetting, and only the name needs
                // quote doubling.
                var bleSetting = bleBiz.getBLESetting();

                sqlTrans += string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;
                sqlTrans += string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});",
                   bleSetting.BlePair, bleSetting.UserSettingAdvertiseStatus, bleSetting.BleFwVer,
                    bleSetting.BleName.Replace("'", "''"), bleSetting.BleAdvertiseTime) + Environment.NewLine;

                // Wrapping the batch in BEGIN and COMMIT makes all queued statements one
                // transaction.
                sqlTrans = "BEGIN;" + sqlTrans + "COMMIT;";

                try
                {
                    // A failure while executing returns false. The finally block still runs
                    // afterwards.
                    privateDb.ExeNonQuery(sqlTrans);
                }
                catch (Exception)
                {
                    privateDb.Dispose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised while building the script go back to the caller. The finally
                // block still disposes the private database.
                throw ex;
            }
            finally
            {
                privateDb.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Assembles the public database script from a fixed sequence of converter helpers. Each
        /// helper fills its own string and also receives sqlTranPublic by reference. The first
        /// helper returning false stops the method before anything is executed. The fragments are
        /// then concatenated in a fixed order inside a single BEGIN/COMMIT batch.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            var publicDb = new SQLiteDataBase(u4publicDbFile);
            StringBuilder sqlTransBuilder = new StringBuilder();
            String sqlTranPublic = "";
            sqlTransBuilder.Append("BEGIN;");

            //tabContacts
            string sqlContactsAndAddress = "";
            if (!convertContactsAndAddress(m_ppsDbFile, ref sqlContactsAndAddress, ref sqlTranPublic))
                return false;

            //tabZone
            string sqlZoneAndReceivingMode = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref sqlZoneAndReceivingMode, ref sqlTranPublic))
                return false;

            //tabChannel tabChannelType tabFilterChannel
            string sqlSingleChannel = "";
            if (!convertSingleCH(m_ppsDbFile, ref sqlSingleChannel, ref sqlTranPublic))
                return false;

            //tabRxSAChannel tabRxSaForChannelID
            string sqlSingleChannelRxSa = convertSingleChannelRxSa(m_ppsDbFile);

            //tabAdvancedChannelGroup
            //tabAdvancedConvCHKnob
            string sqlAdvancedChannel = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref sqlAdvancedChannel, ref sqlTranPublic))
                return false;

            //tabP25TrkGroup
            string sqlP25Trunking = "";
            if (!convertP25Trunking(m_ppsDbFile, ref sqlP25Trunking, ref sqlTranPublic))
                return false;

            //tabMultiChSacanZone
            string sqlMultiChScan = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref sqlMultiChScan, ref sqlTranPublic))
                return false;

            //tabAllBandScan
            string sqlAllBandScan = "";
            if (!convertAllBandScan(m_ppsDbFile, ref sqlAllBandScan, ref sqlTranPublic))
                return false;

            //SPI tabSPIList tabSPIZoneList 理应放在engineering的db中
            string sqlSPI = "";

            //tabFunctionList
            string sqlFunction = "";
            if (!convertFunction(m_ppsDbFile, ref sqlFunction, ref sqlTranPublic))
                return false;

            string sqlG4Function = "";
            if (!convertG4Function(m_ppsDbFile, ref sqlG4Function, ref sqlTranPublic))
                return false;

            string sqlDetailScreenItem = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref sqlDetailScreenItem, ref sqlTranPublic))
                return false;

            string sqlDispatchCenterManualAck = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref sqlDispatchCenterManualAck, ref sqlTranPublic))
                return false;

            // The append order fixes the execution order of the fragments inside the transaction.
            sqlTransBuilder.Append(sqlContactsAndAddress);
            sqlTransBuilder.Append(sqlZoneAndReceivingMode);
            sqlTransBuilder.Append(sqlSingleChannel);
            sqlTransBuilder.Append(sqlSingleChannelRxSa);
            sqlTransBuilder.Append(sqlAdvancedChannel);
            sqlTransBuilder.Append(sqlP25Trunking);
            sqlTransBuilder.Append(sqlMultiChScan);
            sqlTransBuilder.Append(sqlAllBandScan);
            sqlTransBuilder.Append(sqlSPI);//把SPI改到私有Template
            sqlTransBuilder.Append(sqlFunction);
            sqlTransBuilder.Append(sqlG4Function);
            sqlTransBuilder.Append(sqlDetailScreenItem);
            sqlTransBuilder.Append(sqlDispatchCenterManualAck);
            sqlTransBuilder.Append("COMMIT;");
            try
            {
                // Any exception from the batch makes the method return false after disposing the
                // connection.
                publicDb.ExeNonQuery(sqlTransBuilder.ToString());
            }
            catch (Exception)
            {
                publicDb.Dispose();
                return false;
            }

            publicDb.Dispose();
            return true;
        }
    }
}
