/*
 * Rewrites a PPS SQLite database so that each P25 group/sub-group pairing becomes its own contact
 * group, and builds lookup maps from the same database for the rest of the conversion. The
 * constructor pairs each group/sub-group ID found on channels in tabP25TrunkingSystemKnob (P25T)
 * or tabSingleConvCHKnob (P25C) with a fresh GUID. ChangeProfile uses those pairs to delete the
 * old sub-group contacts and insert replacement group, member and address rows, all in one
 * BEGIN/COMMIT script. init separately fills the group, member, channel, zone and trunking-signal
 * maps, and throws if any builder reports failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ValnoLia.U3.SQLite;
using System.Data;
using ValnoLia.Extenstion;
using PelsaVan.Business;
using Raldafen.Common.Util.Log;
using System.Linq;

namespace PelsaVan.Programming.version
{
    /// <summary>
    /// 生产软件数据结构变更，P25通道中使用了RevertSubGroup用来存储信号类型为钥匙串通道的组呼信息。
    /// 考虑到后续组呼/私呼数据结构变更，提升代码执行效率，在导入P25TC组呼数据时，将tabP25TChannelSubGroup/tabP25TChannelRevertSubGroup中的数据进行合并，一次性生成联系人表数据。
    /// 同时只将与P25TC信号相关的SubGroupID全部保存至联系人数据表。
    /// </summary>
    public partial class PPSU4ParamConverter_01P25 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Key is "groupID_subGroupID" for each sub-group pair on a channel listed in
        /// tabP25TrunkingSystemKnob, taken from both tabP25TChannelSubGroup and
        /// tabP25TChannelRevertSubGroup. The value is the GUID that becomes the GroupID of the
        /// generated contact; a duplicate pair keeps its first GUID.
        /// </summary>
        protected Dictionary<string, string> m_P25TGroupSubGroup_NewGroupID_MapTable = new Dictionary<string, string>();
        /// <summary>
        /// Same key and value shape as the P25T map, but filled only from tabP25TChannelSubGroup
        /// rows whose channel appears in tabSingleConvCHKnob.
        /// </summary>
        protected Dictionary<string, string> m_P25CGroupSubGroup_NewGroupID_MapTable = new Dictionary<string, string>();
        /// <summary>
        /// Emptied at the start of init so each initialisation starts without entries left from an
        /// earlier one.
        /// </summary>
        protected Dictionary<int, List<int>> m_chRadioBehaviorMap = new Dictionary<int, List<int>>();
        /// <summary>
        /// Both GUID maps are built here, so the GUIDs stay fixed for the life of this converter
        /// and every ChangeProfile call reuses them. The two builders return true on every path, so
        /// a database failure surfaces as the exception thrown by the database call itself, not as
        /// these messages.
        /// </summary>
        public PPSU4ParamConverter_01P25(string ppsDbFile) : base(ppsDbFile)
        {
            if (!makeP25TGroupSubGroup_ContactID_MapTable())
            {
                Exception ex = new Exception("can not make P25T Group_SubGroup ContactID Map");
                throw ex;
            }

            if (!makeP25CGroupSubGroup_ContactID_MapTable())
            {
                Exception ex = new Exception("can not make P25C Group_SubGroup ContactID Map");
                throw ex;
            }
        }

        /// <summary>
        /// The whole profile change is the single SQL script that addSubGroupIntoProfileDB builds
        /// and runs.
        /// </summary>
        public override void ChangeProfile()
        {
            addSubGroupIntoProfileDB();
        }

        /// <summary>
        /// No validation is done: every profile is accepted and errorMsg is left unchanged.
        /// </summary>
        public override bool CheckProfile(ref string errorMsg)
        {
            return true;
        }

        /// <summary>
        /// Reads tabGroup_New, tabGroupAddress and tabGroupMembers_New into memory first, then
        /// appends deletes and inserts to one script and runs it only at the end. Every decision
        /// below is made against these snapshots, so queued deletes do not change later lookups,
        /// and nothing is written if an exception is thrown while the script is built. GroupNo
        /// values for the new contacts come from one counter starting at 100001, shared by the P25T
        /// pass and then the P25C pass.
        /// </summary>
        void addSubGroupIntoProfileDB()
        {
            string sql = string.Format("select * from tabGroup_New;");
            DataTable dataTableOfGroup_New = m_ppsDb.ExcDataTable(sql, "");

            sql = string.Format("select * from tabGroupAddress;");
            DataTable dataTableOfGroupAddress = m_ppsDb.ExcDataTable(sql, "");

            sql = string.Format("select * from tabGroupMembers_New;");
            DataTable dataTableOfGroupMembers = m_ppsDb.ExcDataTable(sql, "");

            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append("BEGIN;");
            sqlBuilder.Append(Environment.NewLine);

            //删除TwoToneType1，TwoToneType2，UniaddrType信号类型的旧联系人组数据
            sqlBuilder.Append(string.Format("DELETE FROM tabGroupAddress WHERE Protocoltype=901 OR Protocoltype=902 OR Protocoltype=903;"));
            sqlBuilder.Append(Environment.NewLine);
            // Together with the statement above, removes address rows with any of the six
            // sub-group protocol-type codes for all groups, before any replacement rows are added.
            sqlBuilder.Append(string.Format("DELETE FROM tabGroupAddress WHERE Protocoltype=801 OR Protocoltype=802 OR Protocoltype=803;"));
            sqlBuilder.Append(Environment.NewLine);

            //删除tabGroup_New中组地址对应的子组全都是TwoToneType1，TwoToneType2，UniaddrType信号类型的数据
            foreach (DataRow dataRow in dataTableOfGroup_New.Rows)
            {
                // A group is removed only when it has at least one address row and all of its
                // address rows use those six codes. A group with mixed address types keeps its
                // group and member rows and loses only the matching addresses. With an empty
                // address table, no group is removed.
                if (dataTableOfGroupAddress != null && dataTableOfGroupAddress.Rows.Count > 0)
                {
                    var findDataRow1 = dataTableOfGroupAddress.Select(string.Format("GroupID='{0}'", dataRow["GroupID"]));
                    var findDataRow2 = dataTableOfGroupAddress.Select(string.Format("GroupID='{0}' AND (Protocoltype=901 OR Protocoltype=902 OR Protocoltype=903 OR Protocoltype=801 OR Protocoltype=802 OR Protocoltype=803)", dataRow["GroupID"]));

                    if (findDataRow2.Count() > 0 && findDataRow1.Count() == findDataRow2.Count())
                    {
                        // The members are deleted along with the group so that no membership row
                        // is left pointing at a removed GroupID.
                        sqlBuilder.Append(string.Format("DELETE FROM tabGroup_New WHERE GroupID='{0}';", dataRow["GroupID"]));
                        sqlBuilder.Append(Environment.NewLine);
                        sqlBuilder.Append(string.Format("DELETE FROM tabGroupMembers_New WHERE GroupID='{0}';", dataRow["GroupID"]));
                        sqlBuilder.Append(Environment.NewLine);
                    }
                }
            }

            //重新建立tabGroup_New/tabGroupMembers_New/tabGroupAddress,根据tabP25TChannelSubGroup/tabP25TChannelRevertSubGroup生成TwoToneType1，TwoToneType2，UniaddrType信号类型的联系人数据
            int contactId = 100001;

            //P25T
            Loop_GroupSubGroup_NewGroupID_MapTable(m_P25TGroupSubGroup_NewGroupID_MapTable, ProtocolType.P25T,
            ProtocolType.P25TSubGroup_TwoToneType1, ProtocolType.P25TSubGroup_TwoToneType2, ProtocolType.P25TSubGroup_UniAddr,
            dataTableOfGroup_New, dataTableOfGroupAddress, dataTableOfGroupMembers, ref sqlBuilder, ref contactId);

            //P25C
            Loop_GroupSubGroup_NewGroupID_MapTable(m_P25CGroupSubGroup_NewGroupID_MapTable, ProtocolType.P25C,
            ProtocolType.P25CSubGroup_TwoToneType1, ProtocolType.P25CSubGroup_TwoToneType2, ProtocolType.P25CSubGroup_UniAddr,
            dataTableOfGroup_New, dataTableOfGroupAddress, dataTableOfGroupMembers, ref sqlBuilder, ref contactId);


            // Counter example: if the P25T pass inserts three group rows, they get GroupNo 100001
            // to 100003, and the first P25C group row gets 100004. The counter advances only when
            // a tabGroup_New row is found for the sub-group.
            sqlBuilder.Append("COMMIT;");
            if (!string.IsNullOrEmpty(sqlBuilder.ToString()))
            {
                // The script always holds at least BEGIN and COMMIT, so it is executed on every
                // call, even when no group is deleted or added.
                m_ppsDb.ExeNonQuery(sqlBuilder.ToString());
            }
        }

        /// <summary>
        /// Builds one replacement contact per map entry, copying the sub-group's tabGroup_New row,
        /// its members and one address row under the entry's GUID. SigType selects the parent
        /// group's own address, and the three sub-group types choose which sub-group address row
        /// gets rewritten. contactId is passed by ref so numbering continues across calls, and sql
        /// is only appended to.
        /// </summary>
        void Loop_GroupSubGroup_NewGroupID_MapTable(Dictionary<string, string> GroupSubGroup_NewGroupID_MapTable, ProtocolType SigType,
        ProtocolType TwoToneSubGroupIDType1, ProtocolType TwoToneSubGroupIDType2, ProtocolType UniSubGroupIDType,
        DataTable tabGroup_New, DataTable tabGroupAddress, DataTable tabGroupMembers,
        ref StringBuilder sql, ref int contactId)
        {
            foreach (var item in GroupSubGroup_NewGroupID_MapTable)
            {
                string keyStr = item.Key;
                // The key must split so that index 0 is the parent group ID and index 1 is the
                // sub-group ID, matching the single-underscore form written by the map builders.
                string[] strArr = keyStr.Split('_');
                string groupID = strArr[0];
                string subGroupID = strArr[1];
                string newGroupID = item.Value;

                if (tabGroup_New != null && tabGroup_New.Rows.Count > 0)
                {
                    // If the sub-group has no tabGroup_New row, no group row is inserted and the
                    // counter does not advance. Member and address rows may still be queued for
                    // the GUID below.
                    var findDataRowArrTabGroup_New = tabGroup_New.Select(string.Format("GroupID='{0}'", subGroupID));
                    if (findDataRowArrTabGroup_New != null && findDataRowArrTabGroup_New.Count() > 0)
                    {
                        // Only the first matching row is copied. GroupName and Note have single
                        // quotes doubled so they stay valid inside the SQL string literals; the
                        // other fields are inserted as they are. GroupNo takes the current counter
                        // value, then the counter increments.
                        string str = "INSERT INTO tabGroup_New(GroupID,GroupName,GroupNo,Note,RecordFlag,Type,Relay,Priority,DutyStatus,AlertMode,BackgroundColor) VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}');";
                        object[] objArr = new object[]{
                            newGroupID,
                            findDataRowArrTabGroup_New[0]["GroupName"].ToString().Replace("'", "''"),
                            contactId++,
                            findDataRowArrTabGroup_New[0]["Note"].ToString().Replace("'", "''"),
                            findDataRowArrTabGroup_New[0]["RecordFlag"],
                            findDataRowArrTabGroup_New[0]["Type"],
                            findDataRowArrTabGroup_New[0]["Relay"],
                            findDataRowArrTabGroup_New[0]["Priority"],
                            findDataRowArrTabGroup_New[0]["DutyStatus"],
                            findDataRowArrTabGroup_New[0]["AlertMode"],
                            findDataRowArrTabGroup_New[0]["BackgroundColor"],
                        };
                        string sr = string.Format(str, objArr);
                        sr = sr + Environment.NewLine;
                        sql.Append(sr);
                    }
                }

                if (tabGroupMembers != null && tabGroupMembers.Rows.Count > 0)
                {
                    // Every member of the sub-group is copied, so the new contact keeps the
                    // sub-group's membership under its new GUID.
                    var findGroupMemberArr = tabGroupMembers.Select(string.Format("GroupID='{0}'", subGroupID));
                    if (findGroupMemberArr != null && findGroupMemberArr.Count() > 0)
                    {
                        foreach (DataRow dataRow in findGroupMemberArr)
                        {
                            string sr = string.Format("INSERT INTO tabGroupMembers_New(GroupID,MemberID) VALUES('{0}','{1}');", newGroupID, dataRow["MemberID"]);
                            sr = sr + Environment.NewLine;
                            sql.Append(sr);
                        }
                    }
                }

                if (tabGroupAddress != null && tabGroupAddress.Rows.Count > 0)
                {
                    // Looks for the sub-group's address rows of the three sub-group types. Only
                    // the first one found is converted; if none is found, the entry gets no
                    // address row.
                    var findSubGroupIDRow = tabGroupAddress.Select(string.Format("GroupID='{0}' AND (Protocoltype='{1}' OR Protocoltype='{2}' OR Protocoltype='{3}')", subGroupID,
                    (int)TwoToneSubGroupIDType1, (int)UniSubGroupIDType, (int)TwoToneSubGroupIDType2));

                    if (findSubGroupIDRow != null && findSubGroupIDRow.Count() > 0)
                    {
                        //组地址
                        string groupAddressStr = null;
                        //子组地址
                        string subGroupAddressStr = null;

                        //查找SigType类型的组地址，然后组装生成新的TwoToneType1，TwoToneType2，UniAddrType信号类型的子组地址
                        var findGroupAddressRow = tabGroupAddress.Select(string.Format("GroupID='{0}' AND Protocoltype='{1}'", groupID, (int)SigType));
                        // The parent group's address of type SigType is required. Without it,
                        // continue skips this entry's address row, while the group and member
                        // inserts already appended stay in the script.
                        if (findGroupAddressRow != null && findGroupAddressRow.Count() > 0)
                        {
                            // The parent address must parse as a 64-bit integer, or this throws
                            // and aborts the whole script. It is offset by 2147483648 (2^31), so a
                            // parent address of 100 becomes 2147483748; that value ends the
                            // generated address string.
                            Int64 tempTotalSecs = Int64.Parse(findGroupAddressRow[0]["Address"].ToString()) + 2147483648;
                            subGroupAddressStr = tempTotalSecs.ToString();
                        }
                        else
                        {
                            continue;
                        }

                        // The protocol type and raw Address come from the same first matching row,
                        // and the inserted row keeps that row's protocol type.
                        int protocolType = Convert.ToInt32(findSubGroupIDRow[0]["Protocoltype"].ToString());
                        string groupAddress_SubGroupAddress = findSubGroupIDRow[0]["Address"].ToString();
                        // Two-tone rows get detection flag 1 for the first type and 2 for the
                        // second, and that flag leads the generated address string.
                        if (protocolType == (int)TwoToneSubGroupIDType1 || protocolType == (int)TwoToneSubGroupIDType2)
                        {
                            int isSingletoneDetection = 1;
                            if (protocolType == (int)TwoToneSubGroupIDType1) //双音
                            {
                                isSingletoneDetection = 1;
                            }
                            else if (protocolType == (int)TwoToneSubGroupIDType2)
                            {
                                isSingletoneDetection = 2;
                            }

                            //将组地址和子组地址拆分到每个属性中一起下发，需要识别是否为P25就需要拆分
                            string[] strArr2 = groupAddress_SubGroupAddress.Split(',');
                            // The raw two-tone address must have exactly three comma-separated
                            // parts; any other count skips the address row for this entry.
                            if (strArr2.Count() == 3) //目前底层约定的应该为3个地址
                            {
                                // A first part that is not an integer makes Convert.ToInt32 throw
                                // here instead of skipping, which aborts the whole script.
                                int addrType = Convert.ToInt32(strArr2[0]);
                                if (addrType == 0) //P25
                                {
                                    // With a leading 0, both remaining parts are kept: raw
                                    // "0,12,34" with flag 1 and parent address 100 gives
                                    // "1_12_34_2147483748".
                                    groupAddressStr = string.Format("{3}_{0}_{1}_{2}", strArr2[1], strArr2[2], subGroupAddressStr, isSingletoneDetection);
                                }
                                else if (addrType == 1)
                                {
                                    // With a leading 1, the third part is replaced by 0: raw
                                    // "1,12,34" with flag 1 and parent address 100 gives
                                    // "1_12_0_2147483748".
                                    groupAddressStr = string.Format("{3}_{0}_{1}_{2}", strArr2[1], 0, subGroupAddressStr, isSingletoneDetection);
                                }
                                else
                                {
                                    // Any other leading value leaves this entry without an address
                                    // row.
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else if (protocolType == (int)UniSubGroupIDType)
                        {
                            int isSingletoneDetection = 0;
                            // Uni-address rows use flag 0 and keep the whole raw address,
                            // including any commas: raw "555" with parent address 100 gives
                            // "0_555_2147483748".
                            groupAddressStr = string.Format("{2}_{0}_{1}", groupAddress_SubGroupAddress, subGroupAddressStr, isSingletoneDetection);
                        }

                        // SaType, Freq, CodeWord and AlertToneID are copied unchanged from the
                        // sub-group address row. Only AlertFileName, a free-text column, has its
                        // quotes doubled.
                        string str = "INSERT INTO tabGroupAddress(GroupID,Protocoltype,Address,SaType,Freq,CodeWord,AlertToneID,AlertFileName) VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}');";
                        object[] objArr = new object[]{
                            newGroupID, findSubGroupIDRow[0]["Protocoltype"], groupAddressStr,
                            findSubGroupIDRow[0]["SaType"], findSubGroupIDRow[0]["Freq"], findSubGroupIDRow[0]["CodeWord"],
                            findSubGroupIDRow[0]["AlertToneID"], findSubGroupIDRow[0]["AlertFileName"].ToString().Replace("'", "''")
                        };
                        string sr = string.Format(str, objArr);
                        sr = sr + Environment.NewLine;
                        sql.Append(sr);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the lookup maps in a fixed order and turns any builder's false result into an
        /// exception naming that map. This means init does not return normally after a builder has
        /// reported failure, though maps filled before the failure keep their entries.
        /// </summary>
        public override void init()
        {
            m_chRadioBehaviorMap.Clear();

            if (!makeGroupMap())
            {
                Exception ex = new Exception("can not make Group Map");
                throw ex;
            }

            if (!makeMemberMap())
            {
                Exception ex = new Exception("can not make Member Map");
                throw ex;
            }

            if (!makeChannelMap())
            {
                Exception ex = new Exception("can not make Channel Map");
                throw ex;
            }

            if (!makeZoneMap())
            {
                Exception ex = new Exception("can not make Zone Map");
                throw ex;
            }

            if (!makeP25TrunkinIDProtcolSettingID_SigID_MapTable())
            {
                Exception ex = new Exception("can not make P25TrunkinID ProtcolSettingID SigID Map");
                throw ex;
            }
        }

        /// <summary>
        /// Gives each distinct "P25TrunkingID-ProtocolSettingID" pair a number in query row order,
        /// starting at 1: rows (A,1), (A,1), (B,2) give A-1 → 1 and B-2 → 2. The number advances
        /// only for new keys, so numbers are consecutive within one call. There is no try/catch, so
        /// a database error propagates from here rather than becoming init's message.
        /// </summary>
        bool makeP25TrunkinIDProtcolSettingID_SigID_MapTable()
        {
            SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);

            string sql = "SELECT P25TrunkingID,ProtocolSettingID FROM tabP25TrunkingSystemKnob;";

            DataTable dataTable = ppsDb.ExcDataTable(sql, "");
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                string P25TrunkingID = null, ProtocolSettingID = null;
                string keyStr = "";
                int sigID = 1;
                foreach (DataRow dataRow1 in dataTable.Rows)
                {
                    P25TrunkingID = dataRow1["P25TrunkingID"].ToString();
                    ProtocolSettingID = dataRow1["ProtocolSettingID"].ToString();
                    keyStr = P25TrunkingID + "-" + ProtocolSettingID;
                    if (!m_P25TruIDProtcolID_SigID_MapTable.ContainsKey(keyStr))
                    {
                        m_P25TruIDProtcolID_SigID_MapTable.Add(keyStr, sigID++);
                    }
                }
            }
            return true;
        }
        
        #region  makeGroupMap
        /// <summary>
        /// Maps GroupID to GroupNo. If a key is already present, the row is skipped, so the first
        /// row wins and entries from an earlier call are not overwritten. Any exception, such as an
        /// empty or non-integer GroupNo, makes the method return false.
        /// </summary>
        bool makeGroupMap()
        {
            try
            {
                SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select GroupID,GroupNo from tabGroup_New;";

                DataTable dataTable = ppsDb.ExcDataTable(sql, "");
                if (null != dataTable && dataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        string key = dataTable.Rows[i]["GroupID"].ToString();
                        if (!m_groupMap.ContainsKey(key))
                        {
                            m_groupMap.Add(key, Convert.ToInt32(dataTable.Rows[i]["GroupNo"].ToString()));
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
        #endregion makeGroupMap

        #region makeMemberMap
        /// <summary>
        /// Follows the same pattern for MemberID to RadioNo. int.Parse rejects empty or non-numeric
        /// RadioNo values, and that becomes a false result.
        /// </summary>
        bool makeMemberMap()
        {
            try
            {
                SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select MemberID,RadioNo from tabMember_New;";

                DataTable dataTable = ppsDb.ExcDataTable(sql, "");
                if (null != dataTable && dataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        string key = dataTable.Rows[i]["MemberID"].ToString();
                        if (!m_memberMap.ContainsKey(key))
                        {
                            m_memberMap.Add(key, int.Parse(dataTable.Rows[i]["RadioNo"].ToString()));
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
        #endregion makeMemberMap

        #region makeChannelMap
        /// <summary>
        /// Maps each ChannelID to ZoneNo × 100 + KnobIndex, with ZoneNo looked up through the
        /// channel's ZoneID; for example, ZoneNo 3 and KnobIndex 7 give 307. The four knob tables
        /// are read in order, and the first table to list a ChannelID wins. A channel whose zone is
        /// not in tabZone_New is left out rather than failing the method.
        /// </summary>
        bool makeChannelMap()
        {
            try
            {
                // The lambda parameter named m_ppsDb is the local database passed at each call
                // below, not the field of the same name.
                Action<SQLiteDataBase, DataTable, string> act = (m_ppsDb, dtZone, sql) =>
                {
                    DataTable dataTable = m_ppsDb.ExcDataTable(sql, "");

                    if (null != dataTable && dataTable.Rows.Count > 0)
                    {
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            string channelId = dataTable.Rows[i]["ChannelID"].ToString();
                            string zoneID = dataTable.Rows[i]["ZoneID"].ToString();
                            string knobIndex = dataTable.Rows[i]["KnobIndex"].ToString();
                            if (!m_channelMap.ContainsKey(channelId))
                            {
                                // An empty zone table gives null here, so no channel is mapped. A
                                // null zone table throws, and the method returns false.
                                DataRow[] dataRows = dtZone.Rows.Count > 0 ? dtZone.Select(string.Format("ID='{0}'", zoneID)) : null;
                                if (dataRows != null && dataRows.Length > 0)
                                {
                                    int knobIndexNumber = Convert.ToInt32(dataRows[0]["ZoneNo"]) * 100 + Convert.ToInt32(knobIndex);
                                    m_channelMap.Add(channelId, knobIndexNumber);
                                }
                            }
                        }
                    }
                };

                // The zone table is read once and reused for all four knob tables.
                SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select ID,ZoneNo from tabZone_New;";
                DataTable dataTableZone = ppsDb.ExcDataTable(sql, "");

                //普通通道
                sql = "select ZoneID,ChannelID,KnobIndex from tabSingleConvCHKnob;";
                act(ppsDb, dataTableZone, sql);

                //增强通道
                sql = "select ZoneID,ChannelID,KnobIndex from tabAdvancedConvCHKnob;";
                act(ppsDb, dataTableZone, sql);

                //P25T专用
                sql = "select ZoneID,ChannelID,KnobIndex from tabP25TrunkingSystemKnob;";
                act(ppsDb, dataTableZone, sql);

                //全波段
                sql = "SELECT ZoneID, ChannelID,KnobIndex FROM tabAllBandScanCHKnob;";
                act(ppsDb, dataTableZone, sql);
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion makeChannelMap

        #region makeZoneMap
        /// <summary>
        /// Maps zone ID to ZoneNo with the same first-row-wins and exception-to-false rules as the
        /// group map.
        /// </summary>
        bool makeZoneMap()
        {
            try
            {
                SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);
                string sql = "select ID,ZoneNo from tabZone_New;";

                DataTable dataTable = ppsDb.ExcDataTable(sql, "");
                if (null != dataTable && dataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        string key = dataTable.Rows[i]["ID"].ToString();
                        if (!m_ZoneMap.ContainsKey(key))
                        {
                            m_ZoneMap.Add(key, Convert.ToInt32(dataTable.Rows[i]["ZoneNo"].ToString()));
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
        #endregion makeZoneMap

        /// <summary>
        /// Collects pairs from both the sub-group and revert sub-group tables into one map, so a
        /// pair present in both gets a single GUID and therefore one contact. The join keeps only
        /// channels present in tabP25TrunkingSystemKnob.
        /// </summary>
        bool makeP25TGroupSubGroup_ContactID_MapTable()
        {
            SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);

            string sql = "SELECT a.ChannelID,a.GroupID,a.SubGroupID FROM tabP25TChannelSubGroup as a,tabP25TrunkingSystemKnob as b WHERE a.ChannelID = b.ChannelID;";

            DataTable dataTable = ppsDb.ExcDataTable(sql, "");
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                string groupID = null, subGroupID = null;
                string keyStr = "";
                foreach (DataRow dataRow1 in dataTable.Rows)
                {
                    groupID = dataRow1["a.GroupID"].ToString();
                    subGroupID = dataRow1["a.SubGroupID"].ToString();
                    // The two IDs are joined with one underscore, the form that
                    // Loop_GroupSubGroup_NewGroupID_MapTable later splits.
                    keyStr = groupID + "_" + subGroupID;
                    if (!m_P25TGroupSubGroup_NewGroupID_MapTable.ContainsKey(keyStr))
                    {
                        m_P25TGroupSubGroup_NewGroupID_MapTable.Add(keyStr, Guid.NewGuid().ToString());
                    }
                }
            }

            // Revert sub-group pairs add a GUID only when the pair was not already taken from the
            // sub-group table.
            sql = "SELECT a.ChannelID,a.GroupID,a.SubGroupID FROM tabP25TChannelRevertSubGroup as a,tabP25TrunkingSystemKnob as b WHERE a.ChannelID = b.ChannelID;";

            dataTable = ppsDb.ExcDataTable(sql, "");
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                string groupID = null, subGroupID = null;
                string keyStr = "";
                foreach (DataRow dataRow1 in dataTable.Rows)
                {
                    groupID = dataRow1["a.GroupID"].ToString();
                    subGroupID = dataRow1["a.SubGroupID"].ToString();
                    keyStr = groupID + "_" + subGroupID;
                    if (!m_P25TGroupSubGroup_NewGroupID_MapTable.ContainsKey(keyStr))
                    {
                        m_P25TGroupSubGroup_NewGroupID_MapTable.Add(keyStr, Guid.NewGuid().ToString());
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works like the P25T builder, but reads only tabP25TChannelSubGroup and keeps pairs whose
        /// channel is in tabSingleConvCHKnob; the revert table is not read for P25C.
        /// </summary>
        bool makeP25CGroupSubGroup_ContactID_MapTable()
        {
            SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);

            string sql = "SELECT a.ChannelID,a.GroupID,a.SubGroupID FROM tabP25TChannelSubGroup as a,tabSingleConvCHKnob as b WHERE a.ChannelID = b.ChannelID;";

            DataTable dataTable = ppsDb.ExcDataTable(sql, "");
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                string groupID = null, subGroupID = null;
                string keyStr = "";
                foreach (DataRow dataRow1 in dataTable.Rows)
                {
                    groupID = dataRow1["a.GroupID"].ToString();
                    subGroupID = dataRow1["a.SubGroupID"].ToString();
                    keyStr = groupID + "_" + subGroupID;
                    if (!m_P25CGroupSubGroup_NewGroupID_MapTable.ContainsKey(keyStr))
                    {
                        m_P25CGroupSubGroup_NewGroupID_MapTable.Add(keyStr, Guid.NewGuid().ToString());
                    }
                }
            }
            // Returns true on every path. An empty result leaves the map empty, and ChangeProfile
            // then generates no P25C contacts.
            return true;
        }
    }
}
