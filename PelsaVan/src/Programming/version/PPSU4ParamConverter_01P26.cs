/*
 * Converts one source programming database (m_ppsDbFile) into new-format private and public SQLite
 * databases. Each method builds one SQL script and runs it as a single BEGIN/COMMIT batch.
 * convertPrivate reads member, group, channel and function tables from the source, rows already in
 * the target private database, and the engineering database m_engineerDb. It turns them into
 * inserts, updates and deletes, keyed through the inherited maps m_memberMap and m_channelMap.
 * convertPublic calls a fixed chain of inherited conversion helpers that each return a SQL
 * fragment through a ref string, then concatenates the fragments in the same order. Both return
 * false for expected failures such as an unmapped member or channel, a failed helper or a failed
 * script execution.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValnoLia.U3.SQLite;
using PelsaVan.Business;
using PelsaVan.DataRepository;
using System.Text;

namespace PelsaVan.Programming.version
{
	/// <summary>
	/// Overrides only the two conversion entry points; the database paths, ID maps, helper
	/// converters and GetHighestProtocolType it uses are not declared here and come from
	/// PPSU4ParamConverterBase.
	/// </summary>
	public class PPSU4ParamConverter_01P26:PPSU4ParamConverterBase
	{
		#region IPPSU4ParamConverter 成员

		/// <summary>
		/// 转换并插入Private数据
		/// </summary>
		/// <param name="u4privateDbFile"></param>
		/// <param name="memberId"></param>
		/// <returns></returns>
		public override bool convertPrivate(string u4privateDbFile, string memberId)
		{
            //转换tabRadioGroup和tabRecvGroupList的值需要用到tabContactAddres的值
            SQLiteDataBase ppsDb = null;	
            // Within this method the source database is only queried, never written.
            ppsDb = new SQLiteDataBase(m_ppsDbFile);
			if (ppsDb == null)
				return false;
			//转换到新格式的Private.db
            SQLiteDataBase u4pvDb = new SQLiteDataBase(u4privateDbFile);
			if (u4pvDb == null)
				return false;
			
			// Everything runs inside this try so the finally block disposes both databases on
			// every exit, including the early return false paths.
			try
			{
				#region 生成插入Private的语句

				// Collects every statement for the private database; nothing is written to u4pvDb
				// until the whole script is built.
				StringBuilder strSql = new StringBuilder();
				//如果配台未配置memberId应不转换
				if (!m_memberMap.ContainsKey(memberId))
				{
					// An unmapped member stops the conversion before any SQL is built or executed.
					return false;
				}
				// privateId is the member's new-format ID, used as the tabMyContact ID, as the
				// tabRadioGroup PrivateId filter and as RadioID in tabRecvBehaviorByContactID.
				int privateId = m_memberMap[memberId];
                // Single quotes are doubled so the ID can sit inside both SQL literals and
                // DataTable.Select filters, e.g. a'b becomes a''b.
                string memberIdSql = memberId.Replace("'", "''");

                //设置tabMyContact
                strSql.Append(string.Format("insert into tabMyContact(ID) values('{0}');",
                    privateId) + Environment.NewLine);

                //根据tabMember_New设置UserDeviceID
                string sqlAlertMode = string.Format(
                    @"select UserDeviceID,AlertMode from tabMember_New where MemberID = '{0}';", memberIdSql);
                DataTable tbAlertMode = ppsDb.ExcDataTable(sqlAlertMode, "");
                // Defaults to 0 when the member has no tabMember_New row; it is written later as
                // AlertMode of the receive-behaviour row.
                int alertModeId = 0;
                if (tbAlertMode != null && tbAlertMode.Rows.Count > 0)
                {
                    // The stored value is shifted down by one, e.g. AlertMode 3 becomes 2.
                    alertModeId = Convert.ToInt32(tbAlertMode.Rows[0]["AlertMode"]) - 1;
                    string userDeviceId = string.IsNullOrEmpty(tbAlertMode.Rows[0]["UserDeviceID"].ToString()) ? "" : tbAlertMode.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    // The update has no WHERE clause, so it sets RadioNo on every row of
                    // tabRadioBaseSetting; an empty UserDeviceID writes an empty string.
                    strSql.Append(string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", userDeviceId) + Environment.NewLine);
                }

                //设置tabRadioGroup
                sqlAlertMode =string.Format(@"select GroupId from tabRadioGroup where PrivateId ={0};",privateId);
                // Reads from the target private database, not the source, so it relies on
                // tabRadioGroup rows already present there for this privateId.
                DataTable tbRadioGroup = u4pvDb.ExcDataTable(sqlAlertMode, "");
                Dictionary<int, int> dicRadioGroup = new Dictionary<int, int>();
                foreach (DataRow row in tbRadioGroup.Rows)
                {
                    // The dictionary is used as a set of allowed group IDs; a repeated GroupId
                    // makes Add throw, which the outer catch rethrows after disposal.
                    dicRadioGroup.Add(int.Parse(row["GroupId"].ToString()), privateId);
                }

                //从u4pvDb中查询出contact_name_address映射
                //将contact_name_address对应的映射转换为contactId和AddrList的映射
                //输出格式为：contactId_signalingType:Address（引用u4pvDb的数据）
                sqlAlertMode = string.Format(
                    @"select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                // Only contacts with IDType 2 are loaded, also from the target private database.
                DataTable tbContactAddr = u4pvDb.ExcDataTable(sqlAlertMode, "");
                Dictionary<string, string> dicContactAddr = new Dictionary<string, string>();
                foreach (DataRow row in tbContactAddr.Rows)
                {
                    // Key combines contact and signalling type, e.g. ContactID 12 with
                    // SignalingType 3 gives "12_3"; a repeated key makes Add throw.
                    string key = row["ContactID"].ToString() + "_" + row["SignalingType"].ToString();
                    dicContactAddr.Add(key, row["Address"].ToString());
                }

                //更新tabRecvGroupList中GroupAddr
                sqlAlertMode = string.Format(
                    @"select ZoneKnobID,SigType,GroupId,GroupAddr from tabRecvGroupList where GroupId <> 65535;");
                // Rows with GroupId 65535 are excluded, so this loop never deletes or updates
                // them.
                DataTable tbRecvGroupList = u4pvDb.ExcDataTable(sqlAlertMode, "");
                foreach (DataRow row in tbRecvGroupList.Rows)
                {
                    string signalingType = row["SigType"].ToString();
                    int sigTypeId = Convert.ToInt32(signalingType);
                    string groupId = row["GroupId"].ToString();

                    //如果当前联络人 不存在于 tabRadioGroup中，删除该联系人
                    if (!dicRadioGroup.ContainsKey(int.Parse(groupId)))
                    {
                        // A group missing from tabRadioGroup loses both its receive-list row and
                        // the tabContactOfChan row that links the same channel (ZoneKnobID) and
                        // contact (GroupId).
                        strSql.Append(string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                            row["ZoneKnobID"], signalingType, row["GroupId"]) + Environment.NewLine);

                        strSql.Append(string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                            row["ZoneKnobID"], row["GroupId"], signalingType) + Environment.NewLine);
                        continue;
                    }

                    // Built in the same "ContactID_SignalingType" form as the dictionary keys,
                    // with GroupId standing in the ContactID position.
                    string key = groupId + "_" + signalingType;
                    //如果当前联络人存在地址，更新频道的GroupAddr
                    if (dicContactAddr.ContainsKey(key))
                    {
                        // The SQL || operator appends the address to the existing GroupAddr, so
                        // running the script twice would append it twice.
                        strSql.Append(string.Format("update tabRecvGroupList set GroupAddr = GroupAddr || '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';",
                            dicContactAddr[key], row["ZoneKnobID"], sigTypeId, row["GroupId"]) + Environment.NewLine);
                    }
                    else
                    {
                        //如果不存在，则删除该联系人
                        if (int.Parse(signalingType) != 0)
                        {
                            // Only rows with a nonzero SigType are removed; a SigType 0 row
                            // without an address is left unchanged.
                            strSql.Append(string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';",
                                row["ZoneKnobID"], signalingType, row["GroupId"]) + Environment.NewLine);
                            strSql.Append(string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';",
                                row["ZoneKnobID"], row["GroupId"], signalingType) + Environment.NewLine);
                        }
                    }
                }

                //优先级
                // public    > CEC > Chinese
                // private   > CEC > Chinese
                // CECandPrivate  > Chinese
                // Chinese  

                //生成通道联络人
                //遍历tabAdvancedConvCHKnob获取群组，根据群组获取tabAdvancedChannelGroup获得交互group，根据交互关系获取通道群组交互的导频
                //根据导频获取tabGroupMembers_New获取成员Id
                //根据成员Id在tabMember_New获取配台
                //如果找到配台，导频加入通道，成员加入成员配台

                DataTable tbaAdvancedConvCHKnob =ppsDb.ExcDataTable(string.Format(
                    @"select * from tabAdvancedConvCHKnob;"), "");
                // The lookup tables are loaded once and filtered in memory with DataTable.Select
                // inside the loops.
                DataTable tbAdvancedChannelGroup = ppsDb.ExcDataTable(string.Format(
                    @"select * from tabAdvancedChannelGroup;"), "");
                DataTable tbGroupMembers = ppsDb.ExcDataTable(string.Format(
                    @"select * from tabGroupMembers_New;"), "");

                DataTable tbProtocolSetting = ppsDb.ExcDataTable(string.Format(
                    @"select * from tabProtocolSetting;"), "");

                // For each source channel knob, works out which members share a group with the
                // converted member on that channel and links them as channel contacts.
                foreach (DataRow row in tbaAdvancedConvCHKnob.Rows)
                {
                    string chId = row["ChannelID"].ToString();

                    int chContactId = 0;
                    if (m_channelMap.ContainsKey(chId))
                    {
                        chContactId = m_channelMap[chId];
                    }
                    else
                    {
                       // One unmapped channel aborts the whole private conversion; the finally
                       // block still disposes both databases and nothing is executed.
                       return false;
                    }

                    // Groups the converted member belongs to; an empty table yields an empty array
                    // rather than a Select call.
                    DataRow[] drGroupMembers = tbGroupMembers.Rows.Count > 0 ? tbGroupMembers.Select(string.Format(@"MemberID='{0}'", memberIdSql)) : new DataRow[0];

                    List<DataRow> listChannelGroup = new List<DataRow>();
                    foreach (DataRow drGroupMember in drGroupMembers)
                    {
                        // Only the first tabAdvancedChannelGroup row for each channel and group
                        // pair is kept.
                        DataRow[] drChannelGroup = tbAdvancedChannelGroup.Rows.Count > 0 ? tbAdvancedChannelGroup.Select(string.Format(@"ChannelID='{0}' and GroupID ='{1}'", chId, drGroupMember["GroupID"].ToString())) : null;
                        if (drChannelGroup != null && drChannelGroup.Length > 0)
                        {
                            listChannelGroup.Add(drChannelGroup[0]);
                        }
                    }

                    // Union of all members of those channel groups, including the converted member
                    // itself, kept in first-seen order without duplicates.
                    List<string> listMemberId = new List<string>();
                    foreach (DataRow row1 in listChannelGroup)
                    {
                        // The null branch is never iterated: when tbGroupMembers has no rows,
                        // listChannelGroup is empty and this loop does not run.
                        DataRow[] drGroupMembers1 = tbGroupMembers.Rows.Count > 0 ? tbGroupMembers.Select(string.Format(@"GroupID ='{0}'", row1["GroupID"].ToString())) : null;
                        foreach (DataRow drGroupMember1 in drGroupMembers1)
                        {
                            string id = drGroupMember1["MemberID"].ToString();
                            if (!listMemberId.Contains(id))
                            {
                                listMemberId.Add(id);
                            }
                        }
                    }

                    foreach (string id in listMemberId)
                    {
                        string memberIdTemp = id;
                        List<DataRow> listChanelGroup = new List<DataRow>();
                        // Same reasoning as above: listMemberId is empty when tbGroupMembers has
                        // no rows, so a null array is never iterated.
                        DataRow[] driGroupMembersTemp = tbGroupMembers.Rows.Count > 0 ? tbGroupMembers.Select(string.Format(@"MemberID='{0}'", memberIdTemp.Replace("'", "''"))) : null;
                        foreach (DataRow drGroupMembersTemp in driGroupMembersTemp)
                        {
                            // Intersects this member's groups with the groups attached to the
                            // current channel, skipping repeated matches.
                            DataRow drCahnnelGroupTemp = listChannelGroup.Find(o => o["GroupID"].ToString() == drGroupMembersTemp["GroupID"].ToString());
                            if (drCahnnelGroupTemp != null && !listChanelGroup.Contains(drCahnnelGroupTemp))
                            {
                                listChanelGroup.Add(drCahnnelGroupTemp);
                            }
                        }


                        // The protocol is chosen from the shared channel groups together with
                        // tbProtocolSetting; ProtocolType.None fails the whole conversion.
                        ProtocolType protType = GetHighestProtocolType(listChanelGroup,tbProtocolSetting);
                        if (protType == ProtocolType.None)
                        {
                           return false;
                        }
                        // m_memberMap[id] throws KeyNotFoundException for a member absent from the
                        // map; the outer catch rethrows it after the finally block.
                        string insertsql = string.Format(@"insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", chContactId, m_memberMap[id], (int)protType);
                        //插入sql到语句集,去除重复行
                        if (!strSql.ToString().Contains(insertsql))
                        {
                            // Duplicates are removed by searching the whole script text, so the
                            // same channel, contact and protocol reached through another knob row
                            // is inserted once; the search grows with the script length.
                            strSql.Append(insertsql + Environment.NewLine);
                        }
                    }
                }

                #region 转化顺序：8、FunctionList：排除掉5.1.0c的，只陪FunctionID，Enable 

                //表名 FunctionList
                //主键 FunctionID 
                //类型 整型
                //用法 暂存功能列表。
                //功能 每个配台存储的功能列表
                //少的功能新增
                #region 核心任务
                bool isDoCustomizant = false;
                // Columns are added without a type, so they hold strings and later Select filters
                // compare FunctionID as text, e.g. '141'.
                DataTable dtCusFuc = new DataTable();
                dtCusFuc.Columns.Add("FunctionID");
                dtCusFuc.Columns.Add("Enable");
                //判断是否自定义
                sqlAlertMode = string.Format(@"select * from tabCustomizedFunctionMember where MemberID='{0}'",memberIdSql);
                DataTable temp = ppsDb.ExcDataTable(sqlAlertMode, "");
                // A row in tabCustomizedFunctionMember for the member switches the function source
                // from role lists to the member's own customised list.
                isDoCustomizant = temp != null && temp.Rows.Count > 0;
                if (isDoCustomizant)
                {
                    //从自定义功能列表中转
 
                    string sqlCusFunction = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", memberIdSql);
                    DataTable dtcusfun =ppsDb.ExcDataTable(sqlCusFunction, "");
               
                    foreach (DataRow row in dtcusfun.Rows)
                    {
                        DataRow rowthis = dtCusFuc.NewRow();
                        rowthis["FunctionID"] = row["FunctionID"];
                        rowthis["Enable"] = row["Enable"];
                        dtCusFuc.Rows.Add(rowthis);
                    }
                }
                else
                {
                    //从工程参数中转 Leader或者Normal
                    string memberSql = string.Format(@"select* from tabMember_New where MemberID ='{0}';",memberIdSql);
                    DataTable temp1 = ppsDb.ExcDataTable(memberSql, "");
                    if (temp1 != null && temp1.Rows.Count > 0)
                    {
                        // Only Leader and Normal add rows here; any other MemberType leaves the
                        // list with only the standard functions added below.
                        type_Identity idType = (type_Identity)Convert.ToInt32(temp1.Rows[0]["MemberType"]);
                        switch (idType)
                        { 
                            case type_Identity.Leader:
                                string leaderListSql = "SELECT * FROM tabLeaderFunctionList;";
                                DataTable dtLeader = ppsDb.ExcDataTable(leaderListSql, "");
                                foreach (DataRow row in dtLeader.Rows)
                                {
                                    DataRow rowthis = dtCusFuc.NewRow();
                                    rowthis["FunctionID"] = row["FunctionID"];
                                    rowthis["Enable"] = row["Enable"];
                                    dtCusFuc.Rows.Add(rowthis);
                                }
                                break;
                            case type_Identity.Normal:
                                string normalListSql = "SELECT * FROM tabMemberFunctionList;";
                                DataTable dtNormal = ppsDb.ExcDataTable(normalListSql, "");
                                foreach (DataRow row in dtNormal.Rows)
                                {
                                    DataRow rowthis = dtCusFuc.NewRow();
                                    rowthis["FunctionID"] = row["FunctionID"];
                                    rowthis["Enable"] = row["Enable"];
                                    dtCusFuc.Rows.Add(rowthis);
                                }
                                break;

                        }
                      }
                }


                //Begin 新增功能
                IBaseDataRepository bll = new BaseDataRepository();
                // Every function entity is passed to con.GetDataWhere, which builds
                // whereIsStandardFun as a comma-separated ID list.
                List<U4FunctionEntity> plist = bll.GetAllFunctions();
                StandardFunCondition con = new StandardFunCondition();
                con.whereIsStandardFun = "";
                plist.ForEach(con.GetDataWhere);
                if (!string.IsNullOrEmpty(con.whereIsStandardFun))
                {
                    // The trailing comma is trimmed before wrapping, e.g. "3,5," becomes " WHERE
                    // 1=1 AND FunctionID IN (3,5) ".
                    con.whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", con.whereIsStandardFun.TrimEnd(new char[] { ',' }));
                }
                else
                {
                    // An always-false filter, so the query below returns no rows when no ID was
                    // collected.
                    con.whereIsStandardFun = " WHERE 1<>1";
                }
                string strStandardFun = string.Format("SELECT * FROM tabFunctionList {0};",
                    con.whereIsStandardFun);

                // Standard functions are appended after the custom or role rows, so an ID can
                // appear twice; the lookups below take the first match, so the earlier custom or
                // role Enable wins.
                DataTable dtStandardFun =m_engineerDb.ExcDataTable(strStandardFun, "");
                foreach (DataRow row in dtStandardFun.Rows)
                {
                    DataRow rowthis = dtCusFuc.NewRow();
                    rowthis["FunctionID"] = row["FunctionID"];
                    rowthis["Enable"] = row["Enable"];
                    dtCusFuc.Rows.Add(rowthis);
                }
                //End 新增功能

                #endregion

                //这个工程参数其实用不到，做一下载兼容处理
                string configSql = "";
                configSql = string.Format("select * from tabMfgProductCode;");
                // The product-code table and the merged function list are the shared inputs of
                // every helper below.
                DataTable dtproductcode = m_engineerDb.ExcDataTable(configSql, "");
                //新的功能开关表
                strSql.Append(convertMenu(dtproductcode, dtCusFuc));//8.1 功能菜单状态
                strSql.Append(convertFunctionStatus(dtproductcode, dtCusFuc)); //8.2 对讲操作
                strSql.Append(convertFunctionSetting(dtproductcode, dtCusFuc));//8.3 对讲机特殊设置
                strSql.Append(convertOtaMenu(dtproductcode, dtCusFuc));//8.4 OTA
                strSql.Append(convertSpecialMenu(dtproductcode, dtCusFuc));//8.5 特殊菜单
                strSql.Append(convertEnablePassiveWSFunctions(dtproductcode, dtCusFuc));//8.6 被叫的优先权的功能

                //调试快捷键
                strSql.Append(convertDebugEntryParam(m_ppsDbFile));

                #region 屏幕校准开关
                //屏幕校准
                bool istouchscreen = false;
                // Enable is parsed as an integer and any value above 0 counts as enabled; a
                // missing function 141 counts as disabled and zone 1025 is deleted.
                DataRow[] dttouch = dtCusFuc.Select(string.Format("FunctionID='{0}'", 141));
                if (dttouch != null && dttouch.Count() > 0)
                {
                    istouchscreen = Convert.ToInt32(dttouch[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    istouchscreen = false;
                }
                if (!istouchscreen)
                {
                    strSql.Append(string.Format("DELETE FROM tabZone WHERE ID='{0}';",
                1025) + Environment.NewLine);
                }
                #endregion

                #region 健康功能开关
                bool isHealthy = false;
                // The same rule with function 161: missing or not above 0 deletes zone 1100.
                DataRow[] dthealthy = dtCusFuc.Select(string.Format("FunctionID='{0}'", 161));
                if (dthealthy != null && dthealthy.Count() > 0)
                {
                    isHealthy = Convert.ToInt32(dthealthy[0]["Enable"].ToString()) > 0;
                }
                else
                {
                    isHealthy = false;
                }
                if (!isHealthy)
                {
                    strSql.Append(string.Format("DELETE FROM tabZone WHERE ID='{0}';",
            1100) + Environment.NewLine);
                }
                #endregion
                 

                // One receive-behaviour row for the member: ChId 0, RadioID privateId, Priority 0,
                // Duty 0, the derived alertModeId, VoiceStorage 1 and SigType -1.
                strSql.Append(string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage,SigType) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');"
                    , 0, privateId, 0, 0, alertModeId, 1, -1) + Environment.NewLine);

                #region 9、BleParamSetting：记录蓝牙配对标志位、蓝牙使能配置
                BLEBiz biz = new BLEBiz();
                BLESetting data = biz.getBLESetting();
                // Deleting all rows first leaves exactly one row after the insert.
                strSql.Append(string.Format(@"Delete from tabBleParamSetting;") + Environment.NewLine);
                // The insert gives no column list, so its five values depend on the table's column
                // order.
                strSql.Append(string.Format(@"Insert into tabBleParamSetting values ({0},{1},'{2}','{3}',{4});"
                        , data.BlePair, data.UserSettingAdvertiseStatus, data.BleFwVer, data.BleName.Replace("'","''"),data.BleAdvertiseTime) + Environment.NewLine);
                #endregion

				#endregion

				#endregion

				#region 执行插入Private的语句
                // Wrapping the script in BEGIN and COMMIT makes SQLite apply all statements as one
                // transaction.
                string finalStrSql = "BEGIN;" + strSql.ToString() + "COMMIT;";
				//执行Sql语句
                try
                {
                    // An execution failure is reported as false instead of an exception.
                    u4pvDb.ExeNonQuery(finalStrSql);
                }
                catch (Exception e)
                {
                    u4pvDb.Dispose();
                    return false;
                }
				#endregion
			}
			catch (Exception e)
			{
				// Exceptions from building the script, such as a repeated dictionary key or an
				// unmapped member ID, propagate to the caller after the finally block runs.
				throw e;
			}
			finally
			{
                u4pvDb.Dispose();
                ppsDb.Dispose();
			}
			// Reached only after the script has executed.
			return true;
		}

		/// <summary>
		/// 转换并插入Public数据
		/// </summary>
		/// <param name="u4publicDbFile"></param>
		/// <returns></returns>
		public override bool convertPublic(string u4publicDbFile)
		{
			//转换到新格式的Public.db
			SQLiteDataBase u4pbDb = new SQLiteDataBase(u4publicDbFile);

			#region 生成插入Public语句

			// The script opens with BEGIN; fragments are appended only after every helper has
			// succeeded.
			StringBuilder strSql = new StringBuilder();
			// The same scratch string is passed by ref to every helper, so each one can see what
			// the previous one left in it.
			string strSqlTemp = "";
            strSql.Append("BEGIN;");

			#region 1、tabLink：生成组联络人的联络人和联络人地址,原名tabRadioGroup、tabRadioGroupNumGroup

			string sql1 = "";
			// Each helper reads the source database file and returns its own fragment through the
			// first ref argument; a false result stops the conversion before anything is executed.
			if (!convertContactsAndAddress(m_ppsDbFile, ref sql1, ref strSqlTemp))
			{
				return false;
			}

			#endregion

            #region 2、tabZone: tabSingleCH、tabMultiCHScan、tabAllBandScan

			string sql2 = "";
			if (!convertZoneAndReceivingMode(m_ppsDbFile, ref sql2, ref strSqlTemp))
			{
				return false;
			}

			#endregion
            
			#region 3、tabSingleCH

			string sql3 = "";
			if (!convertSingleCH(m_ppsDbFile, ref sql3, ref strSqlTemp))
			{
				return false;
			}
		    // Returns its fragment directly with no success flag, so it cannot stop the
		    // conversion.
		    string sql3a = convertSingleChannelRxSa(m_ppsDbFile);
			#endregion

			#region 4、tabAdvancedCH

			string sql4 = "";
			if (!convertAdvancedCH(m_ppsDbFile, ref sql4, ref strSqlTemp))
			{
				return false;
			}

			#endregion

            #region 5、tabP25Trunking

			string sql5 = "";
			if (!convertP25Trunking(m_ppsDbFile, ref sql5, ref strSqlTemp))
			{
				return false;
			}

			#endregion

			#region 6、tabMultiCHScan

			string sql6 = "";
			if (!convertMultiCHScan(m_ppsDbFile, ref sql6, ref strSqlTemp))
			{
				return false;
			}

			#endregion

			#region 7、tabAllBandScan

			string sql7 = "";
			if (!convertAllBandScan(m_ppsDbFile, ref sql7, ref strSqlTemp))
			{
				return false;
			}

			#endregion

			#region 8、FunctionList

			string sql8 = "";
            string sql8a = "";

			// Function data is produced by two helpers whose fragments go into separate strings,
			// sql8 and sql8a.
			if (!convertFunction(m_ppsDbFile, ref sql8, ref strSqlTemp))
			{
				return false;
			}
            if (!convertG4Function(m_ppsDbFile, ref sql8a, ref strSqlTemp))
            {
                return false;
            }

			#endregion

            #region G4屏幕项目

            string sqlG4 = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref sqlG4, ref strSqlTemp))
            {
                return false;
            }
            #endregion

            #region G4调度台手动应答设置


            string sqlAck = "";
            if (!convertDispatchCenterManualAck(m_ppsDbFile, ref sqlAck, ref strSqlTemp))
            {
                return false;
            }
            #endregion
            

			#region 拼接语句及执行

			// Fragments are concatenated in the same fixed order in which they were generated,
			// from contacts through dispatch-centre acknowledgement.
			strSql.Append(sql1);
			strSql.Append(sql2);
			strSql.Append(sql3);
			strSql.Append(sql3a);
			strSql.Append(sql4);
			strSql.Append(sql5);
			strSql.Append(sql6);
			strSql.Append(sql7);
			strSql.Append(sql8);
            strSql.Append(sql8a);
            strSql.Append(sqlG4);
            strSql.Append(sqlAck);
            strSql.Append("COMMIT;");

			//执行Sql语句
            try
            {
                // The whole script runs in one call; a failure returns false.
                u4pbDb.ExeNonQuery(strSql.ToString());
            }
            catch (Exception e)
            {
                u4pbDb.Dispose();
                return false;
            }
            u4pbDb.Dispose();

			#endregion


			// True only after the script has executed and the database has been disposed.
			return true;
			#endregion
		}

		#endregion
	}
}
