/*
 * Prepares a PPS SQLite profile database by turning each group/sub-group pair found on P25
 * trunking and conventional single channels into a group of its own, and builds lookup maps from
 * database IDs to numbers. The constructor first gives a fresh GUID to each GroupID_SubGroupID
 * pair, so ChangeProfile can read those maps. ChangeProfile reads the group, address and member
 * tables once and runs a single BEGIN…COMMIT script. The script drops groups whose addresses all
 * use protocol types 801–803 or 901–903, then inserts a copied group, its members and a rebuilt
 * address for every mapped pair. init separately fills the group, member, channel, zone and
 * trunking maps, in a fixed order, and throws when a builder reports failure.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using PelsaVan.Business;
using ValnoLia.U3.SQLite;

namespace PelsaVan.Programming.version
{
    /// <summary>
    /// P24 专有的Pps4参数转换类
    /// 新项目如果不通用PPS4参数 则继承PPSU4ParamConverterBase 重写相应接口
    /// </summary>
    public partial class PPSU4ParamConverter_01P24 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Keys are "GroupID_SubGroupID" for sub-groups on P25 trunking channels (normal and revert
        /// lists); values are GUID strings used as the GroupID of the group created for that pair.
        /// </summary>
        protected Dictionary<string, string> m_P25TGroupSubGroup_NewGroupID_MapTable = new Dictionary<string, string>();
        /// <summary>
        /// Same key and value format as the trunking map, filled from sub-groups on conventional
        /// single channels.
        /// </summary>
        protected Dictionary<string, string> m_P25CGroupSubGroup_NewGroupID_MapTable = new Dictionary<string, string>();

        /// <summary>
        /// Cleared at the start of init, so each initialisation begins with it empty.
        /// </summary>
        protected Dictionary<int, List<int>> m_chRadioBehaviorMap = new Dictionary<int, List<int>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ppsDbFile">PPS的数据库文件（包含绝对路径）</param>
        public PPSU4ParamConverter_01P24(string ppsDbFile)
            : base(ppsDbFile)
        {
            // Both sub-group maps are filled here, before ChangeProfile can read them; a false
            // result aborts construction with an exception.
            if (!makeP25TGroupSubGroup_ContactID_MapTable())
            {
                Exception e = new Exception("can not make P25T Group_SubGroup ContactID Map");
                throw e;
            }
            // The two maps are built independently, so their order does not change either result.
            if (!makeP25CGroupSubGroup_ContactID_MapTable())
            {
                Exception e = new Exception("can not make P25C Group_SubGroup ContactID Map");
                throw e;
            }
        }

        /// <summary>
        /// 执行Profile的下载处理
        /// </summary>
        public override void ChangeProfile()
        {
            // 调整电话薄、群组表
            addSubGroupIntoProfileDB();
        }

        /// <summary>
        /// 检测Profile参数的合法性
        /// </summary>
        /// <param name="errorMsg">返回检测的出错信息</param>
        /// <returns>是否合法：true合法；false存在不合法项</returns>
        public override bool CheckProfile(ref string errorMsg)
        {           
            // No checks are made: every profile is reported valid and errorMsg is left unchanged.
            return true;
        }

        /// <summary>
        /// SQL文本中的单引号转义
        /// </summary>
        private static string escapeSqlText(object value)
        {
            // Doubling each single quote lets the value sit inside a '...' SQL literal; a null
            // value becomes an empty string through Convert.ToString.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 将子群组作为新群组加入群组表
        /// </summary>
        private void addSubGroupIntoProfileDB()
        {
            // All three tables are read into memory before any statement runs, so every lookup
            // below sees the data as it was, including rows the script will delete.
            string sql = string.Format("select * from tabGroup_New;");
            DataTable tabGroup_New = m_ppsDb.ExcDataTable(sql, "");

            sql = string.Format("select * from tabGroupAddress;");
            DataTable tabGroupAddress = m_ppsDb.ExcDataTable(sql, "");

            sql = string.Format("select * from tabGroupMembers_New;");
            DataTable tabGroupMembers = m_ppsDb.ExcDataTable(sql, "");

            List<string> cmd = new List<string>();
            StringBuilder strSql = new StringBuilder();
            // Every statement is collected into one script wrapped in BEGIN and COMMIT and
            // executed in a single call at the end, so deletes and inserts reach the database
            // together.
            strSql.Append("BEGIN;");
            strSql.Append(Environment.NewLine);
            // These address deletions come first in the script, so rows inserted later by the
            // sub-group loops are not removed by them.
            strSql.Append(string.Format("DELETE FROM tabGroupAddress WHERE Protocoltype=901 OR Protocoltype=902 OR Protocoltype=903;"));
            strSql.Append(Environment.NewLine);
            strSql.Append(string.Format("DELETE FROM tabGroupAddress WHERE Protocoltype=801 OR Protocoltype=802 OR Protocoltype=803;"));
            strSql.Append(Environment.NewLine);
            foreach (DataRow dr in tabGroup_New.Rows)
            {
                if (tabGroupAddress != null && tabGroupAddress.Rows.Count > 0)
                {
                    DataRow[] arrAddr = tabGroupAddress.Select(string.Format("GroupID='{0}'", dr["GroupID"]));
                    DataRow[] arrAddr901_902_903 = tabGroupAddress.Select(string.Format("GroupID='{0}' AND (Protocoltype=901 OR Protocoltype=902 OR Protocoltype=903 OR Protocoltype=801 OR Protocoltype=802 OR Protocoltype=803)", dr["GroupID"]));
                    // A group and its member rows are dropped only when it has at least one
                    // address and every address uses type 801–803 or 901–903. For example,
                    // addresses 901, 901 and 802 remove it, while 901 plus any other type keeps
                    // it, and a group with no address rows is kept.
                    if (arrAddr901_902_903.Count() > 0 && arrAddr.Count() == arrAddr901_902_903.Count())
                    {
                        string strSQL = "";
                        strSQL = string.Format("DELETE FROM tabGroup_New WHERE GroupID='{0}';", dr["GroupID"]);
                        strSQL += System.Environment.NewLine;
                        strSql.Append(strSQL);

                        strSQL = string.Format("DELETE FROM tabGroupMembers_New WHERE GroupID='{0}';", dr["GroupID"]);
                        strSQL += System.Environment.NewLine;
                        strSql.Append(strSQL);
                    }
                }
            }

            // Starting GroupNo for created groups, passed by ref so conventional groups continue
            // after trunking ones. If two trunking pairs each create a group row, they take 100001
            // and 100002, and the first conventional one takes 100003.
            int contactId = 100001;

            // Trunking pairs are handled with the P25T protocol types first, then conventional
            // pairs with the P25C types, both appending to the same script.
            Loop_GroupSubGroup_NewGroupID_MapTable(this.m_P25TGroupSubGroup_NewGroupID_MapTable, ProtocolType.P25T, ProtocolType.P25TSubGroup_TwoToneType1, ProtocolType.P25TSubGroup_TwoToneType2, ProtocolType.P25TSubGroup_UniAddr, tabGroup_New, tabGroupAddress, tabGroupMembers, ref strSql, ref contactId);

            Loop_GroupSubGroup_NewGroupID_MapTable(this.m_P25CGroupSubGroup_NewGroupID_MapTable, ProtocolType.P25C, ProtocolType.P25CSubGroup_TwoToneType1, ProtocolType.P25CSubGroup_TwoToneType2, ProtocolType.P25CSubGroup_UniAddr, tabGroup_New, tabGroupAddress, tabGroupMembers, ref strSql, ref contactId);

            strSql.Append("COMMIT;");
            if (!string.IsNullOrEmpty(strSql.ToString()))
            {
                m_ppsDb.ExeNonQuery(strSql.ToString());
            }
        }

        /// <summary>
        /// For each pair-to-GUID entry, copies the sub-group's group row, its members and one
        /// rebuilt address to the new GUID, appending INSERT statements to sql. The type arguments
        /// say which protocol types count as two-tone (two variants) or unique sub-group addresses,
        /// and which type holds the parent group's address.
        /// </summary>
        private void Loop_GroupSubGroup_NewGroupID_MapTable(Dictionary<string, string> GroupSubGroup_NewGroupID_MapTable, ProtocolType SigType, ProtocolType TwoToneSubGroupIDType1, ProtocolType TwoToneSubGroupIDType2, ProtocolType UniSubGroupIDType,DataTable tabGroup_New, DataTable tabGroupAddress, DataTable tabGroupMembers, ref StringBuilder sql, ref int contactId)
        {
            foreach (KeyValuePair<string, string> var in GroupSubGroup_NewGroupID_MapTable)
            {
                string key = var.Key;
                // Keys are built as GroupID + "_" + SubGroupID, so the first part is the parent
                // group and the second the sub-group.
                string[] arrkey = key.Split('_');
                string GroupID = arrkey[0];
                string SubGroupID = arrkey[1];
                string newGroupID = var.Value;

                #region 添加新群组参数
                if (tabGroup_New != null && tabGroup_New.Rows.Count > 0)
                {
                    // The sub-group's own row is the template: all columns are copied except
                    // GroupID, which becomes the GUID, and GroupNo, which takes contactId and then
                    // advances it. If no row is found, no group is inserted and contactId stays
                    // put, but members and the address are still attempted.
                    DataRow[] arrGroup = tabGroup_New.Select(string.Format("GroupID='{0}'", SubGroupID));
                    if (arrGroup != null && arrGroup.Count() > 0)
                    {
                        string strSql = "";
                        strSql = string.Format("INSERT INTO tabGroup_New(GroupID,GroupName,GroupNo,Note,RecordFlag,Type,Relay,Priority,DutyStatus,AlertMode,BackgroundColor) VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}');", newGroupID, arrGroup[0]["GroupName"].ToString().Replace("'", "''"), contactId++, escapeSqlText(arrGroup[0]["Note"]), arrGroup[0]["RecordFlag"], arrGroup[0]["Type"], arrGroup[0]["Relay"], arrGroup[0]["Priority"], arrGroup[0]["DutyStatus"], arrGroup[0]["AlertMode"], arrGroup[0]["BackgroundColor"]);
                        strSql += System.Environment.NewLine;
                        sql.Append(strSql);
                    }
                }
                #endregion

                #region 写入 tabGroupMembers_New
                if (tabGroupMembers != null && tabGroupMembers.Rows.Count > 0)
                {
                    // Each member of the sub-group also becomes a member of the new group; the
                    // sub-group's own member rows are left as they are.
                    DataRow[] arrMem = tabGroupMembers.Select(string.Format("GroupID='{0}'", SubGroupID));
                    if (arrMem != null && arrMem.Count() > 0)
                    {
                        foreach (DataRow drMem in arrMem)
                        {
                            string strSql = string.Format("INSERT INTO tabGroupMembers_New(GroupID,MemberID) VALUES('{0}','{1}');", newGroupID, drMem["MemberID"]);
                            strSql += System.Environment.NewLine;
                            sql.Append(strSql);
                        }
                    }
                }
                #endregion

                #region 写入 tabGroupAddress
                if (tabGroupAddress != null && tabGroupAddress.Rows.Count > 0)
                {
                    // Only the first matching sub-group address row is used, even when several of
                    // the three types exist.
                    DataRow[] arrTwotoneUniaddr = tabGroupAddress.Select(string.Format("GroupID='{0}' AND (Protocoltype='{1}' OR Protocoltype='{2}' OR Protocoltype='{3}')", SubGroupID, (int)TwoToneSubGroupIDType1, (int)UniSubGroupIDType, (int)TwoToneSubGroupIDType2));
                    if (arrTwotoneUniaddr != null && arrTwotoneUniaddr.Count() > 0)
                    {
                        string strSql = null;
                        string subGroupId = null;
                        // The parent group's address of the signalling type is needed for the new
                        // address. Without it, no address is inserted for this pair, although its
                        // group row and members were already appended.
                        DataRow[] arrsubGroupID = tabGroupAddress.Select(string.Format("GroupID='{0}' AND Protocoltype='{1}'", GroupID, (int)SigType));
                        if (arrsubGroupID != null && arrsubGroupID.Count() > 0)
                        {
                            // Adds 2147483648 (2^31) to the parent address: "100" gives 2147483748
                            // and "-2147483648" gives 0. A non-numeric address throws from
                            // Int64.Parse.
                            long i = (Int64.Parse(arrsubGroupID[0]["Address"].ToString()) + 2147483648);
                            subGroupId = i.ToString();
                        }
                        else
                        {
                            continue;
                        }

                        // This SaType holds the row's Protocoltype value, not its SaType column,
                        // and decides which address format is built.
                        int SaType = Convert.ToInt32(arrTwotoneUniaddr[0]["Protocoltype"].ToString());
                        string twotoneUniAddr = arrTwotoneUniaddr[0]["Address"].ToString();
                        if (SaType == (int)TwoToneSubGroupIDType1 || SaType == (int)TwoToneSubGroupIDType2)
                        {
                            // The prefix 1 or 2 records which of the two two-tone protocol types
                            // the row had.
                            int tmptype = 1;
                            if (SaType == (int)TwoToneSubGroupIDType1)
                            {
                                tmptype = 1;
                            }
                            else if (SaType == (int)TwoToneSubGroupIDType2)
                            {
                                tmptype = 2;
                            }
                            // Two-tone addresses must have exactly three comma-separated fields;
                            // any other count skips the address for this pair.
                            string[] twotoneAddr = twotoneUniAddr.Split(',');
                            if (twotoneAddr.Count() == 3)
                            {
                                int tmpIdx = Convert.ToInt32(twotoneAddr[0]);
                                if (tmpIdx == 0)                        // 语音标签音
                                {
                                    // Example: "0,12,34" of the first two-tone type with an offset
                                    // of 2147483748 gives "1_12_34_2147483748".
                                    strSql = string.Format("{3}_{0}_{1}_{2}", twotoneAddr[1], twotoneAddr[2], subGroupId, tmptype);
                                }
                                else if (tmpIdx == 1)                  // 卡号音
                                {
                                    // Only the second field is kept and the third becomes 0:
                                    // "1,12,34" of the second type gives "2_12_0_2147483748".
                                    strSql = string.Format("{3}_{0}_{1}_{2}", twotoneAddr[1], 0, subGroupId, tmptype);
                                }
                                else
                                {
                                    // Any first field other than 0 or 1 skips the address for this
                                    // pair; a first field that is not an integer throws instead.
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else if (SaType == (int)UniSubGroupIDType)
                        {
                            int tmptype = 0;
                            // Unique addresses become "0_address_offset", so "500" with an offset
                            // of 2147483748 gives "0_500_2147483748".
                            strSql = string.Format("{2}_{0}_{1}", twotoneUniAddr, subGroupId, tmptype);
                        }

                        // The composed string replaces Address, while Protocoltype, SaType, Freq,
                        // CodeWord, AlertToneID and AlertFileName are copied from the source row.
                        strSql = string.Format("INSERT INTO tabGroupAddress(GroupID,Protocoltype,Address,SaType,Freq,CodeWord,AlertToneID,AlertFileName) VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}');", newGroupID, arrTwotoneUniaddr[0]["Protocoltype"], escapeSqlText(strSql), arrTwotoneUniaddr[0]["SaType"], arrTwotoneUniaddr[0]["Freq"], arrTwotoneUniaddr[0]["CodeWord"], arrTwotoneUniaddr[0]["AlertToneID"], escapeSqlText(arrTwotoneUniaddr[0]["AlertFileName"]));
                        strSql += System.Environment.NewLine;
                        sql.Append(strSql);
                    }
                }
                #endregion

            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void init()
        {
            // Emptied before the builders run.
            m_chRadioBehaviorMap.Clear();

            // The builders run in this order, and the first one returning false stops init with an
            // exception; entries already added to earlier maps stay.
            if (!makeGroupMap())
            {
                Exception e = new Exception("can not make Group Map");
                throw e;
            }
            if (!makeMemberMap())
            {
                Exception e = new Exception("can not make Member Map");
                throw e;
            }
            if (!makeChannelMap())
            {
                Exception e = new Exception("can not make Channel Map");
                throw e;
            }
            if (!makeZoneMap())
            {
                Exception e = new Exception("can not make Zone Map");
                throw e;
            }
            if (!makeP25TrunkinIDProtcolSettingID_SigID_MapTable())
            {
                Exception e = new Exception("can not make P25TrunkinID ProtcolSettingID SigID Map");
                throw e;
            }
        }

        /// <summary>
        /// Numbers each distinct P25TrunkingID-ProtocolSettingID pair from 1 in row order. A
        /// repeated pair keeps its first number and does not use one up, so rows (A,1),(A,1),(B,2)
        /// give A-1→1 and B-2→2. Returns true even for an empty table, and with no try block a
        /// database error reaches init as an exception.
        /// </summary>
        private bool makeP25TrunkinIDProtcolSettingID_SigID_MapTable()
        {
            SQLiteDataBase ppsDB = new SQLiteDataBase(m_ppsDbFile);
            string sql = "SELECT P25TrunkingID,ProtocolSettingID FROM tabP25TrunkingSystemKnob;";
            DataTable dt = ppsDB.ExcDataTable(sql, "");
            if (dt != null && dt.Rows.Count > 0)
            {
                string P25TrunkingID = null;
                string ProtocolSettingID = null;
                string tmpkey = "";
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    P25TrunkingID = dr["P25TrunkingID"].ToString();
                    ProtocolSettingID = dr["ProtocolSettingID"].ToString();
                    tmpkey = P25TrunkingID + "-" + ProtocolSettingID;
                    if (!m_P25TruIDProtcolID_SigID_MapTable.ContainsKey(tmpkey))
                    {
                        m_P25TruIDProtcolID_SigID_MapTable.Add(tmpkey, i++);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Maps GroupID to its numeric GroupNo, with the first row winning when a GroupID repeats.
        /// Any exception, such as a GroupNo that is not an integer, is caught and reported as
        /// false, leaving earlier entries in place.
        /// </summary>
        private bool makeGroupMap()
        {
            try
            {
                SQLiteDataBase ppsDB = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select GroupID,GroupNo from tabGroup_New;";
                DataTable dt = ppsDB.ExcDataTable(sql, "");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string key = dt.Rows[i]["GroupID"].ToString();
                        if (!m_groupMap.ContainsKey(key))
                        {
                            m_groupMap.Add(key, Convert.ToInt32(dt.Rows[i]["GroupNo"].ToString()));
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
        /// Maps MemberID to RadioNo in the same way, with the first row winning; a RadioNo that
        /// int.Parse rejects makes the method return false.
        /// </summary>
        private bool makeMemberMap()
        {
            try
            {
                SQLiteDataBase ppsDB = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select MemberID,RadioNo from tabMember_New;";
                DataTable dt = ppsDB.ExcDataTable(sql, "");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string key = dt.Rows[i]["MemberID"].ToString();
                        if (!m_memberMap.ContainsKey(key))
                        {
                            m_memberMap.Add(key, int.Parse(dt.Rows[i]["RadioNo"].ToString()));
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
        /// Gives each channel the key ZoneNo * 100 + KnobIndex, so knob 7 in zone number 3 maps to
        /// 307. The tables are read in the order single conventional, advanced conventional, P25
        /// trunking, all-band scan, and the first table listing a ChannelID decides its key.
        /// </summary>
        private bool makeChannelMap()
        {
            try
            {
                // The lambda's first parameter shadows the m_ppsDb field, so each query runs on
                // the database passed in, here ppsDB.
                Action<SQLiteDataBase, DataTable, string> action = (m_ppsDb, dtZone, sql) => {
                    DataTable dt = m_ppsDb.ExcDataTable(sql, "");

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string ChannelID = dt.Rows[i]["ChannelID"].ToString();
                            string ZoneID = dt.Rows[i]["ZoneID"].ToString();
                            string KnobIndex = dt.Rows[i]["KnobIndex"].ToString();
                            if (!m_channelMap.ContainsKey(ChannelID))
                            {
                                // Channels whose ZoneID has no row in tabZone_New, or every
                                // channel when that table is empty, are left unmapped, so a later
                                // knob table may still map them.
                                DataRow[] drArr = (dtZone.Rows.Count > 0) ? dtZone.Select(string.Format("ID='{0}'", ZoneID)) : null;
                                if(drArr!=null && drArr.Length > 0)
                                {
                                    int iKey = Convert.ToInt32(drArr[0]["ZoneNo"]) * 100 + Convert.ToInt32(KnobIndex);
                                    m_channelMap.Add(ChannelID, iKey);
                                }
                            }
                        }
                    }
                };

                SQLiteDataBase ppsDB = new SQLiteDataBase(m_ppsDbFile);
                string sqlZone = "select ID,ZoneNo from tabZone_New;";
                DataTable dtZone = ppsDB.ExcDataTable(sqlZone, "");

                string sqlSingle = "select ZoneID,ChannelID,KnobIndex from tabSingleConvCHKnob;";
                action(ppsDB, dtZone, sqlSingle);
                string sqlAdvanced = "select ZoneID,ChannelID,KnobIndex from tabAdvancedConvCHKnob;";
                action(ppsDB, dtZone, sqlAdvanced);
                string sqlP25trunking = "select ZoneID,ChannelID,KnobIndex from tabP25TrunkingSystemKnob;";
                action(ppsDB, dtZone, sqlP25trunking);
                string sqlAllChScan = "SELECT ZoneID, ChannelID,KnobIndex FROM tabAllBandScanCHKnob;";
                action(ppsDB, dtZone, sqlAllChScan);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps the zone row ID to ZoneNo, with the first row winning on a repeated ID; any
        /// exception yields false.
        /// </summary>
        private bool makeZoneMap()
        {
            try
            {
                SQLiteDataBase ppsDB = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select ID,ZoneNo from tabZone_New;";
                DataTable dt = ppsDB.ExcDataTable(sql, "");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string key = dt.Rows[i]["ID"].ToString();
                        if (!m_ZoneMap.ContainsKey(key))
                        {
                            m_ZoneMap.Add(key, Convert.ToInt32(dt.Rows[i]["ZoneNo"].ToString()));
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
        /// Pairs come from the normal and revert sub-group lists of channels listed in
        /// tabP25TrunkingSystemKnob; a pair found in both lists gets one GUID. GUIDs are generated
        /// per instance, so each converter creates fresh group IDs.
        /// </summary>
        private bool makeP25TGroupSubGroup_ContactID_MapTable()
        {
            SQLiteDataBase ppsDB = new SQLiteDataBase(m_ppsDbFile);
            string sql = "SELECT a.ChannelID,a.GroupID,a.SubGroupID FROM tabP25TChannelSubGroup as a,tabP25TrunkingSystemKnob as b WHERE a.ChannelID = b.ChannelID;";
            DataTable dt = ppsDB.ExcDataTable(sql, "");
            if (dt != null && dt.Rows.Count > 0)
            {
                string GroupID = null;
                string SubGroupID = null;
                string tmpkey = "";
                foreach (DataRow dr in dt.Rows)
                {
                    GroupID = dr["a.GroupID"].ToString();
                    SubGroupID = dr["a.SubGroupID"].ToString();
                    tmpkey = GroupID + "_" + SubGroupID;
                    if (!m_P25TGroupSubGroup_NewGroupID_MapTable.ContainsKey(tmpkey))
                    {
                        m_P25TGroupSubGroup_NewGroupID_MapTable.Add(tmpkey, Guid.NewGuid().ToString());
                    }
                }
            }

            sql = "SELECT a.ChannelID,a.GroupID,a.SubGroupID FROM tabP25TChannelRevertSubGroup as a,tabP25TrunkingSystemKnob as b WHERE a.ChannelID = b.ChannelID;";
            dt = ppsDB.ExcDataTable(sql, "");
            if (dt != null && dt.Rows.Count > 0)
            {
                string GroupID = null;
                string SubGroupID = null;
                string tmpkey = "";
                foreach (DataRow dr in dt.Rows)
                {
                    GroupID = dr["a.GroupID"].ToString();
                    SubGroupID = dr["a.SubGroupID"].ToString();
                    tmpkey = GroupID + "_" + SubGroupID;
                    if (!m_P25TGroupSubGroup_NewGroupID_MapTable.ContainsKey(tmpkey))
                    {
                        m_P25TGroupSubGroup_NewGroupID_MapTable.Add(tmpkey, Guid.NewGuid().ToString());
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Joins tabP25TChannelSubGroup with tabSingleConvCHKnob instead of the trunking knob table
        /// and reads no revert list; it returns true whether or not any rows match.
        /// </summary>
        private bool makeP25CGroupSubGroup_ContactID_MapTable()
        {
            SQLiteDataBase ppsDB = new SQLiteDataBase(m_ppsDbFile);
            string sql = "SELECT a.ChannelID,a.GroupID,a.SubGroupID FROM tabP25TChannelSubGroup as a,tabSingleConvCHKnob as b WHERE a.ChannelID = b.ChannelID;";
            DataTable dt = ppsDB.ExcDataTable(sql, "");
            if (dt != null && dt.Rows.Count > 0)
            {
                string GroupID = null;
                string SubGroupID = null;
                string tmpkey = "";
                foreach (DataRow dr in dt.Rows)
                {
                    GroupID = dr["a.GroupID"].ToString();
                    SubGroupID = dr["a.SubGroupID"].ToString();
                    tmpkey = GroupID + "_" + SubGroupID;
                    if (!m_P25CGroupSubGroup_NewGroupID_MapTable.ContainsKey(tmpkey))
                    {
                        m_P25CGroupSubGroup_NewGroupID_MapTable.Add(tmpkey, Guid.NewGuid().ToString());
                    }
                }
            }
            return true;
        }
    }
}
