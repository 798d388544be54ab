/*
 * Converts settings from a source SQLite database (the inherited m_ppsDbFile) into target private
 * and public SQLite databases. Each conversion builds one batch of SQL text wrapped in
 * BEGIN/COMMIT and runs it in a single ExeNonQuery call, so nothing is written until every read
 * has finished. convertPublic collects fragments from a chain of inherited converter helpers and
 * appends them in a fixed order. convertPrivate combines source rows with rows already in the
 * target to emit per-member inserts, updates and deletes. It relies on the inherited lookups
 * m_memberMap and m_channelMap and on m_engineerDb. Both methods return false when a step fails or
 * when execution of the batch throws.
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
    // from 01P28 -> taurus
    public class PPSU4ParamConverter_01P28 : PPSU4ParamConverterBase
    {
        // 轉換公用設定以外的資料:
        //      需要先轉公用設定
        public override bool convertPrivate(string u4privateDbFile, string memberId)
        {
            // The source is opened on the inherited m_ppsDbFile path and is only read from in this
            // method.
            SQLiteDataBase DB_SOURCE = new SQLiteDataBase(m_ppsDbFile);
            if (DB_SOURCE == null)
            {
                return false;
            }
            
            // The target is the private database; reads below see its current content, because
            // none of the statements built here run before the final batch.
            SQLiteDataBase DB_TARGET = new SQLiteDataBase(u4privateDbFile);
            if (DB_TARGET == null)
            {
                return false;
            }

            // The finally block disposes DB_TARGET on every exit from this try, including the
            // early false returns inside it.
            try
            {
                // 取得PC的memberId
                if (! m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                
                // pcMemberId is the member's integer ID on the target side. It is used as the new
                // contact ID, as the PrivateId filter for tabRadioGroup, and as RadioID in
                // tabRecvBehaviorByContactID.
                int pcMemberId = m_memberMap[memberId];
                // Single quotes are doubled so the member ID can sit inside the quoted literals of
                // the SQL queries and DataTable.Select filters below.
                string memberIdSql = memberId.Replace("'", "''");

                // sql accumulates every statement, one per line, and is executed only at the end
                // as one transaction.
                string sql = "";
                // About tabMyContact;
                sql+= string.Format("insert into tabMyContact(ID) values('{0}');", pcMemberId) + Environment.NewLine;
                
                // About tabRadioBaseSetting
                string query = string.Format("select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", memberIdSql);
                DataTable memberInfoDt = DB_SOURCE.ExcDataTable(query, "");
                int alertMode = 0;
                if (memberInfoDt != null && memberInfoDt.Rows.Count > 0)
                {
                    // AlertMode is stored one lower than in the source, so a source value of 2
                    // becomes 1. It stays 0 when no member row is found and is written later into
                    // tabRecvBehaviorByContactID.
                    alertMode = Convert.ToInt32(memberInfoDt.Rows[0]["AlertMode"]) - 1;
                    // An empty UserDeviceID yields an empty RadioNo. The update has no WHERE
                    // clause, so it sets every row of tabRadioBaseSetting.
                    string radioNo = string.IsNullOrEmpty(memberInfoDt.Rows[0]["UserDeviceID"].ToString())
                                    ? ""
                                    : memberInfoDt.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    sql += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", radioNo) + Environment.NewLine;
                }

                // ------------------------
                // About tabRadioGroup
                string sqlGetBaseGroupId = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", pcMemberId);
                DataTable ContactDt = DB_TARGET.ExcDataTable(sqlGetBaseGroupId, "");

                // Only the keys are used, as the set of group IDs owned by this member; every
                // value is pcMemberId. Add throws if the same GroupId appears twice.
                Dictionary<int, int> contactGroupIdDic = new Dictionary<int, int>();
                foreach (DataRow dr in ContactDt.Rows)
                {
                    contactGroupIdDic.Add(int.Parse(dr["GroupId"].ToString()), pcMemberId);
                }


                // tabRecvGroupList 的 GroupAddr 紀錄群中address是BaseAddr
                // 存readerSQL轉channeladdr
                query = string.Format("select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;"); 
                DataTable addrDt = DB_TARGET.ExcDataTable(query, "");
                
                Dictionary<string, string> groupAddrDic = new Dictionary<string, string>();
                foreach (DataRow dr in addrDt.Rows)
                {
                    // The key has the form ContactID_SignalingType, so contact 12 with signaling
                    // type 3 gives "12_3". It matches the GroupId_SigType key built for each
                    // tabRecvGroupList row below.
                    string key = dr["ContactID"].ToString() + "_" + dr["SignalingType"].ToString();
                    // Dictionary.Add throws on a repeated contact/signaling pair, and the
                    // exception propagates out of the method.
                    groupAddrDic.Add(key, dr["Address"].ToString());
                }
                
                // About tabRecvGroupList
                query = string.Format("select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                // Rows with GroupId 65535 are excluded, so the filtering below leaves them
                // untouched.
                DataTable groupDt = DB_TARGET.ExcDataTable(query, "");
                
                foreach (DataRow dr in groupDt.Rows)
                {
                    string sigType = dr["SigType"].ToString();
                    int sigType_int = Convert.ToInt32(sigType);
                    string groupId = dr["GroupId"].ToString();

                    // 此群群組不屬於我
                    if (! contactGroupIdDic.ContainsKey(int.Parse(groupId)))
                    {
                        // A group outside the member's set is removed both from the receive list
                        // and from the channel's contact links. ZoneKnobID is used as the channel
                        // ID and GroupId as the contact ID.
                        sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", dr["ZoneKnobID"], sigType, dr["GroupId"]) + Environment.NewLine;
                        sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", dr["ZoneKnobID"], dr["GroupId"], sigType) + Environment.NewLine;
                        continue;
                    }

                    
                    string key = groupId + "_" + sigType;
                    // 群建立在花心模式底下, RX group有存在欄位, 不需要update
                    if(groupAddrDic.ContainsKey(key))
                    {
                        // SQLite's || operator appends the contact address to the existing
                        // GroupAddr, so an existing 'A' plus an address 'B' becomes 'AB'.
                        sql += string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';"
                                            , groupAddrDic[key], dr["ZoneKnobID"], sigType_int, dr["GroupId"]) + Environment.NewLine;
                    }
                      
                    // 沒有全部的GroupAddr, 不是花心模式ZoneKnob
                    else
                    {
                        // Without a matching address, a row with SigType 0 is kept unchanged. Any
                        // other signaling type is deleted from both tables in the same way as a
                        // foreign group.
                        if (int.Parse(sigType) != 0)
                        {
                            sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", dr["ZoneKnobID"], sigType, dr["GroupId"]) + Environment.NewLine;
                            sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", dr["ZoneKnobID"], dr["GroupId"], sigType) + Environment.NewLine;
                        }
                        continue;
                    }
                }

                

                // SigType = 0的不會被建立在tabContactOfChan中, 其他群組已個人設定優先, GIS就是一個例外
                // 只找BaseAddress, RxGroup可選
                query = string.Format("select * from tabAdvancedConvCHKnob;");
                // These four source tables are read once and then filtered in memory with
                // DataTable.Select for each channel.
                DataTable advCHDt = DB_SOURCE.ExcDataTable(query, "");

                query = string.Format("select * from tabAdvancedChannelGroup;");
                DataTable advChGroupDt = DB_SOURCE.ExcDataTable(query, "");
                
                query = string.Format("select * from tabGroupMembers_New;");
                DataTable groupMemberDt = DB_SOURCE.ExcDataTable(query, "");

                query = string.Format("select * from tabProtocolSetting;");
                DataTable protocolDt = DB_SOURCE.ExcDataTable(query, "");
                
                // 處理標準通道
                foreach (DataRow dr in advCHDt.Rows)
                {
                    string ch_guid = dr["ChannelID"].ToString();
                    int channelId = 0;
                    
                    // 上面已把資料都轉好, No mapping -> invalid
                    if (m_channelMap.ContainsKey(ch_guid))
                    {
                        // A single advanced channel without a mapping makes the whole method
                        // return false, and no statement is executed.
                        channelId = m_channelMap[ch_guid];
                    }
                    // This should never happen.
                    else
                    {
                        return false;
                    }

                    // traverse in the same group
                    DataRow[] selfGroupRows = (groupMemberDt.Rows.Count > 0 ) 
                                            ? groupMemberDt.Select(string.Format("MemberID='{0}'", memberIdSql)) 
                                            : new DataRow[0];

                    // For this channel, collects the first tabAdvancedChannelGroup row of each of
                    // the current member's groups that is attached to the channel.
                    List<DataRow> selfGroupList = new List<DataRow>();
                    // If tabGroupMembers_New is empty, selfGroupRows is empty, so the loops over
                    // targetMemberRows and groupRows below are never reached.
                    foreach (DataRow dr1 in selfGroupRows)
                    {
                        DataRow[] selfChGroupRows = (advChGroupDt.Rows.Count > 0) 
                                                    ? advChGroupDt.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'",ch_guid, dr1["GroupID"].ToString())) 
                                                    : null;

                        if (selfChGroupRows != null && selfChGroupRows.Length > 0)
                        {
                            selfGroupList.Add(selfChGroupRows[0]);
                        }
                    }
                    
                    // Gathers the distinct members of those groups in first-seen order. Because
                    // the groups are the current member's own, that member's own ID is included as
                    // well.
                    List<string> relatedMemberId = new List<string>();
                    // 找出同群的群員
                    foreach (DataRow dr_selfChGroupRow in selfGroupList)
                    {
                        DataRow[] targetMemberRows = (groupMemberDt.Rows.Count > 0)
                                                    ? groupMemberDt.Select(string.Format("GroupID ='{0}'",dr_selfChGroupRow["GroupID"].ToString())) 
                                                    : null;

                        foreach (DataRow drMember in targetMemberRows)
                        {
                            string drMemberId = drMember["MemberID"].ToString();
                            if (!relatedMemberId.Contains(drMemberId))
                            {
                                relatedMemberId.Add(drMemberId);
                            }
                        }
                    }

                    // 找出最適合的群協定
                    foreach (string drMemberId in relatedMemberId)
                    {
                        // For each related member, keeps the channel-group rows of the groups that
                        // this member shares with the current member on this channel, with no
                        // duplicates.
                        List<DataRow> selectGroupDrList = new List<DataRow>();

                        DataRow[] groupRows = (groupMemberDt.Rows.Count > 0)
                                            ? groupMemberDt.Select(string.Format("MemberID='{0}'", drMemberId))
                                            : null;
                        
                        foreach (DataRow drSelectGroupMember in groupRows)
                        {                            
                            // GroupID maps
                            string selectGroupId = drSelectGroupMember["GroupID"].ToString();
                            Predicate<DataRow> isSelfChGroup = new Predicate<DataRow>(o => o["GroupID"].ToString() == selectGroupId);

                            DataRow drSelfChGroup = selfGroupList.Find(isSelfChGroup);
                            if (drSelfChGroup != null && !selectGroupDrList.Contains(drSelfChGroup))
                            {
                                selectGroupDrList.Add(drSelfChGroup);
                            }
                        }

                        // Chanel 與 Contact都是一定正確存在的
                        ProtocolType rtype = GetHighestProtocolType(selectGroupDrList, protocolDt);
                        // The inherited GetHighestProtocolType picks a protocol from the shared
                        // rows and tabProtocolSetting. A result of None aborts the whole
                        // conversion with false.
                        if (rtype == ProtocolType.None)
                        {
                            return false;
                        }

                        
                        // The contact ID comes from m_memberMap, so a related member missing from
                        // that map throws KeyNotFoundException, which propagates out of the
                        // method.
                        string depend = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');"
                                                                                                       , channelId
                                                                                                       , m_memberMap[drMemberId]
                                                                                                       , (int)rtype);
                        // A statement whose exact text was already appended is skipped, so one
                        // channel/contact/signaling triple is inserted only once.
                        if (!sql.Contains(depend))
                        {
                            sql +=  depend + Environment.NewLine;
                        }
                    }
                    
                }

                // functionTable gathers FunctionID/Enable pairs in this order: the customized list
                // or the member-type defaults first, then the standard rows from the engineer
                // database. Lookups below take the first matching row, so earlier sources win for
                // the same ID.
                bool isCustomized = false;
                DataTable functionTable = new DataTable();
                functionTable.Columns.Add("FunctionID");
                functionTable.Columns.Add("Enable");

                query = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", memberIdSql);
                DataTable cusMember = DB_SOURCE.ExcDataTable(query, "");
                // The member counts as customized when tabCustomizedFunctionMember holds at least
                // one row for it.
                isCustomized = (cusMember != null && cusMember.Rows.Count > 0);

                if (isCustomized)
                {
                    string sqlRead = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", memberIdSql);
                    DataTable cusTable = DB_SOURCE.ExcDataTable(sqlRead, "");
                    foreach (DataRow r in cusTable.Rows)
                    {
                        DataRow newR = functionTable.NewRow();
                        newR["FunctionID"] = r["FunctionID"];
                        newR["Enable"] = r["Enable"];
                        functionTable.Rows.Add(newR);
                    }
                }
                else
                {
                    
                    query = string.Format("select* from tabMember_New where MemberID ='{0}';", memberIdSql);
                    DataTable memberT = DB_SOURCE.ExcDataTable(query, "");
                    if (memberT != null && memberT.Rows.Count > 0)
                    {
                        // MemberType is cast to type_Identity. Types other than Leader and Normal
                        // add no rows here, which leaves only the engineer defaults below.
                        type_Identity upgrade = (type_Identity)Convert.ToInt32(memberT.Rows[0]["MemberType"]);

                        if (upgrade == type_Identity.Leader)
                        {
                            string sqlRead = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable tmpTable = DB_SOURCE.ExcDataTable(sqlRead, "");
                            foreach (DataRow r in tmpTable.Rows)
                            {
                                DataRow newR = functionTable.NewRow();
                                newR["FunctionID"] = r["FunctionID"];
                                newR["Enable"] = r["Enable"];
                                functionTable.Rows.Add(newR);
                            }
                        }
                        else if (upgrade == type_Identity.Normal)
                        {
                            string sqlRead = "SELECT * FROM tabMemberFunctionList;";
                            DataTable tmpTable = DB_SOURCE.ExcDataTable(sqlRead, "");
                            foreach (DataRow r in tmpTable.Rows)
                            {
                                DataRow newR = functionTable.NewRow();
                                newR["FunctionID"] = r["FunctionID"];
                                newR["Enable"] = r["Enable"];
                                functionTable.Rows.Add(newR);
                            }
                        }
                    }
                }
                
                // If there're some funcs which are still not defined
                // Apply PC function setting
                IBaseDataRepository baseRepo = new BaseDataRepository();
                List<U4FunctionEntity> functionEntities = baseRepo.GetAllFunctions();

                string whereIsStandardFun = "";
                functionEntities.ForEach(o =>
                    {
                        // Collects the IDs of functions whose Category is outside the listed set.
                        // For example, IDs 5 and 9 become the list "5,9,".
                        if (
                            o.Category != 11 &&
                            o.Category != 19 &&
                            o.Category != 18 &&
                            o.Category != 28 &&
                            o.Category != 29 &&
                            o.Category != 35 &&
                            o.Category != 33 &&
                            o.Category != 40
                            )
                        {
                            whereIsStandardFun += o.Id.ToString() + ",";
                        }
                    });
                
                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    // The trailing comma is trimmed, giving " WHERE 1=1 AND FunctionID IN (5,9) "
                    // for the example above.
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(','));
                }
                else
                {
                    // With no qualifying function, the filter is always false, so no engineer rows
                    // are added.
                    whereIsStandardFun = " WHERE 1<>1";
                }
                
                string read_1_FunctionSetting = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                // These rows come from the inherited m_engineerDb, not from the source file.
                DataTable tmpTable_1 = m_engineerDb.ExcDataTable(read_1_FunctionSetting, "");
                foreach (DataRow r in tmpTable_1.Rows)
                {
                    DataRow newR = functionTable.NewRow();
                    newR["FunctionID"] = r["FunctionID"];
                    newR["Enable"] = r["Enable"];
                    functionTable.Rows.Add(newR);
                }
                
                string sqlGpsAcc = "";
                sqlGpsAcc = string.Format("select * from tabMfgProductCode;");
                // The product code rows are passed, together with functionTable, to each of the
                // converters below.
                DataTable tmpTable_3 = m_engineerDb.ExcDataTable(sqlGpsAcc, "");
                    
                
                // Each inherited converter returns SQL text, which is appended in this order.
                // convertDebugEntryParam reads the source file path directly instead.
                sql += convertMenu(tmpTable_3, functionTable);
                sql += convertFunctionStatus(tmpTable_3, functionTable);
                sql += convertFunctionSetting(tmpTable_3, functionTable);
                sql += convertOtaMenu(tmpTable_3, functionTable);
                sql += convertSpecialMenu(tmpTable_3, functionTable);
                sql += convertEnablePassiveWSFunctions(tmpTable_3, functionTable);
               sql += convertDebugEntryParam(m_ppsDbFile);

                bool isCallAlert = false;
                // Select returns all rows for function 141, and the first one decides, which is
                // the earliest-added source as noted above.
                DataRow[] selCallAlerWS = functionTable.Select(string.Format("FunctionID='{0}'", 141));
                if (selCallAlerWS != null && selCallAlerWS.Count() > 0)
                {
                    // Any Enable value above 0 counts as enabled. With "0", or with the function
                    // absent, zone 1025 is deleted.
                    isCallAlert = Convert.ToInt32(selCallAlerWS[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isCallAlert = false;//若沒有此功能表示為針對CS產品線的功能
                }

                if (!isCallAlert)
                {
                    sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1025) + Environment.NewLine;
                }
                

                // check if Hot Mic zone should be deleted
                bool isHotMic = false;
                // Function 161 follows the same first-row rule; when it is disabled or absent,
                // zone 1100 is deleted.
                DataRow[] selHotMic = functionTable.Select(string.Format("FunctionID='{0}'", 161));
                if (selHotMic != null && selHotMic.Count() > 0)
                {
                    isHotMic = Convert.ToInt32(selHotMic[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isHotMic = false;//若沒有此功能表示為針對CS產品線的功能
                }
                if (!isHotMic)
                {
                    sql += string.Format("DELETE FROM tabZone WHERE ID='{0}';", 1100) + Environment.NewLine;
                }

                // insert into tabRecvBehaviorByContactID
                sql += string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", 0, pcMemberId, 0, 0, alertMode, 1, -1) + Environment.NewLine;
                // ------------------------ Bluetooth Parameter ------------------------

                BLEBiz bleBiz = new BLEBiz();
                // The Bluetooth values come from BLEBiz, not from the source database.
                BLESetting bleSetting = bleBiz.getBLESetting();

                // The table is emptied first, so after the batch it holds exactly the one row
                // inserted next. Quotes in BleName are doubled for the literal.
                sql += string.Format("Delete from tabBleParamSetting;") + Environment.NewLine;

                sql += string.Format("Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});",
                            bleSetting.BlePair, bleSetting.UserSettingAdvertiseStatus, bleSetting.BleFwVer, bleSetting.BleName.Replace("'", "''"), bleSetting.BleAdvertiseTime
                            ) + Environment.NewLine;

                // The whole batch runs as one transaction.
                sql = "BEGIN;" + sql + "COMMIT;";

                try
                {
                    // Any exception during execution turns into a false result instead of
                    // propagating.
                    DB_TARGET.ExeNonQuery(sql);
                }
                catch (System.Exception)
                {
                    DB_TARGET.Dispose();
                    return false;
                }

            }//private function
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                DB_TARGET.Dispose();
            }
            // True is reached only after the batch has executed without an exception.
            return true;
        }
        
        public override bool convertPublic(string u4publicDbFile)
        {
            // The target is the public database; it is disposed after execution, whether that
            // succeeds or fails.
            SQLiteDataBase DB_TARGET = new SQLiteDataBase(u4publicDbFile);
            
            // sb collects the final batch, which opens with BEGIN. The helper fragments are
            // appended only after every helper has succeeded.
            StringBuilder sb = new StringBuilder();
            string sql = "";
            sb.Append("BEGIN;");

            // About tabContacts, tabContactAddr, tabGroupMembers
            string insertContactsSQL = "";
            // Each helper fills its own fragment by ref and returns false to abort. An early
            // return here writes nothing to the target.
            if (!convertContactsAndAddress(m_ppsDbFile,ref insertContactsSQL,ref sql))
            {
                return false;
            }
           
            // About tabZone,tabReflectingMode
            string insertZoneAndReflectingSQL = "";
            if (!convertZoneAndReceivingMode(m_ppsDbFile, ref insertZoneAndReflectingSQL, ref sql))
            {
                return false;
            }
          
            // About tabChannels
            string simpleInsertSQL = "";
            if (!convertSingleCH(m_ppsDbFile, ref simpleInsertSQL, ref sql))
            {
                return false;
            }
            //note: simple Channel only support callInSa to rxSa
            string callInSaSql = convertSingleChannelRxSa(m_ppsDbFile);
            // About tabAdvancedConvCHKnob, tabAdvancedConvCH, tabAdvancedChannelGroup, tabProtocolSetting
            string advancedCHJson = "";
            if (!convertAdvancedCH(m_ppsDbFile, ref advancedCHJson, ref sql))
            {
                return false;
            }
          
            //  tabP25Trunking, tabP25Agency
            string p25TrunkJson = "";
            if (!convertP25Trunking(m_ppsDbFile, ref p25TrunkJson, ref sql))
            {
                return false;
            }
 
            // tabMultiScanSetting, tabMultiScanSelect
            string multiScanJson = "";
            if (!convertMultiCHScan(m_ppsDbFile, ref multiScanJson, ref sql))
            {
                return false;
            }
            
            // tabAllBandScanSetting
            string allBandScanJson = "";
            if (!convertAllBandScan(m_ppsDbFile, ref allBandScanJson, ref sql))
            {
                return false;
            }
            
            // Scan Dependency
            string scanJson = "";

            
            // tabFunctionList, HotMIcdb,MultiCall, tabCustomizedFunctionList
            string funcSettingJson = "";
            if (!convertFunction(m_ppsDbFile, ref funcSettingJson, ref sql))
            {
                return false;
            }
            // Special
            string g4FuncSettingJson = "";
            if (!convertG4Function(m_ppsDbFile, ref g4FuncSettingJson, ref sql))
            {
                return false;
            }

            // DetailScreenItme
            string detailScreenJson = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref detailScreenJson, ref sql))
            {
                return false;
            }

            // DispActhManualAck
            string dispAckJson = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref dispAckJson, ref sql))
            {
                return false;
            }

            // The fragments enter the transaction in this fixed order, starting with contacts,
            // zones and channels and ending with the function and dispatch settings.
            sb.Append(insertContactsSQL);
            sb.Append(insertZoneAndReflectingSQL);
            sb.Append(simpleInsertSQL);
            sb.Append(callInSaSql);
            sb.Append(advancedCHJson);
            sb.Append(p25TrunkJson);
            sb.Append(multiScanJson);
            sb.Append(allBandScanJson);
            sb.Append(scanJson);
            sb.Append(funcSettingJson);
            sb.Append(g4FuncSettingJson);
            sb.Append(detailScreenJson);
            sb.Append(dispAckJson);
            sb.Append("COMMIT;");

            try
            {
                // The whole batch goes to the target in one call; an exception makes the method
                // return false.
                DB_TARGET.ExeNonQuery(sb.ToString());
            }
            catch (System.Exception)
            {
                DB_TARGET.Dispose();
                return false;
            }

            DB_TARGET.Dispose();
            
            // True means the complete batch, from BEGIN through COMMIT, executed without an
            // exception.
            return true;
        }


    }
}
