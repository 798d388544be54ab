/*
 * Converts parameters from a PPS SQLite database into U4 SQLite databases, with one method for the
 * per-member private database and one for the shared public database. convertPrivate reads the
 * member's rows from the PPS database, the engineer database and the target private database. It
 * builds one script of inserts, updates and deletes and runs it against the private database
 * inside BEGIN/COMMIT. convertPublic calls a fixed sequence of inherited converters that each hand
 * back SQL text through a ref string, stops with false at the first one that fails, and runs the
 * joined text as one transaction. Both read inherited state they do not set here: m_ppsDbFile,
 * m_memberMap, m_channelMap and m_engineerDb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelsaVan.Business;
using RenleVik.Business;
using PelsaVan.DataRepository;
using ValnoLia.U3.SQLite;

namespace PelsaVan.Programming.version
{
    public class PPSU4ParamConverter_01P27 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Returns false when memberId is not in m_memberMap, when an advanced channel's ChannelID
        /// is not in m_channelMap, when a member's highest protocol type comes back as None, or
        /// when running the final script throws. Exceptions thrown before that point reach the
        /// caller. Nothing is written to the private database until the final script runs.
        /// </summary>
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {

            //private data
            SQLiteDataBase sql_ppsDB = new SQLiteDataBase(m_ppsDbFile);
            if (sql_ppsDB == null)
            {
                return false;
            }
            SQLiteDataBase sql_u4PrivateDB = new SQLiteDataBase(u4privateDbFile);
            if (sql_u4PrivateDB == null)
            {
                return false;
            }
            try
            {
                // The member must already be mapped to a U4 private ID. That ID is used as the ID
                // in tabMyContact, as the key for the group lookup and as RadioID in
                // tabRecvBehaviorByContactID.
                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                // Doubling single quotes lets the ID sit inside quoted SQL literals and
                // DataTable.Select filters; for example a'b becomes a''b. memberIdSql is used
                // wherever the member ID is embedded as text.
                string memberIdSql = memberId.Replace("'", "''");
                //convert member private parameter
                int privateID = m_memberMap[memberId];
                // Every statement for the private database is appended here, one per line, and the
                // whole script runs at the end in a single call.
                string sqlPImofStr = "";
                sqlPImofStr += String.Format("insert into tabMyContact(ID) values('{0}');", (object)privateID) + Environment.NewLine;

                string strSqlCmd = String.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", (object)memberIdSql);
                DataTable dtMemPriv = sql_ppsDB.ExcDataTable(strSqlCmd, "");
                int alertVoicebag = 0;
                if (dtMemPriv != null && dtMemPriv.Rows.Count > 0)
                {
                    // The PPS AlertMode is one higher than the value later written as AlertMode in
                    // tabRecvBehaviorByContactID; for example, 3 becomes 2. With no tabMember_New
                    // row, alertVoicebag stays 0 and RadioNo is not updated.
                    alertVoicebag = Convert.ToInt32(dtMemPriv.Rows[0]["AlertMode"])-1;
                    // An empty or null UserDeviceID gives RadioNo ''; any other value has its
                    // quotes doubled before it is embedded.
                    string radioNoStr = string.IsNullOrEmpty(dtMemPriv.Rows[0]["UserDeviceID"].ToString())
                    ? "" : dtMemPriv.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    sqlPImofStr += String.Format("update tabRadioBaseSetting set RadioNo = '{0}';", radioNoStr) + Environment.NewLine;
                }


                //priGroupMap
                strSqlCmd = String.Format("select GroupId from tabRadioGroup where PrivateId ={0};", (object)privateID);
                DataTable dtGroupId = sql_u4PrivateDB.ExcDataTable(strSqlCmd, "");
                // Only the keys are used later, to test whether a receive-group row belongs to
                // this private ID. A repeated GroupId row would make Add throw, and the exception
                // would leave the method.
                Dictionary<int, int> priGroupMap = new Dictionary<int, int>(); //key:_groupId , value: privateId
                foreach (DataRow dr in dtGroupId.Rows)
                {
                    priGroupMap.Add(int.Parse(dr["GroupId"].ToString()), privateID);
                }
                //grouAdds

                strSqlCmd = String.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                DataTable dtGroupAddr = sql_u4PrivateDB.ExcDataTable(strSqlCmd, "");
                Dictionary<string, string> graupAddrMap = new Dictionary<string, string>();//key:ContactID+SignalingType value:address
                foreach (DataRow dr in dtGroupAddr.Rows)
                {
                    string key = dr["ContactID"].ToString() + "_" + dr["SignalingType"].ToString();
                    graupAddrMap.Add(key, dr["Address"].ToString());
                }

                //tabRecvGroupList
                strSqlCmd = String.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                DataTable dtRecvGroup = sql_u4PrivateDB.ExcDataTable(strSqlCmd, "");
                foreach (DataRow dr in dtRecvGroup.Rows)
                {
                    string sigType = dr["SigType"].ToString();
                    int sigTypeInt = Convert.ToInt32(sigType);
                    string groupId = dr["GroupId"].ToString();
                    // There are three outcomes for each row. If the group belongs to the member
                    // and has an address for this signaling type, the address is appended. If the
                    // group belongs but has no address, the row and its tabContactOfChan link are
                    // deleted, unless SigType is DGPT_SIGNALING_NONE. If the group does not belong
                    // to the member, both are deleted whatever the SigType.
                    if (priGroupMap.ContainsKey(int.Parse(groupId)))
                    {
                        string key = groupId + "_" + sigType;
                        if (graupAddrMap.ContainsKey(key))
                        {
                            // SQLite's || operator concatenates, so the address is added to the
                            // end of the existing GroupAddr rather than replacing it.
                            sqlPImofStr += String.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';", graupAddrMap[key], dr["ZoneKnobID"], sigTypeInt, dr["GroupId"])
                            + Environment.NewLine;
                        }
                        else
                        {
                            if (int.Parse(sigType) != (int)DGPTTSignalingType.DGPT_SIGNALING_NONE)
                            {
                                sqlPImofStr += String.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';"
                                    , dr["ZoneKnobID"], sigType, dr["GroupId"]) + Environment.NewLine;
                                sqlPImofStr += String.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';"
                                    , dr["ZoneKnobID"], dr["GroupId"], sigType) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        sqlPImofStr += String.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';"
                                   , dr["ZoneKnobID"], sigType, dr["GroupId"]) + Environment.NewLine;
                        sqlPImofStr += String.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';"
                             , dr["ZoneKnobID"], dr["GroupId"], sigType) + Environment.NewLine;
                    }
                }

                //convert contact of channel//6.2 对讲机群组按键中数据转换
                {
                    //转换所有高级信道数据：高级信道按键-群组（部门）-成员
                    strSqlCmd = String.Format("select * from tabAdvancedConvCHKnob;");//信道表
                    // The four PPS tables are loaded once here and then filtered in memory with
                    // DataTable.Select for each channel, instead of querying again per channel.
                    DataTable tabAdvancedConvCHKnob = sql_ppsDB.ExcDataTable(strSqlCmd, "");

                    strSqlCmd = String.Format("select * from tabAdvancedChannelGroup;");//高级信道按键-群组（部门）表
                    DataTable tabAdvancedChannelGroup = sql_ppsDB.ExcDataTable(strSqlCmd, "");

                    strSqlCmd = String.Format("select * from tabGroupMembers_New;");//群组成员表
                    DataTable tabGroupMembers_New = sql_ppsDB.ExcDataTable(strSqlCmd, "");

                    strSqlCmd = String.Format("select * from tabProtocolSetting;");//协议表
                    DataTable tabProtocolSetting = sql_ppsDB.ExcDataTable(strSqlCmd, "");
                  
                    // For each advanced channel, this collects the channel's groups that the
                    // converted member belongs to and then every member of those groups. For each
                    // of those members it inserts one tabContactOfChan row carrying the highest
                    // protocol type among the shared groups.
                    foreach (DataRow drAdvancedConvCHKnob in tabAdvancedConvCHKnob.Rows)
                    {
                        string channelIDDB = drAdvancedConvCHKnob["ChannelID"].ToString();
                        int channelIDU4 = 0;
                        if (m_channelMap.ContainsKey(channelIDDB))
                        {
                            channelIDU4 = m_channelMap[channelIDDB];
                        }
                        else
                        {
                            // One unmapped channel aborts the whole conversion before any
                            // statement runs; the finally block still disposes the private
                            // database.
                            return false;
                        }

                        DataRow[] mutilGroupsList = new DataRow[0];
                        if (tabGroupMembers_New.Rows.Count > 0)
                        {
                            // mutilGroupsList stays empty when tabGroupMembers_New is empty, so
                            // the foreach below then does nothing.
                            mutilGroupsList = tabGroupMembers_New.Select(string.Format("MemberID='{0}'", memberIdSql));
                        }
                        List<DataRow> allGroupsList = new List<DataRow>();
                        foreach (DataRow dr in mutilGroupsList)
                        {
                            DataRow[] singleGroupsList = null;
                            if (tabAdvancedChannelGroup.Rows.Count > 0)
                            {
                                // Only the first channel-group row found for each group is kept in
                                // allGroupsList.
                                singleGroupsList = tabAdvancedChannelGroup.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelIDDB, dr["GroupID"].ToString()));
                            }
                            if (singleGroupsList != null && singleGroupsList.Length > 0)
                            {
                                allGroupsList.Add(singleGroupsList[0]);
                            }

                        }

                        // The Contains check keeps each member ID once, so each member, including
                        // the one being converted, yields at most one insert per channel.
                        List<String> allMembersList = new List<string>();
                        foreach (DataRow dr in allGroupsList)
                        {
                            DataRow[] singleMemberList = null;
                            if (tabGroupMembers_New.Rows.Count > 0)
                            {
                                singleMemberList = tabGroupMembers_New.Select(string.Format("GroupID ='{0}'", dr["GroupID"].ToString()));
                            }

                            foreach (DataRow subtmp_mdr in singleMemberList)
                            {
                                string valueID = subtmp_mdr["MemberID"].ToString();
                                if (!allMembersList.Contains(valueID))
                                {
                                    allMembersList.Add(valueID);
                                }

                            }

                        }
                        foreach (String valueID in allMembersList)
                        {
                            string tmpValueID = valueID;
                            //转换单个成员：高级信道按键-群组（部门）-成员
                            {
                                List<DataRow> groupIDs = new List<DataRow>();
                                DataRow[] tmplist1 = null;
                                // groupIDs collects the rows from allGroupsList whose GroupID is
                                // also one of this member's groups. These are the channel's groups
                                // shared with the converted member, with no row repeated.
                                if (tabGroupMembers_New.Rows.Count > 0)
                                {
                                    tmplist1 = tabGroupMembers_New.Select(string.Format("MemberID='{0}'", tmpValueID.Replace("'", "''")));
                                }
                                foreach (DataRow drs in tmplist1)
                                {
                                    string groupID = drs["GroupID"].ToString();
                                    DataRow _drs = allGroupsList.Find((DataRow smmp) => {                                 
                                        return smmp["GroupID"].ToString() == groupID;
                                    });
                                    if (_drs != null && !groupIDs.Contains(_drs))
                                    {
                                        groupIDs.Add(_drs);
                                    }
                                }

                                //all DataRow is ready.
                                ProtocolType lastType = GetHighestProtocolType(groupIDs, tabProtocolSetting);
                                // GetHighestProtocolType chooses from these group rows using
                                // tabProtocolSetting. A None result, which could come from an
                                // empty groupIDs list, aborts the whole conversion with false.
                                if (lastType == ProtocolType.None)
                                {
                                    return false;
                                }

                                // The indexer on m_memberMap throws KeyNotFoundException if a
                                // member in a shared group has no mapped ID, and that exception
                                // propagates out of the method.
                                string tmpSqlPImofStr = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", channelIDU4, m_memberMap[tmpValueID], (int)lastType);

                                //去重
                                if (!sqlPImofStr.Contains(tmpSqlPImofStr))
                                {
                                    // The duplicate check searches the whole accumulated script,
                                    // so an identical insert produced for an earlier channel is
                                    // skipped as well.
                                    sqlPImofStr += tmpSqlPImofStr + Environment.NewLine;
                                }
                            }
                        }
                    }
                }


                // finalMenusList gets the FunctionID/Enable pairs from the member's customized
                // list or a role list, then the standard functions from the engineer database. The
                // same FunctionID can appear twice; the Select lookups further down read only the
                // first match.
                bool isCustomed = false;
                DataTable finalMenusList = new DataTable();
                finalMenusList.Columns.Add("FunctionID");
                finalMenusList.Columns.Add("Enable");

                
                //function selection
                //6.5 功能选择功能 - 功能设置
                {
                    strSqlCmd = String.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", memberIdSql);
                    DataTable tabCustomizedFunctionMember = sql_ppsDB.ExcDataTable(strSqlCmd, "");
                    // Any row in tabCustomizedFunctionMember for this member means its own
                    // function list is used in place of the leader or normal list.
                    isCustomed = (tabCustomizedFunctionMember != null && tabCustomizedFunctionMember.Rows.Count > 0);

                    if (isCustomed)
                    {
                        //取成员定制的功能
                        string subSqlStr = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", memberIdSql);
                        DataTable subList = sql_ppsDB.ExcDataTable(subSqlStr, "");
                        foreach (DataRow dr in subList.Rows)
                        {
                            DataRow newRow = finalMenusList.NewRow();
                            newRow["FunctionID"] = dr["FunctionID"];
                            newRow["Enable"] = dr["Enable"];
                            finalMenusList.Rows.Add(newRow);
                        }
                    }
                    else
                    {
                        //获取成员类型
                        strSqlCmd = String.Format("select* from tabMember_New where MemberID ='{0}';", memberIdSql);
                        DataTable subTable = sql_ppsDB.ExcDataTable(strSqlCmd, "");

                        if (subTable != null && subTable.Rows.Count > 0)
                        {
                            // A MemberType other than Leader or Normal, or a missing member row,
                            // adds no role rows, which leaves only the standard functions.
                            type_Identity memberType = (type_Identity)Convert.ToInt32(subTable.Rows[0]["MemberType"]);

                            if (memberType == type_Identity.Leader)
                            {
                                string subSqlStr = "SELECT * FROM tabLeaderFunctionList;";
                                DataTable subList = sql_ppsDB.ExcDataTable(subSqlStr, "");
                                foreach (DataRow dr in subList.Rows)
                                {
                                    DataRow newRow = finalMenusList.NewRow();
                                    newRow["FunctionID"] = dr["FunctionID"];
                                    newRow["Enable"] = dr["Enable"];
                                    finalMenusList.Rows.Add(newRow);
                                }
                            }
                            else if (memberType == type_Identity.Normal)
                            {
                                string subSqlStr = "SELECT * FROM tabMemberFunctionList;";
                                DataTable subList = sql_ppsDB.ExcDataTable(subSqlStr, "");
                                foreach (DataRow dr in subList.Rows)
                                {
                                    DataRow newRow = finalMenusList.NewRow();
                                    newRow["FunctionID"] = dr["FunctionID"];
                                    newRow["Enable"] = dr["Enable"];
                                    finalMenusList.Rows.Add(newRow);
                                }
                            }

                        }
                       
                    }

                    //add standard function.
                    IBaseDataRepository bdr = new BaseDataRepository();
                    // The function IDs are joined into an IN filter; for example, IDs 3 and 8 give
                    // " WHERE 1=1 AND FunctionID IN (3,8) ". An empty list gives WHERE 1<>1, which
                    // matches no rows, so no standard functions are added.
                    List<U4FunctionEntity> s_fun = bdr.GetAllFunctions();
                    string[] whereIsStandardFun = { "" };
                    s_fun.ForEach((U4FunctionEntity f) =>
                    {
                        whereIsStandardFun[0] += f.FunctionID + ",";
                    });
                    if (!string.IsNullOrEmpty(whereIsStandardFun[0]))
                    {
                        whereIsStandardFun[0] = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun[0].TrimEnd(','));
                    }
                    else
                    {
                        whereIsStandardFun[0] = " WHERE 1<>1";
                    }

                    strSqlCmd = String.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun[0]);
                    // Standard function defaults come from the engineer database, not from the PPS
                    // database.
                    DataTable subList_f = m_engineerDb.ExcDataTable(strSqlCmd, "");

                    foreach (DataRow dr in subList_f.Rows)
                    {
                        DataRow newRow = finalMenusList.NewRow();
                        newRow["FunctionID"] = dr["FunctionID"];
                        newRow["Enable"] = dr["Enable"];
                        finalMenusList.Rows.Add(newRow);
                    }
                }

                //get mfg type code.
                string tmpSqlCmd = "";
                tmpSqlCmd = string.Format("select * from tabMfgProductCode;");
                // The product-code table and finalMenusList are passed to each helper below. Each
                // helper returns SQL text, which is appended in this order.
                DataTable mfgProductCodeList = m_engineerDb.ExcDataTable(tmpSqlCmd, "");

                //menusList
                sqlPImofStr += convertMenu(mfgProductCodeList, finalMenusList);

                //functionStatus
                sqlPImofStr += convertFunctionStatus(mfgProductCodeList, finalMenusList);

                //functionSetting
                sqlPImofStr += convertFunctionSetting(mfgProductCodeList, finalMenusList);

                //otaMenu
                sqlPImofStr += convertOtaMenu(mfgProductCodeList, finalMenusList);
                //special menulist
                sqlPImofStr += convertSpecialMenu(mfgProductCodeList, finalMenusList);

                //tabU4PassiveWS
                sqlPImofStr += convertEnablePassiveWSFunctions(mfgProductCodeList, finalMenusList);

                //tabDebugEntryParam
                sqlPImofStr += convertDebugEntryParam(m_ppsDbFile);


                //Start-部分功能和菜单在成员非个定制的情况下，需要判断是否开启才进行相应处理：
                bool pttIDDisplay = false;
                // PTTIDDisplay counts as enabled only when the first matching row's Enable parses
                // to more than 0. A missing row or a 0 causes the PttIDDisplaySetting menu entry
                // to be deleted from tabZone.
                DataRow[] functionValuePttIDDisplay = finalMenusList.Select(string.Format("FunctionID='{0}'", (int)U4Function.PTTIDDisplay));
                if (functionValuePttIDDisplay != null && functionValuePttIDDisplay.Count() > 0)
                {
                    pttIDDisplay = Convert.ToInt32(functionValuePttIDDisplay[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    pttIDDisplay = false;
                }
                if (!pttIDDisplay)
                {
                    sqlPImofStr += String.Format("DELETE FROM tabZone WHERE ID='{0}';", (int)u4MenuID.PttIDDisplaySetting) +Environment.NewLine;
                }

                bool privwcsRCCtrl = false;
                // This applies the same rule to R_PrivacyConfiguration: if the function is missing
                // or its Enable is 0, the PrivacySetting menu entry is deleted from tabZone.
                DataRow[] functionValuesPrivwcsRCCtrl = finalMenusList.Select(string.Format("FunctionID='{0}'", (int)U4Function.R_PrivacyConfiguration));
                if (functionValuesPrivwcsRCCtrl != null && functionValuesPrivwcsRCCtrl.Count() > 0)
                {
                    privwcsRCCtrl = Convert.ToInt32(functionValuesPrivwcsRCCtrl[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    privwcsRCCtrl = false;
                }
                if (!privwcsRCCtrl)
                {
                    sqlPImofStr += String.Format("DELETE FROM tabZone WHERE ID='{0}';", (int)u4MenuID.PrivacySetting) +Environment.NewLine;
                }
                //End

                //convert RecvBehaviorByContactID
                sqlPImofStr += String.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');"
                    , 0, (int)privateID, 0, 0, alertVoicebag, 1, -1) + Environment.NewLine;
                
                // The BLE parameters replace the whole table: delete, then one insert. The insert
                // has no column list, so the values must follow the table's column order. Only
                // BleName is quoted and escaped.
                BLEBiz bb = new BLEBiz();
                BLESetting mmmmp = bb.getBLESetting();
                sqlPImofStr +=String.Format("Delete from tabBleParamSetting;")+Environment.NewLine;
                sqlPImofStr += String.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});",mmmmp.BlePair, mmmmp.UserSettingAdvertiseStatus,mmmmp.BleFwVer,mmmmp.BleName.Replace("'", "''"),mmmmp.BleAdvertiseTime) + Environment.NewLine;


                //单一事务
                sqlPImofStr = "BEGIN;" + sqlPImofStr + "COMMIT;";
                try
                {
                    // The whole script, wrapped in BEGIN and COMMIT, goes in one call. An
                    // exception returns false, and the outer finally disposes the database again.
                    sql_u4PrivateDB.ExeNonQuery(sqlPImofStr);
                }
                catch (Exception)
                {
                    sql_u4PrivateDB.Dispose();
                    return false;
                }               
              
            }
            catch (Exception e)
            {
                // Exceptions from the steps before execution are rethrown to the caller after the
                // finally block disposes the private database.
                throw e;
            }
            finally
            {
                sql_u4PrivateDB.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Every converter reads m_ppsDbFile and fills its own ref string; strMsg is shared among
        /// them but is not returned. The first converter to return false ends the method with false
        /// before anything is executed.
        /// </summary>
        public override bool convertPublic(string u4publicDbFile)
        {
            //P25配置参数转换
            SQLiteDataBase sql_u4PublicDB = new SQLiteDataBase(u4publicDbFile);
            StringBuilder sqlStringBuilder = new StringBuilder();

            string strMsg = "";

            //单一事务
            sqlStringBuilder.Append("BEGIN;");

            //contact & address
            string strContactSql = "";
            if (!convertContactsAndAddress(m_ppsDbFile, ref strContactSql, ref strMsg))
            {
                return false;
            }
            //Zone & ReceivingMode
            string strZoneSql = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref strZoneSql, ref strMsg))
            {
                return false;
            }
            //single CH
            string strSingleChannel = "";
            if (!convertSingleCH(m_ppsDbFile, ref strSingleChannel, ref strMsg))
            {
                return false;
            }
            //Single channal Rx SA
            string strSignalChannalRxSa = convertSingleChannelRxSa(m_ppsDbFile);

            //advanced CH
            string strAdvancedSql = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref strAdvancedSql, ref strMsg))
            {
                return false;
            }

            //P25Trunking CH
            string strP25TrunkingSql = "";
            if (!convertP25Trunking(m_ppsDbFile, ref strP25TrunkingSql, ref strMsg))
            {
                return false;
            }
            //Multi CH Scan
            string strMultiCHScanSql = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref strMultiCHScanSql, ref strMsg))
            {
                return false;
            }
            //All band Scan
            string strAllBandScanSql = "";
            if (!convertAllBandScan(m_ppsDbFile, ref strAllBandScanSql, ref strMsg))
            {
                return false;
            }

            string strMenuSql = "";


            //function setting
            string strFunctionSql = "";
            if (!convertFunction(m_ppsDbFile, ref strFunctionSql, ref strMsg))
            {
                return false;
            }

            //G4 function
            string strG4FcSql = "";
            if (!convertG4Function(m_ppsDbFile, ref strG4FcSql, ref strMsg))
            {
                return false;
            }

            //detail screen item
            string strDesSql = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref strDesSql, ref strMsg))
            {
                return false;
            }

            //manual ack
            string strManualAckSql = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref strManualAckSql, ref strMsg))
            {
                return false;
            }

            // The pieces are appended only after every converter has succeeded. This fixed order
            // is the order in which the statements run inside the transaction.
            sqlStringBuilder.Append(strContactSql);
            sqlStringBuilder.Append(strZoneSql);
            sqlStringBuilder.Append(strSingleChannel);
            sqlStringBuilder.Append(strSignalChannalRxSa);
            sqlStringBuilder.Append(strAdvancedSql);
            sqlStringBuilder.Append(strP25TrunkingSql);
            sqlStringBuilder.Append(strMultiCHScanSql);
            sqlStringBuilder.Append(strAllBandScanSql);
            sqlStringBuilder.Append(strMenuSql);
            sqlStringBuilder.Append(strFunctionSql);
            sqlStringBuilder.Append(strG4FcSql);
            sqlStringBuilder.Append(strDesSql);
            sqlStringBuilder.Append(strManualAckSql);
            sqlStringBuilder.Append("COMMIT;");
            try
            {
                // The joined script runs in one call. An exception returns false after the
                // database is disposed; success disposes it and returns true.
                sql_u4PublicDB.ExeNonQuery(sqlStringBuilder.ToString());
            }
            catch (Exception)
            {
                sql_u4PublicDB.Dispose();
                return false;
            }

            sql_u4PublicDB.Dispose();
            return true;
        }
        

    }
}
