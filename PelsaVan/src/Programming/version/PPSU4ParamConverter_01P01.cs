/*
 * Builds a text script of SQL insert statements that carries group, member, address, alert-tone
 * and zone-channel settings from a PPS SQLite database into U4 tables. Each public method opens
 * the database at the given path (or takes a ready row), reads its source table, and appends
 * statements to the caller's u4sql string passed by ref; the SELECT queries are the only
 * statements run here. The membership, address and zone methods turn source IDs into numbers
 * through m_groupMap, m_memberMap, m_ZoneMap and m_channelMap, so those maps must hold every
 * referenced ID before these methods are called. A missing key or a caught exception makes a
 * method return false, and any statements appended before that point stay in u4sql.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using ValnoLia.U3.SQLite;
 

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P01 : PPSU4ParamConverterBase
    {      
        /// <summary>
        /// Appends one tabContacts row for every row of tabGroup_New. When the current radio type
        /// is G4, groups whose GroupID is not the all-zero string also get a recording row and a
        /// relay row. It returns false only when an exception is caught, such as a NULL GroupNo,
        /// RecordFlag or Relay that Convert.ToInt32 cannot cast.
        /// </summary>
        public  bool convertGroupContacts(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                //group
                SQLiteDataBase m_PPSDB = new SQLiteDataBase(ppsDB);

                String sql = string.Format("select * from tabGroup_New;");
                DataTable tableContacts = m_PPSDB.ExcDataTable(sql, "");
                // A single SContact is reused for every row; each of its six fields is reassigned
                // per row, so no value carries over from the previous group.
                SContact contact = new SContact();
                // A null or empty result appends nothing and still returns true.
                if (tableContacts != null && tableContacts.Rows.Count > 0)
                {

                   

                    for (int i = 0; i < tableContacts.Rows.Count; i++)
                    {
                        String groupID = tableContacts.Rows[i]["GroupID"].ToString();

                        contact.id = Convert.ToInt32(tableContacts.Rows[i]["GroupNo"]);
                        // Doubling each single quote lets the name sit inside the quoted SQL
                        // literal, so O'Neil is written as O''Neil.
                        contact.name = string.IsNullOrEmpty(tableContacts.Rows[i]["GroupName"].ToString()) ? "" : tableContacts.Rows[i]["GroupName"].ToString().Replace("'", "''");
                        // The all-zero GroupID gets idType 0 and every other group gets 2; the G4
                        // blocks below branch on the same comparison.
                        contact.idType = (groupID == "0000000000000000") ? 0 : 2;
                        contact.role = 2;
                        contact.isRaldafen = 0;
                        contact.note = string.IsNullOrEmpty(tableContacts.Rows[i]["Note"].ToString()) ? "" : tableContacts.Rows[i]["Note"].ToString().Replace("'", "''");

                        // Every value, numbers included, is written inside single quotes, and a
                        // newline follows each tabContacts statement.
                        u4sql = u4sql + string.Format("insert into tabContacts(id, name, idType, role, isRaldafen, note) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                            contact.id, contact.name, contact.idType, contact.role, contact.isRaldafen, contact.note) + Environment.NewLine;

                        int recordFlag = 0;
                        // RecordFlag is read only for non-zero groups on G4, so a NULL RecordFlag
                        // on the all-zero row or on other radio types causes no error.
                        if (InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.G4)
                        {
                            if (groupID != "0000000000000000")
                            {
                                recordFlag = Convert.ToInt32(tableContacts.Rows[i]["RecordFlag"]);
                                u4sql = u4sql + string.Format("insert into tabRecvVoiceCallRecordByContactID(DestContactID,AllowRecord) values('{0}','{1}');",
                                    contact.id, recordFlag);
                            }
                        }

                        if (InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.G4)
                        {
                            if (groupID == "0000000000000000")
                            {
                                string behaviorSql = string.Format("insert into tabRecvBehaviorByContactID(ChId,RadioID,Priority,Duty,AlertMode,VoiceStorage) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                                       0, 65535, 0, 0, 0, 0);

                            }
                        }

                        // Defaults used when no branch below matches: relay 1, control off,
                        // on-time 0.
                        int relayID = 1;
                        int relayCtl = 0;
                        int relayTime = 0;
                        if (InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.G4)
                        {
                            if (groupID != "0000000000000000")
                            {
                                object tmp = tableContacts.Rows[i]["Relay"];
                                int onTime = Convert.ToInt32(tmp);
                                // Traced mapping: Relay 0 gives control 0 and time 0; 65535 gives
                                // control 1 and time 0; 300 gives control 1 and time 300; a
                                // negative value or one above 65535 keeps the 0/0 defaults.
                                if (onTime == 0)
                                {
                                    relayCtl = 0;
                                    relayTime = 0;
                                }
                                else if (onTime == 65535)
                                {
                                    relayCtl = 1;
                                    relayTime = 0;
                                }
                                else if (onTime > 0 && onTime < 65535)
                                {
                                    relayCtl = 1;
                                    relayTime = onTime;
                                }
                                // Each non-zero G4 group gets exactly one relay row, always for
                                // relay ID 1.
                                u4sql = u4sql + string.Format("insert into tabContactOfRelayCtl(ContactID,RelayID,RelayCtrl,RelayOnTime) values('{0}','{1}','{2}','{3}');",
                                        contact.id, relayID, relayCtl, relayTime);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is prefixed with the method name so the caller can tell which
                // conversion step failed.
                errorMsg = "convertGroupContacts Error:" + ex.Message;
                return false;
            }


            return true;
        }

        /// <summary>
        /// Appends one tabContacts row per row of tabMember_New, using RadioNo as the contact id
        /// and idType 1 for every member, plus a tabDispatcherCenter row for members flagged as
        /// dispatchers.
        /// </summary>
        public bool convertMemberContacts(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                SQLiteDataBase m_PPSDB = new SQLiteDataBase(ppsDB);

                String sql = string.Format("select MemberID, MemberName, MemberType, RadioNo,RadioType,Dispatcher from tabMember_New;");
                DataTable tableContacts = m_PPSDB.ExcDataTable(sql, "");
                SContact contact = new SContact();
                if (tableContacts != null && tableContacts.Rows.Count > 0)
                {

                    for (int i = 0; i < tableContacts.Rows.Count; i++)
                    {
                        // The contact id is the numeric RadioNo; a NULL RadioNo makes
                        // Convert.ToInt32 throw, and the catch below returns false.
                        contact.id = Convert.ToInt32(tableContacts.Rows[i]["RadioNo"]);
                        contact.name = string.IsNullOrEmpty(tableContacts.Rows[i]["MemberName"].ToString()) ? "" : tableContacts.Rows[i]["MemberName"].ToString().Replace("'", "''");
                        contact.idType = 1;
                        // MemberType is copied into role unchanged, unlike groups, which always
                        // get role 2.
                        contact.role = Convert.ToInt32(tableContacts.Rows[i]["MemberType"]);
                        // The flag is inverted: RadioType 0 gives isRaldafen 1, and any other
                        // value gives 0.
                        contact.isRaldafen = (Convert.ToInt32(tableContacts.Rows[i]["RadioType"]) != 0) ? 0 : 1;
                        // Members never carry a note, so the note column is always written as an
                        // empty string.
                        contact.note = "";

                        u4sql = u4sql + string.Format("insert into tabContacts(id, name, idType, role, isRaldafen, note) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                            contact.id, contact.name, contact.idType, contact.role, contact.isRaldafen, contact.note) + Environment.NewLine;

                        // The IsNull test runs first because Convert.ToInt32 on a DBNull value
                        // throws; a NULL Dispatcher is treated like any value other than 1.
                        if (!tableContacts.Rows[i].IsNull("Dispatcher") && Convert.ToInt32(tableContacts.Rows[i]["Dispatcher"]) == 1)
                        {
                            // The dispatcher row uses the RadioNo text, which matches the contact
                            // id written above.
                            u4sql = u4sql + string.Format("INSERT INTO tabDispatcherCenter(ContractID)values('{0}');", tableContacts.Rows[i]["RadioNo"].ToString());
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                errorMsg = "convertMemberContacts Error:" + ex.Message;
                return false;
            }


            return true;
        }

        /// <summary>
        /// Writes one tabRadioGroup row per row of tabGroupMembers_New, pairing the numeric group
        /// and member IDs looked up in m_groupMap and m_memberMap.
        /// </summary>
        public bool convertGroupMembers(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                SQLiteDataBase m_PPSDB = new SQLiteDataBase(ppsDB);

                String sql = string.Format("select GroupID, MemberID from tabGroupMembers_New;");
                DataTable tableContacts = m_PPSDB.ExcDataTable(sql, "");

                if (tableContacts != null && tableContacts.Rows.Count > 0)
                {

                    for (int i = 0; i < tableContacts.Rows.Count; i++)
                    {
                        String groupID = tableContacts.Rows[i]["GroupID"].ToString();
                        String memberID = tableContacts.Rows[i]["MemberID"].ToString();

                        int groupNo = 0;
                        int memberNo = 0;

                        // Both maps are keyed by the source ID strings, so they must be filled
                        // before this runs; an unmatched ID stops the whole conversion at that
                        // row.
                        if (m_groupMap.ContainsKey(groupID))
                        {
                            groupNo = m_groupMap[groupID];
                        }
                        else
                        {
                            // This early return leaves errorMsg unchanged and keeps the statements
                            // already appended for earlier rows.
                            return false;
                        }
                        if (m_memberMap.ContainsKey(memberID))
                        {
                            memberNo = m_memberMap[memberID];
                        }
                        else
                        {
                            return false;
                        }

                        // Each pair gets its own row, so a member in three groups produces three
                        // rows.
                        u4sql = u4sql + string.Format("insert into tabRadioGroup(GroupId, PrivateId) values('{0}','{1}');",
                           groupNo, memberNo) + Environment.NewLine;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = "convertGroupMembers Error:" + ex.Message;
                return false;
            }


            return true;
        }
        
        /// <summary>
        /// Runs three passes over the source database. The first copies custom alert tones into
        /// tabTone and tabToneFileDetail. The second writes one address row per group address and,
        /// when a tone is set, a matching address-tone row. The third writes one receive-tone row
        /// per group.
        /// </summary>
        public bool convertGroupAddress(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                SQLiteDataBase m_PPSDB = new SQLiteDataBase(ppsDB);

                String sql = string.Format("select ID,ToneAlias,SourceFileName,ToneFileName from tabCustomAlertTone;");
                DataTable tableAlertTone = m_PPSDB.ExcDataTable(sql, "dtCustomAlertTone");
                if (tableAlertTone != null && tableAlertTone.Rows.Count > 0)
                {
                    for (int i = 0; i < tableAlertTone.Rows.Count; i++)
                    {
                        // A row with an empty ID, alias, source file name or tone file name is
                        // skipped entirely, so neither of its two tone rows is written.
                        string idStr = tableAlertTone.Rows[i]["ID"].ToString();
                        if (string.IsNullOrEmpty(idStr))
                        {
                            continue;
                        }
                        int id = int.Parse(idStr);
                        // Custom tone IDs are shifted by 100, so tone ID 5 becomes sourceID 105;
                        // the same value fills both the id and sourceID columns.
                        int sourceID = id + 100;

                        string alias = tableAlertTone.Rows[i]["ToneAlias"].ToString();
                        if (string.IsNullOrEmpty(alias))
                        {
                            continue;
                        }
                        alias = alias.Replace("'", "''");

                        string toneFilename = tableAlertTone.Rows[i]["SourceFileName"].ToString();
                        if (string.IsNullOrEmpty(toneFilename))
                        {
                            continue;
                        }
                        toneFilename = toneFilename.Replace("'", "''");

                        string file = tableAlertTone.Rows[i]["ToneFileName"].ToString();
                        if (string.IsNullOrEmpty(file))
                        {
                            continue;
                        }
                        file = file.Replace("'", "''");
                        // Only the bare file name is stored in the source table; a fixed directory
                        // prefix is placed in front of it here.
                        file = string.Format("{1}{0}", file, "/root/Applications/chvoicerecord/");

                        u4sql = u4sql + string.Format("insert into tabTone(id, alias, type, sourceID) values('{0}','{1}','{2}','{3}');",
                           sourceID, alias, 2, sourceID) + Environment.NewLine;

                        u4sql = u4sql + string.Format("insert into tabToneFileDetail(sourceID,type,file) values('{0}','{1}','{2}');",
                           sourceID, 1, file) + Environment.NewLine;
                    }
                }


                // Second pass: each GroupID must already be in m_groupMap, and an unknown GroupID
                // returns false partway through the pass.
                sql = string.Format("select GroupID,ProtocolType,Address,AlertToneID,AlertFileName from tabGroupAddress;");
                DataTable tableGroupAddress = m_PPSDB.ExcDataTable(sql, "dtGroupAddress");              
                if (tableGroupAddress != null && tableGroupAddress.Rows.Count > 0)
                {
                    for (int i = 0; i < tableGroupAddress.Rows.Count; i++)
                    {

                        String groupID = tableGroupAddress.Rows[i]["GroupID"].ToString();
                        int groupNo = 0;
                        if (m_groupMap.ContainsKey(groupID))
                        {
                            groupNo = m_groupMap[groupID];
                        }
                        else
                        {
                            return false;
                        }

                        // int.Parse throws on an empty or non-numeric ProtocolType, which is
                        // caught and reported through errorMsg.
                        int proType = int.Parse(tableGroupAddress.Rows[i]["ProtocolType"].ToString());
                        string address = tableGroupAddress.Rows[i]["Address"].ToString();


                        string alertToneIDStr = tableGroupAddress.Rows[i]["AlertToneID"].ToString();
                        int alertToneID = -1;
                        if (!string.IsNullOrEmpty(alertToneIDStr))
                        {
                            alertToneID = int.Parse(alertToneIDStr);
                            // An AlertToneID of 9999 is stored as 0; an empty AlertToneID becomes
                            // -1 below.
                            if (alertToneID == 9999)
                            {
                                alertToneID = 0;
                            }
                        }
                        else
                        {
                            alertToneID = -1;
                        }
                         
                        // Worked values: tone 0 gives sourceID 100 and tone 12 gives 112; -1 gives
                        // 99, but that value is never written because the tone row needs
                        // alertToneID of 0 or more.
                        int sourceID = alertToneID + 100;

                        string toneFileName = string.IsNullOrEmpty(tableGroupAddress.Rows[i]["AlertFileName"].ToString()) ? "" : tableGroupAddress.Rows[i]["AlertFileName"].ToString().Replace("'", "''");



                        if (proType == 4 || proType == 8 || proType == 9) //4 8 9
                        {
                            // For protocol types 4, 8 and 9 the numeric address is shifted up by
                            // 2147483648 in a long, so "-1" becomes "2147483647" and "0" becomes
                            // "2147483648"; a non-numeric address throws here.
                            long cardNo = (long.Parse(address) + 2147483648L);
                            address = cardNo.ToString();
                        }
                        // Quotes are doubled after the numeric conversion so the same escaped text
                        // goes into both the address row and the address-tone row.
                        address = address.Replace("'", "''");

                        //alert address
                        u4sql = u4sql + string.Format("insert into tabContactAddr(ContactID, SignalingType, Address) values('{0}','{1}','{2}');",
                            groupNo, proType, address) + Environment.NewLine;

                        // Groups with no tone (-1) get only the address row.
                        if (alertToneID >= 0)
                        {
                            u4sql = u4sql + string.Format("insert into tabContactAddrAndAlertTone(ContactID, SignalingType, Address, ToneId, FileName) values('{0}','{1}','{2}','{3}','{4}');",
                            groupNo, proType, address, sourceID, toneFileName) + Environment.NewLine;
                        }
                    }
                }

                // Third pass: GROUP BY GroupID gives one row per group, so each group gets at most
                // one receive-tone row, built from the tone fields of the single row SQLite
                // returns for that group.
                sql = string.Format("select GroupID,AlertToneID,AlertFileName from tabGroupAddress group by GroupID;");
                DataTable tableGroupAlertTone = m_PPSDB.ExcDataTable(sql, "dtGroupAlertTone");
                if (tableGroupAlertTone != null && tableGroupAlertTone.Rows.Count > 0)
                {
                    for (int i = 0; i < tableGroupAlertTone.Rows.Count; i++)
                    {

                        String groupID = tableGroupAlertTone.Rows[i]["GroupID"].ToString();
                        int groupNo = 0;
                        if (m_groupMap.ContainsKey(groupID))
                        {
                            groupNo = m_groupMap[groupID];
                        }
                        else
                        {
                            return false;
                        }

                        string alertToneIDStr = tableGroupAlertTone.Rows[i]["AlertToneID"].ToString();
                        int alertToneID = -1;
                        if (!string.IsNullOrEmpty(alertToneIDStr))
                        {
                            alertToneID = int.Parse(alertToneIDStr);
                            if (alertToneID == 9999)
                            {
                                alertToneID = 0;
                            }
                        }
                        else
                        {
                            alertToneID = -1;
                        }

                        int sourceID = alertToneID + 100;

                        // Alias rules: 0 gives "Default Tone", 1 to 32 give "Tone n", and 33 or
                        // more give "Custom Tone n-32", so 35 becomes "Custom Tone 3"; -1 keeps
                        // "Alert Tone".
                        string alertToneAlias = "Alert Tone";
                        if (alertToneID == 0)
                        {
                            alertToneAlias = "Default Tone";
                        }
                        else if (alertToneID > 0 && alertToneID <= 32)
                        {
                            alertToneAlias = string.Format("Tone {0}", alertToneID);
                        }
                        else if (alertToneID >= 33)
                        {
                            alertToneAlias = string.Format("Custom Tone {0}", alertToneID - 32);
                        }

                        // Tone 0 is written with toneID 37 and sourceID 100. Tones 1 to 32 reach
                        // the second branch, because 0 is taken first, and keep their own ID with
                        // sourceType 1. Tones of 33 or more use sourceID as toneID with sourceType
                        // 2, so 35 gives 135. For -1 no row is written.
                        if (alertToneID == 0)
                        {
                            u4sql = u4sql + string.Format("insert into tabRecvToneForContacts(id, enable, toneID, alias, sourceType, sourceID, type, interval, maxTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');",
                            groupNo, 1, 37, alertToneAlias, 1, sourceID, 2, 100, 30000) + Environment.NewLine;
                        }
                        else if (alertToneID >= 0 && alertToneID <= 32)
                        {
                            u4sql = u4sql + string.Format("insert into tabRecvToneForContacts(id, enable, toneID, alias, sourceType, sourceID, type, interval, maxTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');",
                            groupNo, 1, alertToneID, alertToneAlias, 1, sourceID, 2, 100, 30000) + Environment.NewLine;
                        }
                        else if (alertToneID >= 33)
                        {
                            u4sql = u4sql + string.Format("insert into tabRecvToneForContacts(id, enable, toneID, alias, sourceType, sourceID, type, interval, maxTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');",
                            groupNo, 1, sourceID, alertToneAlias, 2, sourceID, 2, 100, 30000) + Environment.NewLine;

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = "convertGroupAddress Error:" + ex.Message;
                return false;
            }


            return true;
        }

        /// <summary>
        /// Writes address, address-tone and receive-tone rows for every row of tabMemberAddress,
        /// looking up each MemberID in m_memberMap. Unlike the group version, the AlertToneID is
        /// used as read, with no 9999 or empty-value handling.
        /// </summary>
        public bool convertMemberAddress(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                SQLiteDataBase m_PPSDB = new SQLiteDataBase(ppsDB);

               
                String sql = string.Format("select MemberID,ProtocolType,Address,AlertToneID,AlertFileName from tabMemberAddress;");
                DataTable tableMemberAlertTone = m_PPSDB.ExcDataTable(sql, "");               
                if (tableMemberAlertTone != null && tableMemberAlertTone.Rows.Count > 0)
                {
                    // Holds the member number of the previous row so the receive-tone row is
                    // written once per run of consecutive rows for the same member.
                    int preMemberNo = -1;
                    for (int i = 0; i < tableMemberAlertTone.Rows.Count; i++)
                    {
                        String memberID = tableMemberAlertTone.Rows[i]["MemberID"].ToString();
                        int memberNo = 0;
                        if (m_memberMap.ContainsKey(memberID))
                        {
                            memberNo = m_memberMap[memberID];
                        }
                        else
                        {
                            return false;
                        }

                        int proType = int.Parse(tableMemberAlertTone.Rows[i]["ProtocolType"].ToString());
                        string address = tableMemberAlertTone.Rows[i]["Address"].ToString().Replace("'", "''");
                        // For protocol types 4, 5, 7, 8 and 9 the contact address row stores "0"
                        // instead of the source address.
                        if (proType == 4
                            || proType == 5
                            || proType == 7
                            || proType == 8
                            || proType == 9)//4 5 7 8 9
                        {
                            address = "0";
                        }


                        // An empty or NULL AlertToneID makes int.Parse throw, so the whole method
                        // returns false through the catch.
                        int alertToneID = int.Parse(tableMemberAlertTone.Rows[i]["AlertToneID"].ToString());
                        int sourceID = alertToneID + 100;
                        string alertToneAlias = "TonePattern";

                        string toneFileName = string.IsNullOrEmpty(tableMemberAlertTone.Rows[i]["AlertFileName"].ToString()) ? "" : tableMemberAlertTone.Rows[i]["AlertFileName"].ToString().Replace("'", "''");

                        //alert address
                        u4sql = u4sql + string.Format("insert into tabContactAddr(ContactID, SignalingType, Address) values('{0}','{1}','{2}');",
                            memberNo, proType, address) + Environment.NewLine;

                        // This row reads ProtocolType and Address straight from the source row, so
                        // for the types set to "0" above it still carries the original address.
                        u4sql = u4sql + string.Format("insert into tabContactAddrAndAlertTone(ContactID, SignalingType, Address, ToneId, FileName) values('{0}','{1}','{2}','{3}','{4}');",
                       memberNo, tableMemberAlertTone.Rows[i]["ProtocolType"], tableMemberAlertTone.Rows[i]["Address"].ToString().Replace("'", "''"), sourceID, toneFileName) + Environment.NewLine;

                        // Consecutive rows for one member give a single receive-tone row taken
                        // from the first of them; the same member after a different one gets
                        // another row.
                        if (preMemberNo != memberNo)
                        {
                            preMemberNo = memberNo;
                            u4sql = u4sql + string.Format("insert into tabRecvToneForContacts(id, enable, toneID, alias, sourceType, sourceID, type, interval, maxTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');",
                           memberNo, 1, alertToneID, alertToneAlias, 1, sourceID, 2, 100, 30000) + Environment.NewLine;
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                errorMsg = "convertMemberAddress Error:" + ex.Message;
                return false;
            }


            return true;
        }

        /// <summary>
        /// Maps one knob row's ZoneID and ChannelID to their numeric IDs through m_ZoneMap and
        /// m_channelMap and appends one tabZoneChannelList row. It has no try block, so a missing
        /// column in the row throws to the caller.
        /// </summary>
        public bool convertZoneChannelList(DataRow singleConvCHKnob, ref string u4Sql, ref string errorMsg)
        {

            string zoneNo = singleConvCHKnob["ZoneID"].ToString();
            string chID = singleConvCHKnob["ChannelID"].ToString();
            int zoneID = 0;
            int chNo = 0;

            // Zone and channel are looked up by their ID strings; either miss sets a specific
            // errorMsg and appends nothing.
            if (m_ZoneMap.ContainsKey(zoneNo))
            {
                zoneID = m_ZoneMap[zoneNo];
            }
            else
            {
                errorMsg = "Can not find ZoneNo in ZoneMap";
                return false;
            }
            if (m_channelMap.ContainsKey(chID))
            {
                chNo = m_channelMap[chID];
            }
            else
            {
                errorMsg = "Can not find ChannelID in ChannelMap";
                return false;
            }


            // KnobIndex is written as read from the row, and every row gets CreateFlag 1.
            u4Sql = u4Sql + string.Format("insert into tabZoneChannelList(ZoneID, KnobIndex, ChannelID, CreateFlag) values('{0}','{1}','{2}','{3}');",
                zoneID, singleConvCHKnob["KnobIndex"], chNo, 1) + Environment.NewLine;

            return true;
        }

      
    }
   
}
