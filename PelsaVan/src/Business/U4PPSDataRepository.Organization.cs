using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelsaVan.BusinessData;
using PelsaVan.DataRepository;
using PelsaVan.ManufactureData;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    /// <summary>
    /// The organisation part of the profile database: organisation, members, groups, their
    /// addresses, consoles, and the MFG and BSS data copied in when a profile is made. The Update,
    /// Delete and Insert methods that return nothing add their statement to the transaction that
    /// BeginTransaction opened; CommitTransaction runs it.
    /// </summary>
    public partial class U4PPSDataRepository
    {
        private const string C_GroupSelect = "select GroupID, GroupName, GroupNo, Note as GroupNote, GroupType from tabGroup";

        #region 组织信息
        public PublicInfo GetPublicInfo()
        {
            return ExcFirst<PublicInfo>("select CreatedBy from tabPublicInfo;");
        }

        /// <summary>
        /// A null finishDate leaves the stored finish date as it is.
        /// </summary>
        public void UpdateOrgStep(int currentStep, DateTime? finishDate)
        {
            strSql += string.Format("update tabOrganization_New set OrgStep = '{0}';", currentStep);
            if (finishDate != null)
            {
                UpdateFinishDate(finishDate.Value);
            }
        }

        public void UpdateFinishDate(DateTime finishDate)
        {
            strSql += string.Format("update tabOrganization_New set FinishDate = '{0}';", finishDate.ToString(C_DatetimeFormat));
        }

        public void UpdateOrgDBVersion(int version)
        {
            strSql += string.Format("update tabOrganization_New set OrgDBVersion = {0};", version);
        }

        /// <summary>
        /// 默认频点：所有常规频点的收发频率
        /// </summary>
        public bool UpdateFreq(int minRxFreq, int minTxFreq)
        {
            return ExeNonQuery(string.Format("update tabConvFreqList set RxFreq = {0}, TxFreq = {1};", minRxFreq, minTxFreq));
        }

        public List<KnobChAnnouncement> GetAllKnobChAnnouncement()
        {
            return ExcList<KnobChAnnouncement>("select * from tabKnobChAnnouncement order by ID;");
        }

        public List<ProtocolSetting> GetProtocolSetting()
        {
            return ExcList<ProtocolSetting>("select * from tabProtocolSetting;");
        }

        public List<ConsoleSettingParam> GetAllConsoleList()
        {
            return ExcList<ConsoleSettingParam>("select * from tabConsoleSetting;");
        }

        public DataTable GetAllACKSettings()
        {
            return ExcDataTable("select * from tabACKSetting;");
        }
        #endregion

        #region 成员
        public Member GetMemberByID(string strId)
        {
            return GetMemberList().Find(m => m.ID == strId);
        }

        /// <summary>
        /// The members linked to the group in tabGroupMembers.
        /// </summary>
        public List<Member> GetAllMembersByGroupID(string groupID)
        {
            DataTable links = ExcDataTable(string.Format("select MemberID from tabGroupMembers where GroupID = '{0}';", EscapeSqlText(groupID)));
            List<string> memberIDs = links.Rows.Cast<DataRow>().Select(row => row["MemberID"].ToString()).ToList();
            return GetMemberList().FindAll(m => memberIDs.Contains(m.ID));
        }

        /// <summary>
        /// Takes the deleted members out of every group.
        /// </summary>
        public void DeleteGroupDeviceMember(List<Member> lstDeletedMembers)
        {
            StringBuilder strb = new StringBuilder("begin;");
            foreach (Member member in lstDeletedMembers)
            {
                strb.AppendFormat("delete from tabGroupMembers where MemberID = '{0}';", EscapeSqlText(member.ID));
            }
            strb.Append("commit;");
            ExeNonQuery(strb.ToString());
        }

        /// <summary>
        /// G4：成员改名时同时改用户设备的名字
        /// </summary>
        public void UpdateMemberNameForG4(string newUserName, string newUserDeviceID)
        {
            ExeNonQuery(string.Format("update tabMember_New set MemberName = '{0}' where UserDeviceID = '{1}';", EscapeSqlText(newUserName), EscapeSqlText(newUserDeviceID)));
        }

        public List<MemberAddress> GetAllMemberAddress()
        {
            return ExcList<MemberAddress>("select * from tabMemberAddress;");
        }

        /// <summary>
        /// The addresses of this pager's own member (RadioNo 99999).
        /// </summary>
        public List<MemberAddress> GetMyPagerIDAddress()
        {
            return ExcList<MemberAddress>("select * from tabMemberAddress where MemberID in (select MemberID from tabMember_New where RadioNo = 99999);");
        }

        /// <summary>
        /// The addresses of the dispatch consoles (RadioNo 90000 to 91023).
        /// </summary>
        public List<MemberAddress> GetAllDispatchIDAddress()
        {
            return ExcList<MemberAddress>("select * from tabMemberAddress where MemberID in (select MemberID from tabMember_New where RadioNo >= 90000 and RadioNo < 91024);");
        }
        #endregion

        #region 组
        /// <summary>
        /// The groups of type 0: the ordinary groups and the all-group, with their recording, relay
        /// and alert mode from tabGroup_New.
        /// </summary>
        public DataTable GetAllGroup()
        {
            return ExcDataTable("select g.*, n.RecordFlag, n.Relay, n.AlertMode from tabGroup g left join tabGroup_New n on n.GroupID = g.GroupID where g.GroupType = 0;");
        }

        /// <summary>
        /// The groups of every type.
        /// </summary>
        public DataTable GetGroupOfAllType()
        {
            return ExcDataTable("select * from tabGroup;");
        }

        public List<Group> GetAllGroupEntity()
        {
            return ExcList<Group>(C_GroupSelect + " where GroupType = 0;");
        }

        /// <summary>
        /// The groups of GetAllGroupEntity without the all-group.
        /// </summary>
        public List<Group> GetGroupEntity()
        {
            return ExcList<Group>(string.Format(C_GroupSelect + " where GroupType = 0 and GroupID <> '{0}';", BizConstants.AllGroup_GroupID));
        }

        public Group GetTheAllGroup()
        {
            return ExcFirst<Group>(string.Format(C_GroupSelect + " where GroupID = '{0}';", BizConstants.AllGroup_GroupID));
        }

        public DataTable GetOtherGroupByName(string groupName, string groupID)
        {
            return ExcDataTable(string.Format("select * from tabGroup where GroupName = '{0}' and GroupID <> '{1}';", EscapeSqlText(groupName), EscapeSqlText(groupID)));
        }

        /// <summary>
        /// The groups that have an address of protocol type p.
        /// </summary>
        public DataTable GetAssociateGroup(int p)
        {
            return ExcDataTable(string.Format("select * from tabGroup where GroupID in (select GroupID from tabGroupAddress where Protocoltype = {0});", p));
        }

        /// <summary>
        /// The groups with their addresses of the given sub-group protocol types.
        /// </summary>
        public DataTable GetSubGroupAlternativeList(List<int> subProtocolList)
        {
            return ExcDataTable(string.Format("select g.GroupID, g.GroupName, g.GroupNo, a.Protocoltype, a.Address from tabGroup g, tabGroupAddress a where g.GroupID = a.GroupID and a.Protocoltype in ({0});", string.Join(",", subProtocolList)));
        }

        public List<GroupAndMembers> GetGroupAndMembersList()
        {
            return GetAllGroupEntity().ConvertAll(g => new GroupAndMembers { Group = g, Members = GetAllMembersByGroupID(g.GroupID) });
        }

        public List<GroupAddress> GetAllGroupAddress()
        {
            return ExcList<GroupAddress>("select * from tabGroupAddress;");
        }

        public GroupAddress GetGroupAddressByIDProtocolType(string GroupID, int intProtocoltype)
        {
            return ExcFirst<GroupAddress>(string.Format("select * from tabGroupAddress where GroupID = '{0}' and Protocoltype = {1};", EscapeSqlText(GroupID), intProtocoltype));
        }
        #endregion

        #region 工参数据（成员、调度台、组的地址和组成员）
        /// <summary>
        /// The statements that replace the member links of each group given; the SaveGroupMember
        /// overloads below run them with the address statements in one transaction.
        /// </summary>
        public string SaveGroupMember(List<GroupAndMembers> lstGroupMember)
        {
            StringBuilder strb = new StringBuilder();
            foreach (GroupAndMembers groupAndMembers in lstGroupMember)
            {
                strb.AppendFormat("delete from tabGroupMembers where GroupID = '{0}';", EscapeSqlText(groupAndMembers.Group.GroupID));
                foreach (Member member in groupAndMembers.Members)
                {
                    strb.AppendFormat("insert into tabGroupMembers values('{0}','{1}','{2}');", Guid.NewGuid(), EscapeSqlText(groupAndMembers.Group.GroupID), EscapeSqlText(member.ID));
                }
            }
            return strb.ToString();
        }

        public bool SaveGroupMember(ref string errMsg, DataTable dtMemberAddress, DataTable dtGroupAddress, List<GroupAndMembers> lstGroupMembers)
        {
            return SaveGroupMember(ref errMsg, dtMemberAddress, dtGroupAddress, null, lstGroupMembers);
        }

        /// <summary>
        /// Saves this pager's member (SaveMemberAddress), the dispatch consoles, the groups of
        /// dtGroupAddress with their addresses, and the group members, in one transaction. A
        /// dispatch console or group row replaces the stored one of the same ID. The address
        /// tables carry the columns of SaveMemberAddress (TwoToneValue ... P25TValue, AlertToneID);
        /// an empty address is not stored.
        /// </summary>
        public bool SaveGroupMember(ref string errMsg, DataTable dtMemberAddress, DataTable dtGroupAddress, DataTable dtDispatchAddress, List<GroupAndMembers> lstGroupMembers)
        {
            try
            {
                StringBuilder strb = new StringBuilder("begin;");
                strb.Append(SaveMemberAddress(dtMemberAddress));
                if (dtDispatchAddress != null)
                {
                    foreach (DataRow dr in dtDispatchAddress.Rows)
                    {
                        strb.AppendFormat("delete from tabMember_New where MemberID = '{0}';", EscapeSqlText(dr["MemberID"]));
                        strb.AppendFormat("insert into tabMember_New (MemberID,MemberName,MemberType,RadioNo,RadioType,Dispatcher) values('{0}','{1}','{2}','{3}','{4}','{5}');", EscapeSqlText(dr["MemberID"]), EscapeSqlText(dr["MemberName"]), EscapeSqlText(dr["MemberType"]), EscapeSqlText(dr["RadioNo"]), EscapeSqlText(dr["RadioType"]), EscapeSqlText(dr["Dispatcher"]));
                        strb.Append(AddressSql("tabMemberAddress", "MemberID", dr));
                    }
                }
                foreach (DataRow dr in dtGroupAddress.Rows)
                {
                    strb.AppendFormat("delete from tabGroup where GroupID = '{0}';", EscapeSqlText(dr["GroupID"]));
                    strb.AppendFormat("insert into tabGroup values('{0}','{1}','{2}','',0);", EscapeSqlText(dr["GroupID"]), EscapeSqlText(dr["GroupName"]), EscapeSqlText(dr["GroupNo"]));
                    strb.Append(AddressSql("tabGroupAddress", "GroupID", dr));
                }
                strb.Append(SaveGroupMember(lstGroupMembers));
                strb.Append("commit;");
                return ExeNonQuery(strb.ToString());
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Replaces the addresses of the member or group of the row (its ID in idColumn): a row of
        /// the protocol type's number for each protocol whose "...Value" column holds a value, with
        /// the alert tone as SaveMemberAddress stores it.
        /// </summary>
        private static string AddressSql(string table, string idColumn, DataRow dr)
        {
            string alertToneID = "";
            string alertRing = "";
            if (!dr.IsNull("AlertToneID") && Convert.ToInt32(dr["AlertToneID"]) > 0)
            {
                alertToneID = dr["AlertToneID"].ToString();
                alertRing = string.Format("AlertTone{0}.dat", alertToneID);
            }
            StringBuilder strb = new StringBuilder();
            string id = EscapeSqlText(dr[idColumn]);
            strb.AppendFormat("delete from {0} where {1} = '{2}';", table, idColumn, id);
            ProtocolType[] types = { ProtocolType.TwoTone, ProtocolType.FiveSixTone, ProtocolType.MDC1200, ProtocolType.DVOA, ProtocolType.DMR, ProtocolType.P25C, ProtocolType.P25T };
            foreach (ProtocolType type in types)
            {
                string value = dr[type + "Value"].ToString();
                if (value != "")
                {
                    strb.AppendFormat("insert into {0} values('{1}','{2}','{3}','{4}','{5}');", table, id, (int)type, EscapeSqlText(value), alertToneID, alertRing);
                }
            }
            return strb.ToString();
        }
        #endregion

        #region 设备分配
        /// <summary>
        /// A device type or member that is no longer stored comes back null.
        /// </summary>
        public List<DeviceAssign> GetDeviceAssign(ref string errorMsg)
        {
            List<RadioDevType> devTypes = GetDeviceTypeList(ref errorMsg);
            List<Member> members = GetMemberList();
            return ExcDataTable("select * from tabDeviceMember;").Rows.Cast<DataRow>().Select(row => new DeviceAssign
            {
                RadioNo = row["RadioNo"].ToString(),
                DeviceAssignId = row["DeviceAssignID"].ToString(),
                DeviceType = devTypes.Find(d => d.ID == row["DevTypeID"].ToString()),
                Member = members.Find(m => m.ID == row["MemberID"].ToString()),
                Msn = row["Msn"].ToString()
            }).ToList();
        }
        #endregion

        #region 自定义提示音
        public List<CustomAlertTone> GetCustomToneInfoList()
        {
            return ExcList<CustomAlertTone>("select * from tabCustomAlertTone order by ID;");
        }

        public void DeleteAllCustomAlertTone()
        {
            strSql += "delete from tabCustomAlertTone;";
        }

        public void InsertCustomAlertTone(CustomAlertTone tone)
        {
            strSql += InsertSql("tabCustomAlertTone", tone);
        }
        #endregion

        #region 单信道接收SA
        public List<SaInfoEx> getSingleCHRxSaInfo(string CHGuid)
        {
            return ExcList<SaInfoEx>(string.Format("select * from tabSingleCHRxSaInfo where CHGuid = '{0}';", EscapeSqlText(CHGuid)));
        }

        public bool SaveSingleCHRxSaInfo(string CHGuid, List<SaInfoEx> saList)
        {
            StringBuilder strb = new StringBuilder("begin;");
            strb.AppendFormat("delete from tabSingleCHRxSaInfo where CHGuid = '{0}';", EscapeSqlText(CHGuid));
            foreach (SaInfoEx sa in saList)
            {
                strb.AppendFormat("insert into tabSingleCHRxSaInfo values('{0}',{1},{2},{3},{4},{5},{6},{7});", EscapeSqlText(CHGuid), sa.SigType, sa.SaType, sa.ctFreq, sa.ctSte, sa.cdCodeWord, sa.cdSte, sa.cdModSense);
            }
            strb.Append("commit;");
            return ExeNonQuery(strb.ToString());
        }
        #endregion

        #region MFG 和 BSS 数据（新建设计档时从模板复制）
        public bool Save(MfgProductCode mfgProductCode)
        {
            return Replace("tabMfgProductCode", new[] { mfgProductCode });
        }

        public string GetModel()
        {
            return new MfgDataRepository(ConnString).Model;
        }

        public bool SaveModel(string model)
        {
            return ExeNonQuery(string.Format("begin;delete from tabModel;insert into tabModel (Model) values('{0}');commit;", EscapeSqlText(model)));
        }

        public bool SaveBssParameters(Customer customer, ProductProtocol productProtocol, VoiceCallVocoderSetting vocoderSetting, ProductAppearance prodAppearance)
        {
            return new BbsDataRepository(ConnString).SaveBssParameters(customer, productProtocol, vocoderSetting, prodAppearance);
        }

        public bool SaveBusinessOption(BusinessOption option)
        {
            return new BbsDataRepository(ConnString).SaveBusinessOption(option);
        }

        public bool SaveFunctionList(List<FunctionList> functionList)
        {
            return new BbsDataRepository(ConnString).SaveFunctionList(functionList);
        }

        public bool SavePowerLevel(List<PowerLevel> powerLevel)
        {
            return Replace("tabPowerLevel", powerLevel);
        }

        /// <summary>
        /// Every function, enabled, in the function lists of leaders and members.
        /// </summary>
        public bool CopyAllFunctionListForLeaderAndMember(List<U4FunctionEntity> allFuncList)
        {
            List<FunctionList> functions = allFuncList.ConvertAll(f => new FunctionList { FunctionID = f.FunctionID, Enable = 1 });
            return ExeNonQuery("begin;" + ReplaceSql("tabLeaderFunctionList", functions) + ReplaceSql("tabMemberFunctionList", functions) + "commit;");
        }
        #endregion
    }
}
