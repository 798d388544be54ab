/*
 * Converts a PPS programming database into U4 SQLite databases: one public database, and one
 * private database per member. The constructor reads the PPS file and builds lookup maps from PPS
 * IDs to U4 numbers for groups, members, zones, channels and P25 trunking pairs. If any map
 * builder fails, the constructor throws, so both convert methods can rely on filled maps.
 * convertPrivate reads the PPS data and the target private database, and assembles one SQL script
 * for a member: contact number, device number, receive-group pruning, per-channel contacts, and
 * the function rows handed to the menu and function converters. convertPublic collects SQL text
 * from a chain of converters and runs it as a single BEGIN/COMMIT transaction on the public
 * database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using ValnoLia.U3.SQLite;

using PelsaVan;
using PelsaVan.Business;
using PelsaVan.FilePath;
using PelsaVan.ZoneData;
using PelsaVan.DataRepository;

namespace ValnoLia.U4.Bussiness.Programming
{
    public partial class Pps2U4ParamConverter_New
    {
        /// <summary>
        /// Path of the PPS database. Each map builder and convert method opens its own connection
        /// on this path instead of reusing m_ppsDb.
        /// </summary>
        string m_ppsDbFile;
        SQLiteDataBase m_ppsDb;
        SQLiteDataBase m_dataDb;
        /// <summary>
        /// Opened on the same PPS file as m_ppsDb. convertPrivate reads tabFunctionList and
        /// tabMfgProductCode through this connection.
        /// </summary>
        SQLiteDataBase m_engineerDb;        

        /// <summary>
        /// PPS GroupID text to GroupNo, filled once by the constructor. When a GroupID appears in
        /// more than one row, the first row wins.
        /// </summary>
        Dictionary<string, int> m_groupMap = new Dictionary<string, int>();
        /// <summary>
        /// PPS MemberID to RadioNo. convertPrivate rejects a member that is not in this map and
        /// writes the RadioNo as the contact ID in tabMyContact and tabContactOfChan.
        /// </summary>
        Dictionary<string, int> m_memberMap = new Dictionary<string, int>();
        /// <summary>
        /// ChannelID to U4 channel number, computed as ZoneNo*100+KnobIndex. convertPrivate returns
        /// false for any advanced channel that is missing from this map.
        /// </summary>
        Dictionary<string, int> m_channelMap = new Dictionary<string, int>();
        Dictionary<string, int> m_ZoneMap = new Dictionary<string, int>();
        /// <summary>
        /// Key "P25TrunkingID-ProtocolSettingID" mapped to a 1-based sequence number, assigned in
        /// the order each pair first appears.
        /// </summary>
        Dictionary<string, int> m_P25TruIDProtcolID_SigID_MapTable = new Dictionary<string, int>();

        public Pps2U4ParamConverter_New(string ppsDbFile)
        {
            m_ppsDbFile = ppsDbFile;
            m_ppsDb = new SQLiteDataBase(ppsDbFile);
            m_dataDb = new SQLiteDataBase(PathsManagement.GetDataDbPathFullName());

            m_engineerDb = new SQLiteDataBase(ppsDbFile);

            init();
        }

        /// <summary>
        /// Builds the maps in a fixed order and throws at the first builder that returns false. The
        /// four try-guarded builders swallow their own errors, so the exception message is the only
        /// clue to which table failed.
        /// </summary>
        void init()
        {
            if (!makeGroupMap())
            {
                Exception ee = new Exception("can not make Group Map");
                throw ee;
            }
            if (!makeMemberMap())
            {
                Exception ee = new Exception("can not make Member Map");
                throw ee;
            }
            if (!makeChannelMap())
            {
                Exception ee = new Exception("can not make Channel Map");
                throw ee;
            }
            if (!makeZoneMap())
            {
                Exception ee = new Exception("can not make Zone Map");
                throw ee;
            }
            // The P25 builder has no try/catch. A database error inside it escapes the constructor
            // as its original exception, not as this one.
            if (!makeP25TrunkinIDProtcolSettingID_SigID_MapTable())
            {
                Exception ee = new Exception("can not make P25TrunkinID ProtcolSettingID SigID Map");
                throw ee;
            }
        }

        /// <summary>
        /// Gives each distinct trunking/protocol-setting pair a sequence number. Example: rows
        /// (A,1), (A,1), (B,2) give "A-1"→1 and "B-2"→2. The duplicate row consumes no number. A
        /// null or empty result leaves the map empty and still returns true.
        /// </summary>
        private bool makeP25TrunkinIDProtcolSettingID_SigID_MapTable()
        {
            // This local shadows the m_ppsDb field and is a new connection on the same file.
            SQLiteDataBase m_ppsDb = new SQLiteDataBase(m_ppsDbFile);

            string sql = "SELECT P25TrunkingID,ProtocolSettingID FROM tabP25TrunkingSystemKnob;";
            DataTable dt = m_ppsDb.ExcDataTable(sql, "");

            if (dt != null && dt.Rows.Count > 0)
            {
                string p25TrunkingID = null;
                string protocolSettingID = null;
                string key = "";
                int index = 1;
                foreach (DataRow row in dt.Rows)
                {
                    p25TrunkingID = row["P25TrunkingID"].ToString();
                    protocolSettingID = row["ProtocolSettingID"].ToString();
                    key = p25TrunkingID + "-" + protocolSettingID;
                    if (!m_P25TruIDProtcolID_SigID_MapTable.ContainsKey(key))
                    {
                        m_P25TruIDProtcolID_SigID_MapTable.Add(key, index++);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A null or empty result leaves m_groupMap empty and returns true. A GroupNo that
        /// Convert.ToInt32 cannot parse makes the method return false, and the rows already added
        /// stay in the map.
        /// </summary>
        public bool makeGroupMap()
        {
            try
            {
                SQLiteDataBase m_ppsDb = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select GroupID,GroupNo from tabGroup_New;";
                DataTable dt = m_ppsDb.ExcDataTable(sql, "");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string groupId = dt.Rows[i]["GroupID"].ToString();
                        if (!m_groupMap.ContainsKey(groupId))
                        {
                            m_groupMap.Add(groupId, Convert.ToInt32(dt.Rows[i]["GroupNo"].ToString()));
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as makeMemberMap's group counterpart, but it uses int.Parse. An empty or
        /// non-numeric RadioNo throws, so the method returns false and the partial map is kept.
        /// </summary>
        public bool makeMemberMap()
        {
            try
            {
                SQLiteDataBase m_ppsDb = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select MemberID,RadioNo from tabMember_New;";
                DataTable dt = m_ppsDb.ExcDataTable(sql, "");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string memberId = dt.Rows[i]["MemberID"].ToString();
                        if (!m_memberMap.ContainsKey(memberId))
                        {
                            m_memberMap.Add(memberId, int.Parse(dt.Rows[i]["RadioNo"].ToString()));
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Numbers every knob channel across four knob tables from its zone. Example: a channel in
        /// zone ID Z with ZoneNo 3 and KnobIndex 7 maps to 307. A channel whose ZoneID is not in
        /// tabZone_New gets no entry and is skipped silently.
        /// </summary>
        public bool makeChannelMap()
        {
            try
            {
                // The lambda's parameters reuse field-like names but are plain arguments. It
                // writes only to m_channelMap and never overwrites a key that is already present.
                Action<SQLiteDataBase, DataTable, string> func = (m_ppsDb, dtZone, sql) =>
                {
                    DataTable dt = m_ppsDb.ExcDataTable(sql, "");
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string channelId = dt.Rows[i]["ChannelID"].ToString();
                            string zoneID = dt.Rows[i]["ZoneID"].ToString();
                            string knobIndex = dt.Rows[i]["KnobIndex"].ToString();
                            if (!m_channelMap.ContainsKey(channelId))
                            {
                                // The zone ID is quoted inside a DataTable.Select filter. If the
                                // zone table has no rows, foundRows is null and the channel is
                                // skipped.
                                DataRow[] foundRows = dtZone.Rows.Count > 0 ? dtZone.Select(string.Format("ID='{0}'", zoneID)) : null;
                                if (foundRows != null && foundRows.Length > 0)
                                {
                                    // A non-numeric ZoneNo or KnobIndex throws here, and the outer
                                    // catch turns that into false.
                                    int channelNo = Convert.ToInt32(foundRows[0]["ZoneNo"]) * 100 + Convert.ToInt32(knobIndex);
                                    m_channelMap.Add(channelId, channelNo);
                                }
                            }
                        }
                    }
                };

                SQLiteDataBase m_ppsDb = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select ID,ZoneNo from tabZone_New;";
                DataTable dtZone = m_ppsDb.ExcDataTable(sql, "");
                string sqlSingle = "select ZoneID,ChannelID,KnobIndex from tabSingleConvCHKnob;";
                // Call order matters. Because later tables skip keys already mapped, the first of
                // single, advanced, P25 and all-band to contain a ChannelID decides its number.
                func(m_ppsDb, dtZone, sqlSingle);
                string sqlAdvance = "select ZoneID,ChannelID,KnobIndex from tabAdvancedConvCHKnob;";
                func(m_ppsDb, dtZone, sqlAdvance);
                string sqlP25 = "select ZoneID,ChannelID,KnobIndex from tabP25TrunkingSystemKnob;";
                func(m_ppsDb, dtZone, sqlP25);
                string sqlAllBand = "SELECT ZoneID, ChannelID,KnobIndex FROM tabAllBandScanCHKnob;";
                func(m_ppsDb, dtZone, sqlAllBand);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills m_ZoneMap from tabZone_New as ID to ZoneNo. It returns false if a ZoneNo cannot be
        /// converted, and returns true with an empty map when the table is empty.
        /// </summary>
        public bool makeZoneMap()
        {
            try
            {
                SQLiteDataBase m_ppsDb = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select ID,ZoneNo from tabZone_New;";
                DataTable dt = m_ppsDb.ExcDataTable(sql, "");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string zoneId = dt.Rows[i]["ID"].ToString();
                        if (!m_ZoneMap.ContainsKey(zoneId))
                        {
                            m_ZoneMap.Add(zoneId, Convert.ToInt32(dt.Rows[i]["ZoneNo"].ToString()));
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes one member's data into a U4 private database that already holds channel and
        /// receive-group rows. All changes are gathered into one script and executed once at the
        /// end. It returns false when the member is unknown, when an advanced channel is unmapped,
        /// when no protocol type is found, or when the script fails. Other exceptions are rethrown.
        /// dbPrivate is disposed on every path through the finally block.
        /// </summary>
        public bool convertPrivate(string u4privateDbFile, string memberId)
        {
            SQLiteDataBase dbPps = new SQLiteDataBase(m_ppsDbFile);
            if (dbPps == null)
            {
                return false;
            }
            SQLiteDataBase dbPrivate = new SQLiteDataBase(u4privateDbFile);
            if (dbPrivate == null)
            {
                return false;
            }

            try
            {
                // An unknown member returns false before anything is written. The finally block
                // still disposes dbPrivate.
                if (!m_memberMap.ContainsKey(memberId))
                {
                    return false;
                }
                // Doubling single quotes keeps the member ID usable inside SQL string literals and
                // DataTable filters.
                string safeMemberId = memberId.Replace("'", "''");
                int radioNo = m_memberMap[memberId];
                string sql = "";
                string querySql = "";
                //tabMyContact
                sql += string.Format("insert into tabMyContact(ID) values('{0}');", radioNo) + Environment.NewLine;

                querySql = string.Format("select UserDeviceID from tabMember_New where MemberID = '{0}';", safeMemberId);
                DataTable dtUserDeviceID = dbPps.ExcDataTable(querySql, "");
                if (dtUserDeviceID != null && dtUserDeviceID.Rows.Count > 0)
                {
                    // An empty or DBNull UserDeviceID becomes an empty string, so RadioNo is
                    // cleared rather than skipped.
                    string u4UserDeviceID = string.IsNullOrEmpty(dtUserDeviceID.Rows[0]["UserDeviceID"].ToString()) ? "" : dtUserDeviceID.Rows[0]["UserDeviceID"].ToString().Replace("'", "''");
                    sql += string.Format("update tabRadioBaseSetting set RadioNo = '{0}';", u4UserDeviceID) + Environment.NewLine;
                }

                // Groups that the private database links to this radio number. The dictionary
                // values are unused placeholders. A GroupId that repeats makes Add throw, and that
                // exception is rethrown to the caller.
                querySql = string.Format("select GroupId from tabRadioGroup where PrivateId ={0};", radioNo);
                DataTable pri_dtTabRadioGroup = dbPrivate.ExcDataTable(querySql, "");
                Dictionary<int, int> groupIdDic = new Dictionary<int, int>();
                foreach (DataRow row in pri_dtTabRadioGroup.Rows)
                {
                    groupIdDic.Add(int.Parse(row["GroupId"].ToString()), radioNo);
                }

                // Group contact addresses (IDType 2), keyed as "ContactID_SignalingType". Example:
                // contact 12 with signaling type 3 gives key "12_3". A duplicate key throws on
                // Add.
                querySql = string.Format(@"select ContactID,SignalingType,Address from tabContactAddr as a,tabContacts as b where a.ContactID = b.ID and IDType =2 ;");
                DataTable dtContactAddrTable = dbPrivate.ExcDataTable(querySql, "");
                Dictionary<string, string> contactAddrDic = new Dictionary<string, string>();
                foreach (DataRow row in dtContactAddrTable.Rows)
                {
                    string key = row["ContactID"].ToString() + "_" + row["SignalingType"].ToString();
                    contactAddrDic.Add(key, row["Address"].ToString());
                }

                // Rows with GroupId 65535 are excluded from the query, so they are neither updated
                // nor deleted.
                querySql = string.Format("select ZoneKnobID,SigType,GroupId from tabRecvGroupList where GroupId <> 65535;");
                DataTable pri_dtTabRecvGroupList = dbPrivate.ExcDataTable(querySql, "");
                foreach (DataRow row in pri_dtTabRecvGroupList.Rows)
                {
                    //判断是否需要更新地址信息，如果不需要更新则把该通道里面的该群组及该群组的联系人信息删除
                    string sigType = row["SigType"].ToString();
                    string groupID = row["GroupId"].ToString();
                    // Three outcomes for each receive-group row. If the group is linked and has an
                    // address for this signaling type, the address is updated. If it is linked,
                    // has no address and is analog, the row is kept as is. In every other case the
                    // row and its channel contact are deleted.
                    if (groupIdDic.ContainsKey(int.Parse(groupID)))
                    {
                        //接收组里面有这个群组且该群组存在于联系人群组表里
                        string key = groupID + "_" + sigType;
                        if (contactAddrDic.ContainsKey(key))
                        {
                            //更新组地址
                            sql += string.Format("update tabRecvGroupList set GroupAddr = '{0}' where ZoneKnobID='{1}' and SigType='{2}' and GroupId='{3}';", contactAddrDic[key].Replace("'", "''"), row["ZoneKnobID"], sigType, row["GroupId"]) + Environment.NewLine;
                        }
                        else if (int.Parse(sigType) != (int)ProtocolType.Analog)
                        {
                            //否则把该通道里面的该群组及该群组的联系人信息删除
                            sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", row["ZoneKnobID"], sigType, row["GroupId"]) + Environment.NewLine;
                            // tabContactOfChan is matched with ChannelID = ZoneKnobID and
                            // ContactID = GroupId, mirroring the receive-group row being removed.
                            sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", row["ZoneKnobID"], row["GroupId"], sigType) + Environment.NewLine;
                        }
                    }
                    else
                    {
                        //否则把该通道里面的该群组及该群组的联系人信息删除
                        sql += string.Format("delete from tabRecvGroupList where ZoneKnobID='{0}' and SigType='{1}' and GroupId='{2}';", row["ZoneKnobID"], sigType, row["GroupId"]) + Environment.NewLine;
                        sql += string.Format("delete from tabContactOfChan where ChannelID='{0}' and ContactID='{1}' and SignalingType='{2}';", row["ZoneKnobID"], row["GroupId"], sigType) + Environment.NewLine;
                    }
                }

                // These four PPS tables are loaded once so that all per-channel filtering below
                // runs in memory through DataTable.Select.
                querySql = string.Format("select * from tabAdvancedConvCHKnob;", new object[0]);
                DataTable dtAdvancedConvCHKnob = dbPps.ExcDataTable(querySql, "");
                querySql = string.Format("select * from tabAdvancedChannelGroup;", new object[0]);
                DataTable dtAdvancedChannelGroup = dbPps.ExcDataTable(querySql, "");
                querySql = string.Format("select * from tabGroupMembers_New;", new object[0]);
                DataTable dtGroupMembers = dbPps.ExcDataTable(querySql, "");
                querySql = string.Format("select * from tabProtocolSetting;", new object[0]);
                DataTable dtProtocolSetting = dbPps.ExcDataTable(querySql, "");
                // For each advanced conventional channel, this finds the member's groups on that
                // channel, then every member of those groups, and adds one tabContactOfChan row
                // per such member.
                foreach (DataRow rowKnob in dtAdvancedConvCHKnob.Rows)
                {
                    string channelID = rowKnob["ChannelID"].ToString();
                    int channelNo = 0;
                    if (m_channelMap.ContainsKey(channelID))
                    {
                        channelNo = m_channelMap[channelID];
                    }
                    else
                    {
                        // Returning here discards all SQL built so far. Nothing is written to the
                        // private database.
                        return false;
                    }
                    // Rows of every group the converted member belongs to. When the member belongs
                    // to none, the channel adds no contacts.
                    DataRow[] foundRows_tabGroupMembers_New = dtGroupMembers.Rows.Count > 0 ? dtGroupMembers.Select(string.Format("MemberID='{0}'", safeMemberId)) : new DataRow[0];
                    List<DataRow> RowsList_tabAdvancedChannelGroup = new List<DataRow>();
                    // An empty group member table yields no rows, so the foreach
                    // does nothing.
                    foreach (DataRow rowMembers in foundRows_tabGroupMembers_New)
                    {
                        // Only the first tabAdvancedChannelGroup row for each channel/group pair
                        // is kept.
                        DataRow[] foundRows_AdvancedChannelGroup = dtAdvancedChannelGroup.Rows.Count > 0 ? dtAdvancedChannelGroup.Select(string.Format("ChannelID='{0}' and GroupID ='{1}'", channelID, rowMembers["GroupID"].ToString())) : null;
                        if (foundRows_AdvancedChannelGroup != null && foundRows_AdvancedChannelGroup.Length > 0)
                        {
                            RowsList_tabAdvancedChannelGroup.Add(foundRows_AdvancedChannelGroup[0]);
                        }
                    }
                    List<string> memberList = new List<string>();
                    foreach (DataRow row in RowsList_tabAdvancedChannelGroup)
                    {
                        // foundRows2 cannot be null here. The list above is non-empty only if
                        // dtGroupMembers had rows, and the same holds for foundRows3 below.
                        DataRow[] foundRows2 = dtGroupMembers.Rows.Count > 0 ? dtGroupMembers.Select(string.Format("GroupID ='{0}'", row["GroupID"].ToString())) : null;
                        foreach (DataRow r2 in foundRows2)
                        {
                            string memberID = r2["MemberID"].ToString();
                            if (!memberList.Contains(memberID))
                            {
                                memberList.Add(memberID);
                            }
                        }
                    }
                    // tmpMemberID includes the converted member. channelGroupList collects the
                    // channel's groups (from those found above) that this co-member also belongs
                    // to, each row once.
                    foreach (string tmpMemberID in memberList)
                    {
                        List<DataRow> channelGroupList = new List<DataRow>();
                        DataRow[] foundRows3 = dtGroupMembers.Rows.Count > 0 ? dtGroupMembers.Select(string.Format("MemberID='{0}'", tmpMemberID.Replace("'", "''"))) : null;
                        foreach (DataRow r3 in foundRows3)
                        {
                            DataRow row = RowsList_tabAdvancedChannelGroup.Find(r =>
                            {
                                return r["GroupID"].ToString() == r3["GroupID"].ToString();
                            });
                            if (row != null && !channelGroupList.Contains(row))
                            {
                                channelGroupList.Add(row);
                            }
                        }
                        // If GetHighestProtocolType yields None for any co-member, the whole
                        // conversion returns false and writes nothing.
                        ProtocolType protocolType = GetHighestProtocolType(channelGroupList, dtProtocolSetting);
                        if (protocolType == ProtocolType.None)
                        {
                            return false;
                        }
                        // m_memberMap[tmpMemberID] throws for a co-member missing from the map.
                        // The outer catch rethrows that exception.
                        string insertSql = string.Format("insert into tabContactOfChan(ChannelID,ContactID,SignalingType) values('{0}','{1}','{2}');", channelNo, m_memberMap[tmpMemberID], (int)protocolType);
                        // Duplicates are detected by a substring search over the whole script.
                        // Example: channel 307, contact 15 and type 2 are inserted only once, even
                        // when reached through several groups.
                        if (!sql.Contains(insertSql))
                        {
                            sql += insertSql + Environment.NewLine;
                        }
                    }
                }
                // preFuncTable collects FunctionID/Enable pairs from one of three sources.
                // Per-member customized functions are used when the member has a
                // tabCustomizedFunctionMember row. Otherwise the Leader list or the Member list is
                // chosen by MemberType.
                bool hasCustomizedFunction = false;
                DataTable preFuncTable = new DataTable();
                preFuncTable.Columns.Add("FunctionID");
                preFuncTable.Columns.Add("Enable");
                querySql = string.Format("select * from tabCustomizedFunctionMember where MemberID='{0}'", safeMemberId);
                DataTable CustomizedFuncMemberTable = dbPps.ExcDataTable(querySql, "");
                hasCustomizedFunction = (CustomizedFuncMemberTable != null && CustomizedFuncMemberTable.Rows.Count > 0);
                //用自定义权限
                if (hasCustomizedFunction)
                {
                    string FunctionSql = string.Format("SELECT * FROM tabCustomizedFunctionList WHERE MemberID='{0}'", safeMemberId);
                    DataTable FunctionTable = dbPps.ExcDataTable(FunctionSql, "");

                    foreach (DataRow Functionrow in FunctionTable.Rows)
                    {
                        DataRow newRow = preFuncTable.NewRow();
                        newRow["FunctionID"] = Functionrow["FunctionID"];
                        newRow["Enable"] = Functionrow["Enable"];
                        preFuncTable.Rows.Add(newRow);
                    }
                }
                else
                {
                    //从Member表获取是Leader权限还是普通成员权限
                    querySql = string.Format("select* from tabMember_New where MemberID ='{0}';", safeMemberId);
                    DataTable memberTable = dbPps.ExcDataTable(querySql, "");
                    if (memberTable != null && memberTable.Rows.Count > 0)
                    {
                        // A MemberType other than Leader or Member adds no role-based rows. Only
                        // the standard engineering rows below are then added.
                        type_Identity memberType = (type_Identity)Convert.ToInt32(memberTable.Rows[0]["MemberType"]);
                        //如果是Leader
                        if (memberType == type_Identity.Leader)
                        {
                            string LeaderFunctionSql = "SELECT * FROM tabLeaderFunctionList;";
                            DataTable LeaderFunctionTable = dbPps.ExcDataTable(LeaderFunctionSql, "");
                            foreach (DataRow row in LeaderFunctionTable.Rows)
                            {
                                DataRow newRow = preFuncTable.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                preFuncTable.Rows.Add(newRow);
                            }
                        }
                        //如果是普通成员
                        else if (memberType == type_Identity.Member)
                        {
                            string FunctionSql = "SELECT * FROM tabMemberFunctionList;";
                            DataTable FunctionTable = dbPps.ExcDataTable(FunctionSql, "");
                            foreach (DataRow row in FunctionTable.Rows)
                            {
                                DataRow newRow = preFuncTable.NewRow();
                                newRow["FunctionID"] = row["FunctionID"];
                                newRow["Enable"] = row["Enable"];
                                preFuncTable.Rows.Add(newRow);
                            }
                        }
                    }
                }

                // A function counts as standard when PortPolicy is 1 and either Cat1 is 0 with
                // Cat2 in {0,1,3,4}, or Cat1 is 1 with Cat2 in {1,5}.
                IBaseDataRepository businessCore = new BaseDataRepository();
                List<U4FunctionEntity> functionList = businessCore.GetAllFunctions();

                string whereIsStandardFun = "";
                functionList.ForEach(t =>
                {
                    if (((t.Cat1 == 0 && (t.Cat2 == 0 || t.Cat2 == 4 || t.Cat2 == 1 || t.Cat2 == 3))
                        || (t.Cat1 == 1 && (t.Cat2 == 1 || t.Cat2 == 5))) && t.PortPolicy == 1)
                    {
                        whereIsStandardFun += "'" + t.ID + "',";
                    }
                });

                if (!string.IsNullOrEmpty(whereIsStandardFun))
                {
                    // Example: qualifying IDs 5 and 9 give " WHERE 1=1 AND FunctionID IN ('5','9')
                    // ".
                    whereIsStandardFun = string.Format(" WHERE 1=1 AND FunctionID IN ({0}) ", whereIsStandardFun.TrimEnd(','));
                }
                else
                {
                    // With no qualifying IDs, this condition matches no rows, so no engineering
                    // function rows are added.
                    whereIsStandardFun = " WHERE 1<>1";
                }

                string sql_enginee_FunctionList = string.Format("SELECT * FROM tabFunctionList {0};", whereIsStandardFun);
                // These rows are appended after the role or customized rows without any
                // de-duplication, so preFuncTable can hold the same FunctionID more than once.
                DataTable FunctionTable_enginee = m_engineerDb.ExcDataTable(sql_enginee_FunctionList, "");
                foreach (DataRow row in FunctionTable_enginee.Rows)
                {
                    DataRow newRow = preFuncTable.NewRow();
                    newRow["FunctionID"] = row["FunctionID"];
                    newRow["Enable"] = row["Enable"];
                    preFuncTable.Rows.Add(newRow);
                }

                string Engineersql = "";//工程设置表的内容

                Engineersql = string.Format("select * from tabMfgProductCode;");
                DataTable engineer_dtMfgProductCode = m_engineerDb.ExcDataTable(Engineersql, "");
                // Each converter receives the product-code table and the combined function rows,
                // and returns SQL that is appended in this fixed order.
                sql += convertMenu(engineer_dtMfgProductCode, preFuncTable);
                //功能操作状态
                sql += convertFunctionStatus(engineer_dtMfgProductCode, preFuncTable);
                //功能参数
                sql += convertFunctionSetting(engineer_dtMfgProductCode, preFuncTable);

                sql += convertOtaMenu(engineer_dtMfgProductCode, preFuncTable);
                sql += convertSpecialMenu(engineer_dtMfgProductCode, preFuncTable);
                sql += convertEnablePassiveWSFunctions(engineer_dtMfgProductCode, preFuncTable);
                sql += convertDebugEntryParam(m_ppsDbFile);

                // Wrapping the script in BEGIN/COMMIT makes every statement above apply in a
                // single transaction.
                sql = "BEGIN;" + sql + "COMMIT;";
                try
                {
                    // If execution throws, the method returns false. dbPrivate is disposed here
                    // and again in the finally block.
                    dbPrivate.ExeNonQuery(sql);
                }
                catch (Exception)
                {
                    dbPrivate.Dispose();
                    return false;
                }
            }
            catch (Exception err)
            {
                // Exceptions raised while reading data or building the script reach the caller
                // after the finally block disposes dbPrivate.
                throw err;
            }
            finally
            {
                dbPrivate.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Each converter is called with the PPS path and fills its own SQL string and the shared
        /// errString. The first converter that returns false makes this method return false before
        /// anything is executed. Otherwise the pieces are joined into one transaction and run on
        /// the public database.
        /// </summary>
        public bool convertPublic(string u4publicDbFile)
        {
            SQLiteDataBase dbPublic = new SQLiteDataBase(u4publicDbFile);

            StringBuilder sql = new StringBuilder();
            string errString = "";
            sql.Append("BEGIN;");

            // 转换联系人和地址表  
            string convertContactsAndAddressSql = "";
            if (!this.convertContactsAndAddress(m_ppsDbFile, ref convertContactsAndAddressSql, ref errString))
            {
                return false;
            }

            // 转换区域和区域通道表
            string convertZoneAndReceivingModeSql = "";
            if (!this.convertZoneAndReceivingMode(m_ppsDbFile, ref convertZoneAndReceivingModeSql, ref errString))
            {
                return false;
            }

            // 转换单工(模拟|数字)通道表
            string convertSingleCHSql = "";
            if (!this.convertSingleCH(m_ppsDbFile, ref convertSingleCHSql, ref errString))
            {
                return false;
            }

            // 转换双工(模拟|数字)通道表
            string convertAdvancedCHSql = "";
            if (!this.convertAdvancedCH(m_ppsDbFile, ref convertAdvancedCHSql, ref errString))
            {
                return false;
            }

            // 转换P25集群通道表
            string convertP25TrunkingSql = "";
            if (!this.convertP25Trunking(m_ppsDbFile, ref convertP25TrunkingSql, ref errString))
            {
                return false;
            }

            // 转换Multichannel Scan通道表
            string convertMultiCHScanSql = "";
            if (!this.convertMultiCHScan(m_ppsDbFile, ref convertMultiCHScanSql, ref errString))
            {
                return false;
            }
            
            // 转换All Band Scan通道表
            string convertAllBandScanSql = "";
            if (!this.convertAllBandScan(m_ppsDbFile, ref convertAllBandScanSql, ref errString))
            {
                return false;
            }

            //机型功能相关（分灯/按键/OTA菜单）
            string Enginesql = "";
            string convertFunctionSql = "";
            if (!convertFunction(m_ppsDbFile, ref convertFunctionSql, ref errString))
            {
                return false;
            }

            //机型相关（G4相关功能参数）
            string convertG4FunctionSql = "";
            if (!convertG4Function(m_ppsDbFile, ref convertG4FunctionSql, ref errString))
            {
                return false;
            }
            //设置定制显示项目
            string convertDetailScreenSql = "";
            if (!convertDetailScreenItem(m_ppsDbFile, ref convertDetailScreenSql, ref errString))
            {
                return false;
            }

            // 拼装事务SQL语句
            sql.Append(convertContactsAndAddressSql);
            // The SQL pieces are appended in the same order the converters ran, after the contacts
            // and addresses piece.
            sql.Append(convertZoneAndReceivingModeSql);
            sql.Append(convertSingleCHSql);
            sql.Append(convertAdvancedCHSql);
            sql.Append(convertP25TrunkingSql);
            sql.Append(convertMultiCHScanSql);
            sql.Append(convertAllBandScanSql);
            sql.Append(Enginesql);
            sql.Append(convertFunctionSql);
            sql.Append(convertG4FunctionSql);
            sql.Append(convertDetailScreenSql);

            sql.Append("COMMIT;");

            // 执行SQL  
            try
            {
                // The whole script runs as one call. If it throws, the database is disposed and
                // false is returned.
                dbPublic.ExeNonQuery(sql.ToString());
            }
            catch (Exception)
            {
                dbPublic.Dispose();
                return false;
            }

            dbPublic.Dispose();
            return true;
        }
    }
}
