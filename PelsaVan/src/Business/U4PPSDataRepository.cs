/*
 * Reads and writes a radio-programming configuration kept in an SQLite database. Every method
 * builds SQL text by string formatting and passes it to ExeNonQuery or ExcDataTable from the base
 * class. The list-based Save methods replace a whole table at once. Each builds one begin…commit
 * script that deletes every old row, inserts the new ones, and then clears or prunes rows in
 * dependent tables, so one ExeNonQuery call moves the data from the old set to the new one. The
 * single-group methods edit one group and its references the same way. The read methods turn
 * DataTable rows into model objects or return the raw tables.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using PelsaVan.ZoneData;
using PelsaVan.OrgData;
using RenleVik.Properties;
using PelsaVan.DataRepository;


namespace PelsaVan.Business
{
    public partial class U4PPSDataRepository : SQLiteDataRepository, IU4PPSDataRepository,IDataRepository
    {
        /// <summary>
        /// Every DateTime written by this class uses this format: 24-hour clock with zero-padded
        /// fields, so stored values sort correctly as text.
        /// </summary>
        private const string C_DatetimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Holds the script between BeginTransaction and CommitTransaction. It is public, so
        /// callers append their own statements to it in between.
        /// </summary>
        public string strSql = null;
        private string dbFilePath = null;

        /// <summary>
        /// The base class reads the connection through this property. Here it is the path given to
        /// the constructor, stored in dbFilePath.
        /// </summary>
        public override string ConnString
        {
            get { return this.dbFilePath; }
            protected set { this.dbFilePath = value; }
        }

        //开始事务
        public void BeginTransaction()
        {
            // Starts a new script and discards any text left in strSql. Nothing reaches the
            // database until CommitTransaction runs.
            strSql = "begin;";
        }

        //提交事务
        public void CommitTransaction()
        {
            // Adds commit, runs everything gathered since BeginTransaction in one ExeNonQuery
            // call, then resets strSql to null for the next round. If BeginTransaction was never
            // called, C# treats the null string as empty, so only "commit;" is sent.
            strSql += "commit;";
            ExeNonQuery(strSql);
            strSql = null;
        }

        public U4PPSDataRepository(string conn)
        {
            // Only stores the path. No database access happens until a method runs a query.
            this.dbFilePath = conn;
        }

        #region 数据保存

        /// <summary>
        /// 保存组织信息
        /// </summary>
        public bool SaveOrganization(Organization org, PublicInfo pubInfo)
        {
            // Keeps exactly one organization row and one public-info row: both tables are emptied
            // and refilled inside the same begin…commit. It returns whatever ExeNonQuery reports.
            StringBuilder strb = new StringBuilder("");
            strb = strb.Append("begin;delete from tabOrganization_New;");
            strb = strb.Append("delete from tabPublicInfo;");
            // The name and note have their single quotes doubled here, for example A'B becomes
            // A''B, so the quote does not end the SQL literal. Null or empty values become an
            // empty literal.
            string orgNameBDCode = string.IsNullOrEmpty(org.OrgName) ? "" : org.OrgName.Replace("'","''");
            string orgNoteBDCode = string.IsNullOrEmpty(org.OrgNote) ? "" : org.OrgNote.Replace("'", "''");
            // A FinishDate without a value is written as the SQL keyword NULL instead of a quoted
            // string. GetOrganization reads that back as null.
            if (org.FinishDate != null)
            {
                strb = strb.Append(string.Format("insert into tabOrganization_New values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}');", EscapeSqlText(org.ID), EscapeSqlText(org.OrgID), orgNameBDCode, orgNoteBDCode, org.OrgCreateTime.ToString(C_DatetimeFormat), org.OrgVersion, EscapeSqlText(org.OrgStep), org.FinishDate.Value.ToString(C_DatetimeFormat)));
            }
            else
            {
                strb = strb.Append(string.Format("insert into tabOrganization_New values('{0}','{1}','{2}','{3}','{4}','{5}','{6}',NULL);", EscapeSqlText(org.ID), EscapeSqlText(org.OrgID), orgNameBDCode, orgNoteBDCode, org.OrgCreateTime.ToString(C_DatetimeFormat), org.OrgVersion, EscapeSqlText(org.OrgStep)));
            }
            // The second column of tabPublicInfo is always written as an empty string. This
            // statement also closes the transaction.
            strb = strb.Append(string.Format("insert into tabPublicInfo values('{0}','');commit;",EscapeSqlText(pubInfo.CreatedBy)));
            bool ok = this.ExeNonQuery(strb.ToString());
            return ok;
        }

        /// <summary>
        /// Replaces all of tabMember with the given list, then removes group, device, address and
        /// OTA-password rows for members that are no longer present. If the list is null or empty,
        /// no statement is built and ExeNonQuery receives an empty string.
        /// </summary>
        public bool SaveMembers(List<Member> members, ref string errorMsg)
        {
            StringBuilder strb = new StringBuilder("");
            if (members != null && members.Count > 0)
            {
                strb.Append("begin;");
                strb.Append("delete from tabMember;");
                foreach (Member member in members)
                {
                    // A member without an ID gets a new GUID written back into the caller's
                    // object, so the caller sees the same key that was stored.
                    if (member.ID == null || member.ID == "")
                    {
                        Guid id = System.Guid.NewGuid();
                        member.ID = id.ToString();
                    }
                    string memberName = string.IsNullOrEmpty(member.Name) ? "" : member.Name.Replace("'", "''");
                    // Identity and ArmyType are stored as their numeric enum values through
                    // Convert.ToUInt32, not as names.
                    strb = strb.Append(string.Format("insert into tabMember(MemberID,MemberName,MemberType,MemberArmyType) values('{0}','{1}','{2}','{3}');", EscapeSqlText(member.ID), memberName, Convert.ToUInt32(member.Identity), Convert.ToUInt32(member.ArmyType)));
                }
                // The organization's membership count is set to the size of the list just
                // inserted, for example 12 for 12 members.
                strb.Append(string.Format("update tabOrganization set OrgMembership= '{0}';", members.Count));
                // These pruning deletes must follow the inserts. Run before them, they would see
                // an empty tabMember and delete every dependent row.
                strb.Append(string.Format("delete from tabGroupMembers where MemberID not in (select MemberID from tabMember);"));
                strb.Append(string.Format("delete from tabDeviceMember where MemberID not in (select MemberID from tabMember);"));
                strb.Append(string.Format("delete from tabMemberAddress where MemberID not in (select MemberID from tabMember);"));
                strb.Append(string.Format("delete from tabMemberOTAPwd where MemberID not in (select MemberID from tabMember);"));
                strb.Append("commit;");
            }
            bool ok = this.ExeNonQuery(strb.ToString());
            return ok;
        }

        /// <summary>
        /// Rebuilds every group and its member links from the list inside one transaction.
        /// References to groups that no longer exist are then deleted or blanked.
        /// </summary>
        public bool SaveGroup(List<GroupAndMembers> groupAndMembersList, ref string errorMsg)
        {
            StringBuilder strb = new StringBuilder("");
            if (groupAndMembersList != null && groupAndMembersList.Count > 0)
            {
                strb.Append("begin;");
                // Link rows are deleted before the groups they point to. Both are then rebuilt
                // from the list.
                strb.Append("delete from tabGroupMembers;");
                strb.Append("delete from tabGroup;");
                foreach (GroupAndMembers groupAndMembers in groupAndMembersList)
                {
                    // A group without an ID gets a new GUID written back into the caller's object.
                    // Its link rows below then use that same ID.
                    if (groupAndMembers.Group.GroupID == null || groupAndMembers.Group.GroupID == "")
                    {
                        Guid groupId = System.Guid.NewGuid();
                        groupAndMembers.Group.GroupID = groupId.ToString();
                    }
                    string groupName = string.IsNullOrEmpty(groupAndMembers.Group.GroupName) ? "" : groupAndMembers.Group.GroupName.Replace("'", "''");
                    strb = strb.Append(string.Format("insert into tabGroup values('{0}','{1}','{2}','{3}');", EscapeSqlText(groupAndMembers.Group.GroupID), groupName, EscapeSqlText(groupAndMembers.Group.GroupNo), EscapeSqlText(groupAndMembers.Group.GroupNote)));
                    // Each member link gets its own new GUID. GroupAndMembersId is overwritten on
                    // every pass, so afterwards it holds only the last link's ID. Null Members
                    // throws here.
                    foreach (Member member in groupAndMembers.Members)
                    {
                        Guid id = System.Guid.NewGuid();
                        groupAndMembers.GroupAndMembersId = id.ToString();
                        strb = strb.Append(string.Format("insert into tabGroupMembers values('{0}','{1}','{2}');", EscapeSqlText(groupAndMembers.GroupAndMembersId), EscapeSqlText(groupAndMembers.Group.GroupID), EscapeSqlText(member.ID)));
                    }
                }
                // Address and channel rows for removed groups are deleted. Channel default PTT and
                // GPS console references are blanked to '' rather than deleted.
                strb.Append("delete from tabGroupAddress where GroupID not in (select GroupID from tabGroup);");
                strb.Append("delete from tabChannelGroup where GroupID not in (select GroupID from tabGroup);");
                strb.Append("update tabSingleChannel set DefaultPTTGroupID='' where DefaultPTTGroupID not in (select GroupID from tabGroup);");
                strb.Append("update tabGPSInform set GroupConsoleGroupID = '' where GroupConsoleGroupID not in (select GroupID from tabGroup);");
                strb.Append("commit;");
            }
            bool ok = this.ExeNonQuery(strb.ToString());
            return ok;
        }

        /// <summary>
        /// Removes one group, its member links, addresses and channel assignments. Channel, GPS and
        /// emergency-setting fields that point to it are blanked. A null argument returns false
        /// without running anything, and any exception, such as a null Group, is caught and returns
        /// false.
        /// </summary>
        public bool deleteGroupInfo(GroupAndMembers groupAndMembers)
        {
            bool result = false;
            try
            {
                StringBuilder strb = new StringBuilder("");
                if (groupAndMembers != null)
                {
                    strb.Append("begin;");
                    strb.Append(string.Format("delete from tabGroup where GroupID = '{0}' ;", EscapeSqlText(groupAndMembers.Group.GroupID)));
                    strb.Append(string.Format("delete from tabGroupMembers where GroupID = '{0}';", EscapeSqlText(groupAndMembers.Group.GroupID)));
                    strb.Append(string.Format("delete from tabGroupAddress where GroupID = '{0}';", EscapeSqlText(groupAndMembers.Group.GroupID)));
                    strb.Append(string.Format("delete from tabChannelGroup where GroupID = '{0}';", EscapeSqlText(groupAndMembers.Group.GroupID)));
                    strb.Append(string.Format("update tabSingleChannel set DefaultPTTGroupID='' where DefaultPTTGroupID = '{0}';", EscapeSqlText(groupAndMembers.Group.GroupID)));
                    strb.Append(string.Format("update tabGPSInform set GroupConsoleGroupID = '' where GroupConsoleGroupID = '{0}';", EscapeSqlText(groupAndMembers.Group.GroupID)));
                    // Only emergency contacts with ContactType 0 are cleared. Contacts of other
                    // types that happen to share this ID are left alone.
                    strb.Append(string.Format("update tabEmergencySetting set ContactID='' where ContactType = 0 and ContactID = '{0}';", EscapeSqlText(groupAndMembers.Group.GroupID)));
                    strb.Append("commit;");
                    result = ExeNonQuery(strb.ToString());
                }
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a new group with a fifth column of 0 and inserts its member links. Existing rows
        /// with this GroupID are not deleted first. Null input returns false, and exceptions return
        /// false.
        /// </summary>
        public bool InsertGroupInfo(GroupAndMembers groupAndMembers)
        {
            bool result = false;
            try
            {
                StringBuilder strb = new StringBuilder("");
                if (groupAndMembers != null)
                {
                    strb.Append("begin;");
                    string groupName = string.IsNullOrEmpty(groupAndMembers.Group.GroupName) ? "" : groupAndMembers.Group.GroupName.Replace("'", "''");
                    strb.Append(string.Format("insert into tabGroup values('{0}','{1}','{2}','{3}',0);", EscapeSqlText(groupAndMembers.Group.GroupID), groupName, EscapeSqlText(groupAndMembers.Group.GroupNo), EscapeSqlText(groupAndMembers.Group.GroupNote)));
                    foreach (Member member in groupAndMembers.Members)
                    {
                        Guid id = System.Guid.NewGuid();
                        groupAndMembers.GroupAndMembersId = id.ToString();
                        strb = strb.Append(string.Format("insert into tabGroupMembers values('{0}','{1}','{2}');", EscapeSqlText(groupAndMembers.GroupAndMembersId), EscapeSqlText(groupAndMembers.Group.GroupID), EscapeSqlText(member.ID)));
                    }
                    strb.Append("commit;");
                    result = ExeNonQuery(strb.ToString());
                }
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Updates the group's name, number and note in place, then replaces its whole membership.
        /// Old links are deleted and each member gets a fresh link row with a new GUID. Null input
        /// or an exception returns false.
        /// </summary>
        public bool UpdateGroupInfo(GroupAndMembers groupAndMembers)
        {
            bool result = false;
            try
            {
                StringBuilder strb = new StringBuilder("");
                if (groupAndMembers != null)
                {
                    strb.Append("begin;");
                    string groupName = string.IsNullOrEmpty(groupAndMembers.Group.GroupName) ? "" : groupAndMembers.Group.GroupName.Replace("'", "''");
                    strb.Append(string.Format("update tabGroup set GroupName = '{0}',GroupNo = '{1}',Note ='{2}' where GroupID = '{3}';", groupName, EscapeSqlText(groupAndMembers.Group.GroupNo), EscapeSqlText(groupAndMembers.Group.GroupNote), EscapeSqlText(groupAndMembers.Group.GroupID)));
                    strb.Append(string.Format("delete from tabGroupMembers where GroupID = '{0}';", EscapeSqlText(groupAndMembers.Group.GroupID)));
                    foreach (Member member in groupAndMembers.Members)
                    {
                        Guid id = System.Guid.NewGuid();
                        groupAndMembers.GroupAndMembersId = id.ToString();
                        strb = strb.Append(string.Format("insert into tabGroupMembers values('{0}','{1}','{2}');", EscapeSqlText(groupAndMembers.GroupAndMembersId), EscapeSqlText(groupAndMembers.Group.GroupID), EscapeSqlText(member.ID)));
                    }
                    strb.Append("commit;");
                    result = ExeNonQuery(strb.ToString());
                }
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Acts as an upsert. The group row is deleted and inserted again with GroupType as the
        /// fifth column, then its member links are rebuilt from allMembers. Unlike the methods
        /// above, it does not write link IDs back into any object.
        /// </summary>
        public bool Insert(Group group, List<Member> allMembers)
        {
            bool result = false;
            try
            {
                StringBuilder strb = new StringBuilder("");
                if (group != null)
                {
                    strb.Append("begin;");
                    strb.Append(string.Format("delete from tabGroup where GroupID = '{0}';", EscapeSqlText(group.GroupID)));
                    string groupName = string.IsNullOrEmpty(group.GroupName) ? "" : group.GroupName.Replace("'", "''");
                    strb.Append(string.Format("insert into tabGroup values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(group.GroupID), groupName, EscapeSqlText(group.GroupNo), EscapeSqlText(group.GroupNote),EscapeSqlText(group.GroupType)));
                    strb.Append(string.Format("delete from tabGroupMembers where GroupID = '{0}';", EscapeSqlText(group.GroupID)));
                    // Null or empty allMembers still commits, leaving the group with no member
                    // links.
                    if (allMembers != null && allMembers.Count > 0)
                    {
                        foreach (Member member in allMembers)
                        {
                            Guid id = System.Guid.NewGuid();
                            strb = strb.Append(string.Format("insert into tabGroupMembers values('{0}','{1}','{2}');", id.ToString(), EscapeSqlText(group.GroupID), EscapeSqlText(member.ID)));
                        }
                    }
                    strb.Append("commit;");
                    result = ExeNonQuery(strb.ToString());
                }
                return result;
            }
            catch 
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces all device types. Device-member rows whose DevTypeId no longer matches a saved
        /// type are then deleted. A null or empty list builds no script.
        /// </summary>
        public bool SaveDevType(List<RadioDevType> devTypeList, ref string errorMsg)
        {
            StringBuilder strb = new StringBuilder("");
            if (devTypeList != null && devTypeList.Count > 0)
            {
                strb.Append("begin;");
                strb.Append("delete from tabDeviceType;");
                foreach (RadioDevType devType in devTypeList)
                {
                    // A type without an ID gets a new GUID written back into the caller's object.
                    if (devType.ID == null || devType.ID == "")
                    {
                        Guid id = System.Guid.NewGuid();
                        devType.ID = id.ToString();
                    }
                    // Brand is stored as its numeric enum value and the model as Model.ID. The
                    // fourth column is always an empty string, and a null Model throws here.
                    strb = strb.Append(string.Format("insert into tabDeviceType values('{0}','{1}','{2}','{3}');", EscapeSqlText(devType.ID), Convert.ToUInt32(devType.Brand), EscapeSqlText(devType.Model.ID),""));
                }
                strb.Append("delete from tabDeviceMember where DevTypeId not in (select DevTypeID from tabDeviceType);");
                strb.Append("commit;");
            }
            bool ok = this.ExeNonQuery(strb.ToString());
            return ok;
        }

        /// <summary>
        /// Replaces every device assignment with the given list in one transaction. A null or empty
        /// list builds no script.
        /// </summary>
        public bool SaveDevAssign(List<DeviceAssign> devAssignList, ref string errorMsg)
        {
            StringBuilder strb = new StringBuilder("");
            Organization org = GetOrganization();
            if (devAssignList != null && devAssignList.Count > 0)
            {
                strb.Append("begin;");
                    strb = strb.Append("delete from tabDeviceMember;");
                    foreach (DeviceAssign devAssign in devAssignList)
                    {
                        if (devAssign.DeviceAssignId == null || devAssign.DeviceAssignId == "")
                        {
                            Guid id = System.Guid.NewGuid();
                            devAssign.DeviceAssignId = id.ToString();
                        }
                        // Column order is radio number first, then the assignment ID, device type
                        // ID, member ID and Msn. A null DeviceType or Member throws here.
                        strb = strb.Append(string.Format("insert into tabDeviceMember values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(devAssign.RadioNo), EscapeSqlText(devAssign.DeviceAssignId), EscapeSqlText(devAssign.DeviceType.ID), EscapeSqlText(devAssign.Member.ID), EscapeSqlText(devAssign.Msn)));
                    }
                strb.Append("commit;");
            }
            bool ok = this.ExeNonQuery(strb.ToString());
            return ok;
        }
        #endregion
        #region 我的信息_手台配置方法
        /// <summary>
        /// Only the first row of tabOrganization_New is read. If the table is empty or the query
        /// returns null, the result is null.
        /// </summary>
        public virtual Organization GetOrganization()
        {
            Organization org = null;
            StringBuilder strb = new StringBuilder("");
            strb.Append("select * from tabOrganization_New;");
            DataTable dt = ExcDataTable(strb.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                org = new Organization();
                // ID and OrgName are read without a null check. DBNull.ToString yields an empty
                // string, so a null column becomes "".
                org.ID = dt.Rows[0]["ID"].ToString();
                if (!dt.Rows[0].IsNull("OrgID"))
                {
                    org.OrgID = dt.Rows[0]["OrgID"].ToString();
                }
                org.OrgName = dt.Rows[0]["OrgName"].ToString();
                if (!dt.Rows[0].IsNull("OrgNote"))
                {
                    org.OrgNote = dt.Rows[0]["OrgNote"].ToString();
                }
                if (!dt.Rows[0].IsNull("OrgCreateDate"))
                {
                    // The stored text is parsed with Convert.ToDateTime under the current culture.
                    // SaveOrganization writes it in C_DatetimeFormat.
                    org.OrgCreateTime = Convert.ToDateTime(dt.Rows[0]["OrgCreateDate"].ToString());
                }
                if (!dt.Rows[0].IsNull("OrgStep"))
                {
                    org.OrgStep = dt.Rows[0]["OrgStep"].ToString();
                }
                if (!dt.Rows[0].IsNull("OrgDBVersion"))
                {
                    org.OrgVersion = Convert.ToInt32(dt.Rows[0]["OrgDBVersion"].ToString());
                }
                // FinishDate is set to null explicitly when the column is null, matching the NULL
                // literal that SaveOrganization writes.
                if (!dt.Rows[0].IsNull("FinishDate"))
                {
                    org.FinishDate = Convert.ToDateTime(dt.Rows[0]["FinishDate"]);
                }
                else
                {
                    org.FinishDate = null;
                }
            }
            return org;
        }

        /// <summary>
        /// Returns an empty list, never null, when the table has no rows.
        /// </summary>
        public List<RadioDevType> GetDeviceTypeList(ref string errorMsg)
        {
            List<RadioDevType> devTypeList = new List<RadioDevType>();
            StringBuilder strb = new StringBuilder("");
            strb.Append("select * from tabDeviceType;");
            DataTable dt = ExcDataTable(strb.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                // One BaseDataRepository is created per call and used for all model lookups.
                IBaseDataRepository baseData = new BaseDataRepository();
                for (int i = 0; i < dt.Rows.Count;i++ )
                {
                    RadioDevType radioDevType = new RadioDevType();
                    radioDevType.ID = dt.Rows[i]["DevTypeID"].ToString();
                    // Enum.Parse accepts the stored text as either a member name or its number.
                    // Text that is neither throws.
                    radioDevType.Brand = (type_Brand)Enum.Parse(typeof(type_Brand), dt.Rows[i]["DevBrand"].ToString());
                    // Model 0 is not looked up; it gets a fixed type_Model built from
                    // LKeyU4.P_17_others. Any other number goes through GetModelById.
                    if (Convert.ToInt32(dt.Rows[i]["DevModel"].ToString()) == 0)
                    {
                        type_Model modelValue = new type_Model(0, LKeyU4.P_17_others);
                        radioDevType.Model = modelValue;
                    }
                    else
                    {
                        radioDevType.Model = baseData.GetModelById(Convert.ToInt32(dt.Rows[i]["DevModel"].ToString()));
                    }
                    devTypeList.Add(radioDevType);
                }
            }
            return devTypeList;
        }

        public List<Member> GetMemberList()
        {
            List<Member> members = new List<Member>();
            StringBuilder strb = new StringBuilder("");
            strb.Append("select * from tabMember_New;");

            // The customized-function table is optional. Any failure reading it is swallowed and
            // leaves cfuMemberDT null, in which case every member gets CustomizedFunction false.
            string cfuSQL = "SELECT * FROM tabCustomizedFunctionMember;";
            DataTable cfuMemberDT = null;
            try
            {
                cfuMemberDT = ExcDataTable(cfuSQL);
            }
            catch (Exception)
            {
            }
            
            DataTable dt = ExcDataTable(strb.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Member member = new Member();
                    member.ID = dt.Rows[i]["MemberID"].ToString();
                    member.Name = dt.Rows[i]["MemberName"].ToString();
                    member.Identity = (type_Identity)Enum.Parse(typeof(type_Identity), dt.Rows[i]["MemberType"].ToString());
                    // ArmyType is always Infantry, whatever is stored for the member.
                    member.ArmyType = type_Army.Infantry;
                    member.RadioNo = dt.Rows[i]["RadioNo"].ToString();

                    member.CustomizedFunction = false;
                    if (cfuMemberDT != null && cfuMemberDT.Rows.Count > 0)
                    {
                        // DataTable.Select runs in memory on the already-loaded table. Any row
                        // with this MemberID marks the member as having a customized function.
                        DataRow[] drArr = cfuMemberDT.Select(string.Format("MemberID='{0}'", EscapeSqlText(member.ID)));
                        if (drArr.Length > 0)
                        {
                            member.CustomizedFunction = true;
                        }
                    }

                    members.Add(member);
                }
            }
            return members; 
        }

        //获取使用者信息表
        public DataTable GetAllMember()
        {
            DataTable dt = null;
            StringBuilder strb = new StringBuilder("");
            strb.Append("select * from tabMember_New;");
            try
            {
                DataTable memberTable = this.ExcDataTable(strb.ToString());
                // An empty table is reported as null, the same as a failed query. Callers never
                // receive an empty DataTable.
                if (memberTable == null || memberTable.Rows.Count == 0) return null;
                dt = memberTable;
            }
            catch
            {
                return null;
            }
            return dt;
        }

        //获取所有寻呼机动态号
        public DataTable GetMyPagerID()
        {
            DataTable dt = null;
            StringBuilder strb = new StringBuilder("");
            // Only rows with RadioNo exactly 99999 are returned. It returns null when none exist
            // or the query fails.
            strb.Append("select * from tabMember_New where RadioNo = 99999;");
            try
            {
                DataTable memberTable = this.ExcDataTable(strb.ToString());
                if (memberTable == null || memberTable.Rows.Count == 0) return null;
                dt = memberTable;
            }
            catch
            {
                return null;
            }
            return dt;
        }

        //获取所有调度台动态号
        public DataTable GetAllDispatchID()
        {
            DataTable dt = null;
            StringBuilder strb = new StringBuilder("");
            // The range covers RadioNo 90000 through 91023 inclusive, which is 1024 values. It
            // returns null when none exist or the query fails.
            strb.Append("select * from tabMember_New where RadioNo >= 90000 and RadioNo < 91024;");
            try
            {
                DataTable memberTable = this.ExcDataTable(strb.ToString());
                if (memberTable == null || memberTable.Rows.Count == 0) return null;
                dt = memberTable;
            }
            catch
            {
                return null;
            }
            return dt;
        }

        //保存工参数据（手台寻址信息，用户信息）
        public string SaveMemberAddress(DataTable dtMemberAddress)
        {
            // Builds and returns the script text but does not execute it, and it adds no begin or
            // commit. Null or empty input returns an empty string.
            StringBuilder strb = new StringBuilder();
            if (dtMemberAddress != null && dtMemberAddress.Rows.Count > 0)
            {
                string membername = "";
                string UserDeviceId = "";
                strb.Append("select * from tabMember_New;");
                DataTable dtMemberTemp = ExcDataTable(strb.ToString());
                if (dtMemberTemp.Rows != null && dtMemberTemp.Rows.Count>0)
                {
                   // Only the last row survives this loop. After it, UserDeviceId holds the last
                   // existing member's value, and that one value is written into every member row
                   // inserted below.
                   foreach (DataRow dr in dtMemberTemp.Rows)
                   {
                       membername = string.IsNullOrEmpty(dr["MemberName"].ToString()) ? "" : dr["MemberName"].ToString().Replace("'", "''");
                       UserDeviceId = EscapeSqlText(dr["UserDeviceID"]);
                   }
                }
                // Both tables are emptied first, so the script fully replaces members and
                // addresses with the contents of dtMemberAddress.
                strb.Append("delete from tabMember_New;");
                strb.Append("delete from tabMemberAddress;");
                foreach (DataRow dr in dtMemberAddress.Rows)
                {
                    //发射音
                    string alerttoneid = "";
                    string alertring = "";
                    // A tone is recorded only when AlertToneID is present and greater than 0. For
                    // example, 3 gives id "3" and ring file "AlertTone3.dat". Otherwise both
                    // fields stay empty strings.
                    if (!dr.IsNull("AlertToneID"))
                    {
                        int id = Convert.ToInt32(dr["AlertToneID"]);
                        if (id > 0)
                        {
                            alerttoneid = dr["AlertToneID"].ToString();
                            alertring = string.Format("AlertTone{0}.dat", alerttoneid);
                        }
                    }
                    string name = string.IsNullOrEmpty(dr["MemberName"].ToString()) ? "" : dr["MemberName"].ToString().Replace("'", "''");
                    // Nine values go in this column order: ID, name, type, radio number, radio
                    // type, dispatcher, device ID, alert mode and background color.
                    strb.Append(string.Format("insert into tabMember_New values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');", EscapeSqlText(dr["MemberID"]), name, EscapeSqlText(dr["MemberType"]), EscapeSqlText(dr["RadioNo"]), EscapeSqlText(dr["RadioType"]), EscapeSqlText(dr["Dispatcher"]), UserDeviceId, EscapeSqlText(dr["AlertMode"]), EscapeSqlText(dr["BackgroundColor"])));
                    // Address type 1 is written only when a value is present. It is the one
                    // address type with no default row.
                    if (!string.IsNullOrEmpty(dr["TwoToneValue"].ToString()))
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 1, EscapeSqlText(dr["TwoToneValue"]), alerttoneid, alertring));
                    }
                    if (!string.IsNullOrEmpty(dr["FiveSixToneValue"].ToString()))
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 2, EscapeSqlText(dr["FiveSixToneValue"]), alerttoneid, alertring));
                    }
                    else
                    {
                        // Type 2 falls back to "FFFFF" when empty, so every member still gets a
                        // type 2 row.
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 2, "FFFFF", alerttoneid, alertring));
                    }
                    if (!string.IsNullOrEmpty(dr["MDC1200Value"].ToString()))
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 5, EscapeSqlText(dr["MDC1200Value"]), alerttoneid, alertring));
                    }
                    else
                    {
                        // Types 5, 7, 4 and 8 fall back to "0" when their value is empty. Each
                        // member therefore always ends with six or seven address rows.
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 5, "0", alerttoneid, alertring));
                    }

                    if (!string.IsNullOrEmpty(dr["DVOAValue"].ToString()))
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 7, EscapeSqlText(dr["DVOAValue"]), alerttoneid, alertring));
                    }
                    else
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 7, "0", alerttoneid, alertring));
                    }

                    if (!string.IsNullOrEmpty(dr["DMRValue"].ToString()))
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 4, EscapeSqlText(dr["DMRValue"]), alerttoneid, alertring));
                    }
                    else
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 4, "0", alerttoneid, alertring));
                    }

                    if (!string.IsNullOrEmpty(dr["P25CValue"].ToString()))
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 8, EscapeSqlText(dr["P25CValue"]), alerttoneid, alertring));
                    }
                    else
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 8, "0", alerttoneid, alertring));
                    }

                    if (!string.IsNullOrEmpty(dr["P25TValue"].ToString()))
                    {
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 9, EscapeSqlText(dr["P25TValue"]), alerttoneid, alertring));
                    }
                    else
                    {
                        // Type 9 falls back to the fixed value 268435455 rather than "0".
                        strb.Append(string.Format("insert into tabMemberAddress values('{0}','{1}','{2}','{3}','{4}');", EscapeSqlText(dr["MemberID"]), 9, "268435455", alerttoneid, alertring));
                    }
                }
            }
            return strb.ToString();
        }
        #endregion
    }
}
