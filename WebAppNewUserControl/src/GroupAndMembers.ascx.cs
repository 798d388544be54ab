/*
 * A web user control that points the data layer at a chosen database file and fills three grids.
 * The grids show groups with their call addresses, members with their addresses, and each group's
 * leader and normal members. BindControl must be called to fill anything; Page_Load only localizes
 * a label and a column header. Raw codes are turned into display strings: alert modes, relay
 * seconds, decimal and hex addresses, and HTML member lists. The columns of the group and member
 * address grids are then shown or hidden by the signaling protocols in use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Web.UI;
using System.Web.UI.WebControls;
using RenleVik.Properties;
using PelsaVan.OrgData;
using PelsaVan.DataRepository;
using PelsaVan.Business.OrgBusiness;
using PelsaVan.FilePath;
using PelsaVan.U4ParamInfo;
using PelsaVan.Business;
using PelsaVan.SignalingStandard;
using View.Common;

namespace WebApp.NewUserControl
{
    /// <summary>
    /// 组呼和成员信息行
    /// </summary>
    public class GroupAndMembers : System.Web.UI.UserControl
    {
        protected Label lblGroupMemberCodeTitle;
        protected Label lblGroupAddressTitle;
        protected Label lblGroupCountTitle;
        protected Label lblGroupCount;
        /// <summary>
        /// SetCodeLayout addresses this grid's columns by position 6 to 13, so the markup's column
        /// order must keep the protocol columns in exactly those slots.
        /// </summary>
        protected GridView gvGroupAddress;
        /// <summary>
        /// SetCodeLayout toggles this grid's columns 4 to 10 by position, copying the visibility of
        /// the group grid's columns 6 to 12.
        /// </summary>
        protected GridView gvMemberAddress;
        protected GridView gvGroupMembers;
       
        private bool m_CanView = true;
        /// <summary>
        /// One business object serves every read in this control; the bind methods all go through
        /// it after BindControl has set the database path.
        /// </summary>
        private IOrganizationBiz m_orgBiz = new OrganizationBiz();
        /// <summary>
        /// 采用的信令协议枚举
        /// </summary>
        private List<ProtocolType> m_usedProtocolType = null;

        /// <summary>
        /// Filled in BindControl before BindGroupAddress runs, which looks up custom tone aliases
        /// in it by tone ID.
        /// </summary>
        private List<CustomAlertTone> m_AllCustomAlertTone = null;//自定义呼叫信令语音

        /// <summary>
        /// Resources are taken from those of the frmGroupMember form type; Translate reads two keys
        /// from it for the count label and the group number header.
        /// </summary>
        private ResourceManager resGroupAndMember = new ResourceManager(typeof(View.CreateOrgDbFile.frmGroupMember));
        /// <summary>
        /// 组呼顺序
        /// </summary>
        private int m_order;

        /// <summary>
        /// Runs on every load, postbacks included, but only translates text; the grids are filled
        /// solely by BindControl.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Translate();
        }

        /// <summary>
        /// 绑定页面控件，带入参数
        /// </summary>
        /// <param name="order">顺序</param>
        /// <param name="dbPath">配置文件路径</param>
        /// <param name="isJustView">是否仅查看</param>
        public void BindControl(string dbPath, int order,string isJustView)
        {
            // The database path is static shared state, so the lock keeps the path assignment and
            // all the reads and binds after it in one block; no other code taking the same lock
            // can switch the path between them.
            lock (PathsManagement.DbFileFullPathLock)
            {
            m_order = order;
            // For example, order 3 gives "3.   " followed by the localized step text.
            this.lblGroupMemberCodeTitle.Text = order.ToString() + ".   " + LKeyU4.U4PPS_Step_D;

            // m_CanView becomes false only when a path is given and isJustView is exactly "1";
            // otherwise it keeps its initial true.
            if (!string.IsNullOrEmpty(dbPath))
            {
                if (!string.IsNullOrEmpty(isJustView) && isJustView == "1")
                {
                    m_CanView = false;
                }
            }
            U4PPSDataRepository databiz = new U4PPSDataRepository(dbPath);
            // The organization reads below come after this assignment and inside the same lock, so
            // their order relative to it must not change.
            PathsManagement.DbFileFullPath = databiz.ConnString;
           
            // Both lists are loaded before the bind calls, because BindGroupAddress needs the
            // custom tones and SetCodeLayout needs the protocol list.
            m_usedProtocolType = m_orgBiz.GetUsedProtocolType();
            m_AllCustomAlertTone = m_orgBiz.GetCustomToneInfoList();
            this.BindGroupAddress();
            this.BindMemberAddress();
            this.BindGroupMembers();
            this.SetCodeLayout(m_usedProtocolType);
            
            }
        }
        /// <summary>
        /// 绑定组呼地址
        /// </summary>
        private void BindGroupAddress()
        {
            // When there are no groups, data stays null, so the grid is not rebound and
            // lblGroupCount is left as it was.
            DataTable data = null;
            DataTable dtGroupInfo = m_orgBiz.GetAllGroup();
            List<GroupAddress> dtGroupAddresses = m_orgBiz.GetAllGroupAddress();
            
            if (dtGroupInfo != null && dtGroupInfo.Rows.Count > 0)
            {
                data = new DataTable();
                data.Columns.Add("GroupID");
                data.Columns.Add("GroupNo");
                data.Columns.Add("GroupName");
                data.Columns.Add("RecordFlag");
                data.Columns.Add("AlertMode");
                data.Columns.Add("AlertToneID");
                data.Columns.Add("Relay");
                data.Columns.Add("TwoTone");
                data.Columns.Add("FiveSixTone");
                data.Columns.Add("MDC1200");
                data.Columns.Add("DVOA");
                data.Columns.Add("DMR");
                data.Columns.Add("P25C");
                data.Columns.Add("P25T");
                data.Columns.Add("P25T_SubGroup");
                DataRow temp = null;
                foreach (DataRow row in dtGroupInfo.Rows)
                {
                    // Groups with a null name are skipped entirely, so they appear neither in the
                    // grid nor in the count shown below it.
                    if (row["GroupName"] != DBNull.Value)
                    {
                        temp = data.NewRow();
                        temp["GroupID"] = row["GroupID"];
                        temp["GroupNo"] = row["GroupNo"];
                        temp["GroupName"] = row["GroupName"];
                        // Codes 1 to 4 map to fixed English labels; any other code leaves the
                        // AlertMode cell empty.
                        var alertMode = row["AlertMode"].ToString();
                        switch (alertMode)
                        {
                            case "1":
                                temp["AlertMode"] = "Tone";
                                break;
                            case "2":
                                temp["AlertMode"] = "Vibrate";
                                break;
                            case "3":
                                temp["AlertMode"] = "Silent";
                                break;
                            case "4":
                                temp["AlertMode"] = "Tone & Vib";
                                break;
                            default:
                                break;
                        }
                        // 0 means off and 65535 means always on; any other value is shown as
                        // seconds, so "30" becomes "30 s".
                        string Relay = row["Relay"].ToString();
                        if (Relay == "0") 
                        {
                            temp["Relay"] = "Off";
                        }
                        else if (Relay == "65535")
                        {
                            temp["Relay"] = "Always On";
                        }
                        else 
                        {
                            temp["Relay"] = Relay + " s";
                        }
                        // Defaults to Disable and shows Enable only when the stored flag equals
                        // the TriState.True value.
                        temp["RecordFlag"] = "Disable";

                        if (!row.IsNull("RecordFlag"))
                        {
                            temp["RecordFlag"] = Convert.ToInt32(row["RecordFlag"]) == (int)TriState.True ? "Enable" : "Disable";
                        }
                        // Addresses are matched to the group by comparing GroupID as strings.
                        List<GroupAddress> groupaddresses = dtGroupAddresses.FindAll(g => g.GroupID == row["GroupID"].ToString());
                        if (groupaddresses == null || groupaddresses.Count == 0)
                        {
                            temp["TwoTone"] = LKeyU4.P_15_UnSetting;
                            temp["FiveSixTone"] = LKeyU4.P_15_UnSetting;
                            temp["MDC1200"] = LKeyU4.P_15_UnSetting;
                            temp["DVOA"] = LKeyU4.P_15_UnSetting;
                            temp["DMR"] = LKeyU4.P_15_UnSetting;
                            temp["P25C"] = LKeyU4.P_15_UnSetting;
                            temp["P25T"] = LKeyU4.P_15_UnSetting;
                            temp["P25T_SubGroup"] = LKeyU4.P_15_UnSetting;
                        }
                        else
                        {
                            // Every protocol cell starts as unset, so a protocol with no address
                            // row keeps the placeholder. When several rows share a protocol, the
                            // last one wins.
                            temp["TwoTone"] = LKeyU4.P_15_UnSetting;
                            temp["FiveSixTone"] = LKeyU4.P_15_UnSetting;
                            temp["MDC1200"] = LKeyU4.P_15_UnSetting;
                            temp["DVOA"] = LKeyU4.P_15_UnSetting;
                            temp["DMR"] = LKeyU4.P_15_UnSetting;
                            temp["P25C"] = LKeyU4.P_15_UnSetting;
                            temp["P25T"] = LKeyU4.P_15_UnSetting;
                            temp["P25T_SubGroup"] = LKeyU4.P_15_UnSetting;
                            foreach (var groupaddress in groupaddresses)
                            {
                                switch (groupaddress.Protocoltype)
                                {
                                    case ProtocolType.TwoTone:
                                        temp["TwoTone"] = groupaddress.Address != null ? CommonFunction.Format2ToneWebDisplay(groupaddress.Address): LKeyU4.P_15_UnSetting;
                                        break;
                                    case ProtocolType.FiveSixTone:
                                        temp["FiveSixTone"] = groupaddress.Address != null ? groupaddress.Address : LKeyU4.P_15_UnSetting;
                                        break;
                                    case ProtocolType.MDC1200:
                                    case ProtocolType.MDC_Motorola:
                                    case ProtocolType.DVOA:
                                    case ProtocolType.DMR:
                                    case ProtocolType.P25C:
                                        // MDC_Motorola shares the MDC1200 column, and the other
                                        // protocols use their enum name as the column name, so
                                        // those names must match the columns added above. For
                                        // example, address "100" is shown as "100 (DEC)<br />64
                                        // (HEX)".
                                        string colName = groupaddress.Protocoltype == ProtocolType.MDC_Motorola ? "MDC1200" : groupaddress.Protocoltype.ToString();
                                        if (!string.IsNullOrEmpty(groupaddress.Address))
                                            temp[colName] = groupaddress.Address + " (DEC)<br />" + Convert.ToInt32(groupaddress.Address).ToString("X") + " (HEX)";
                                        else
                                            temp[colName] = LKeyU4.P_15_UnSetting;
                                        break;
                                    // P25T and the two-tone subgroup type both write the
                                    // P25T_SubGroup column, so in this method the P25T column
                                    // itself always keeps the unset placeholder.
                                    case ProtocolType.P25T:
                                    case ProtocolType.P25TSubGroup_TwoToneType2:
                                        temp["P25T_SubGroup"] = groupaddress.Address != null ? CommonFunction.FormatP25TSubGroupTwoToneWebDisplay(groupaddress.Protocoltype, groupaddress.Address) : LKeyU4.P_15_UnSetting;
                                        break;
                                    case ProtocolType.P25TSubGroup_UniAddr:
                                        temp["P25T_SubGroup"] = groupaddress.Address != null ? CommonFunction.FormatP25TSubGroupUniAddrWebDisplay(groupaddress.Address) : LKeyU4.P_15_UnSetting;
                                        break;
                                    default:
                                        break;
                                }

                                // Negative IDs leave the cell empty. 0 is None, 9999 is the
                                // default tone and 10000 is the chirp tone. IDs above 32 are
                                // looked up as custom tones, and 1 to 32 are numbered tones, so 5
                                // becomes "Tone 5". Because this runs for every address of the
                                // group, the last address with a non-negative ID decides the cell.
                                if (groupaddress.AlertToneID >= 0)
                                {
                                    if (groupaddress.AlertToneID == 0)
                                    {
                                        temp["AlertToneID"] = "None";
                                    }
                                    else if (groupaddress.AlertToneID == 9999)
                                    {
                                        temp["AlertToneID"] = "Default Tone";
                                    }
                                    else if (groupaddress.AlertToneID == 10000)
                                    {
                                        temp["AlertToneID"] = "Chirp Tone";
                                    }
                                    else if (groupaddress.AlertToneID > 32)
                                    {
                                        // Custom tone IDs are looked up in the list loaded by
                                        // BindControl; if no tone matches, the cell keeps whatever
                                        // an earlier address set, or stays empty.
                                        CustomAlertTone customAlertTone = 
                                            m_AllCustomAlertTone.Find(c => c.ID == groupaddress.AlertToneID);
                                        if (customAlertTone != null)
                                        {
                                            temp["AlertToneID"] = customAlertTone.ToneAlias;
                                        }
                                        else
                                        {
                                            //这种情况不可能出现,找不到此ID对应的自定义提示音
                                        }
                                    }
                                    else
                                    {
                                        temp["AlertToneID"] = string.Format("Tone {0}", groupaddress.AlertToneID);
                                    }
                                    
                                }
                            }
                        }
                        data.Rows.Add(temp);
                    }
                }
                this.gvGroupAddress.DataSource = data;
                this.gvGroupAddress.DataBind();
                // Counts only the named groups added to the table, not every row returned by
                // GetAllGroup.
                lblGroupCount.Text = data.Rows.Count.ToString();
            }
        }
        /// <summary>
        /// 绑定成员地址
        /// </summary>
        private void BindMemberAddress()
        {
            DataTable data = null;
            DataTable dtMemberInfo = m_orgBiz.GetAllMember();
            List<MemberAddress> dtMemberAddresses = m_orgBiz.GetAllMemberAddress();
            // Unlike the group grid, this table is always created and bound, so with no members
            // the grid is rebound empty and earlier rows do not remain.
            data = new DataTable();
            data.Columns.Add("MemberID");
            data.Columns.Add("RadioNo");
            data.Columns.Add("MemberName");
            data.Columns.Add("MemberType");
            data.Columns.Add("RadioType");
            data.Columns.Add("TwoTone");
            data.Columns.Add("FiveSixTone");
            data.Columns.Add("MDC1200");
            data.Columns.Add("DVOA");
            data.Columns.Add("DMR");
            data.Columns.Add("P25C");
            data.Columns.Add("P25T");
            if (dtMemberInfo != null && dtMemberInfo.Rows.Count>0)
            {
                DataRow temp = null;
                foreach (DataRow row in dtMemberInfo.Rows)
                {
                    temp = data.NewRow();
                    temp["MemberID"] = row["MemberID"];
                    temp["RadioNo"] = row["RadioNo"];
                    temp["MemberName"] = row["MemberName"];
                    // Any member type other than type_Identity.Normal is labelled as leader.
                    temp["MemberType"] = Convert.ToInt32(row["MemberType"]) == (int)type_Identity.Normal ? LKeyU4.P_28_Normal : LKeyU4.P_27_Leader;
                    // Only type_Brand.Uni is shown with the brand name; every other radio type
                    // is shown as "others".
                    temp["RadioType"] = Convert.ToInt32(row["RadioType"]) == (int)type_Brand.Uni ? "Nordwave" : LKeyU4.P_17_others;

                    // Addresses are matched to the member by comparing MemberID as strings.
                    List<MemberAddress> memberaddresses = dtMemberAddresses.FindAll(g => g.MemberID == row["MemberID"].ToString());
                    if (memberaddresses == null || memberaddresses.Count == 0)
                    {
                        temp["TwoTone"] = LKeyU4.P_15_UnSetting;
                        temp["FiveSixTone"] = LKeyU4.P_15_UnSetting;
                        temp["MDC1200"] = LKeyU4.P_15_UnSetting;
                        temp["DVOA"] = LKeyU4.P_15_UnSetting;
                        temp["DMR"] = LKeyU4.P_15_UnSetting;
                        temp["P25C"] = LKeyU4.P_15_UnSetting;
                        temp["P25T"] = LKeyU4.P_15_UnSetting;
                    }
                    else
                    {
                        // Every protocol cell starts as unset before the addresses are applied. No
                        // case below writes P25T, so that column always shows the placeholder for
                        // members.
                        temp["TwoTone"] = LKeyU4.P_15_UnSetting;
                        temp["FiveSixTone"] = LKeyU4.P_15_UnSetting;
                        temp["MDC1200"] = LKeyU4.P_15_UnSetting;
                        temp["DVOA"] = LKeyU4.P_15_UnSetting;
                        temp["DMR"] = LKeyU4.P_15_UnSetting;
                        temp["P25C"] = LKeyU4.P_15_UnSetting;
                        temp["P25T"] = LKeyU4.P_15_UnSetting;
                        foreach (var memberaddress in memberaddresses)
                        {
                            switch (memberaddress.Protocoltype)
                            {
                                case ProtocolType.TwoTone:
                                    temp["TwoTone"] = memberaddress.Address != null ?CommonFunction.Format2ToneWebDisplay(memberaddress.Address) : LKeyU4.P_15_UnSetting;
                                    break;
                                case ProtocolType.FiveSixTone:
                                    temp["FiveSixTone"] = memberaddress.Address != null ? memberaddress.Address : LKeyU4.P_15_UnSetting;
                                    break;
                                case ProtocolType.MDC1200:
                                case ProtocolType.MDC_Motorola:
                                case ProtocolType.DVOA:
                                case ProtocolType.DMR:
                                case ProtocolType.P25C:
                                    // MDC_Motorola addresses go into the MDC1200 column, and the
                                    // others use their enum name as the column name. An address
                                    // such as "255" is shown as "255 (DEC)<br />FF (HEX)".
                                    string colName = memberaddress.Protocoltype == ProtocolType.MDC_Motorola ? "MDC1200" : memberaddress.Protocoltype.ToString();
                                    if (!string.IsNullOrEmpty(memberaddress.Address))
                                        temp[colName] = memberaddress.Address + " (DEC)<br />" + Convert.ToInt32(memberaddress.Address).ToString("X") + " (HEX)";
                                    else
                                        temp[colName] = LKeyU4.P_15_UnSetting;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                   
                    data.Rows.Add(temp);
                    
                }

            }
            this.gvMemberAddress.DataSource = data;
            this.gvMemberAddress.DataBind();
        }

        /// <summary>
        /// 绑定组呼对应的成员
        /// </summary>
        private void BindGroupMembers()
        {
            DataTable data = null;
            // The groups are read again here, independently of BindGroupAddress, with the same
            // skip of unnamed groups.
            DataTable dtGroupInfo = m_orgBiz.GetAllGroup();
            List<PelsaVan.OrgData.GroupAndMembers> dtGroupMembers = m_orgBiz.GetGroupAndMembers();
            if (dtGroupInfo != null && dtGroupInfo.Rows.Count > 0)
            {
                data = new DataTable();
                data.Columns.Add("GroupID");
                data.Columns.Add("GroupNo");
                data.Columns.Add("GroupName");
                data.Columns.Add("GroupMember");
                data.Columns.Add("GroupMemberNormal");
                data.Columns.Add("GroupMemberLeader");
                DataRow temp;
                foreach (DataRow row in dtGroupInfo.Rows)
                {
                    if (row["GroupName"] != DBNull.Value)
                    {
                        temp = data.NewRow();
                        temp["GroupID"] = row["GroupID"];
                        temp["GroupNo"] = row["GroupNo"];
                        temp["GroupName"] = row["GroupName"];

                        // In the placeholder cases only GroupMember is set; GroupMemberNormal and
                        // GroupMemberLeader stay empty.
                        if (dtGroupMembers == null || dtGroupMembers.Count == 0)
                            temp["GroupMember"] = LKeyU4.P_15_UnSetting;
                        else
                        {
                            PelsaVan.OrgData.GroupAndMembers groupMembers = dtGroupMembers.Find(g => g.Group.GroupID == row["GroupID"].ToString());
                            if (groupMembers == null)
                                temp["GroupMember"] = LKeyU4.P_15_UnSetting;
                            else
                            {
                                // Leaders and normal members are counted separately. A member with
                                // any other identity is counted in neither total but is still
                                // appended to the normal name list by the else branch below.
                                int nLeaderMemberCount = groupMembers.Members.FindAll(m => m.Identity == type_Identity.Leader).Count;
                                int nNormalMemberCount = groupMembers.Members.FindAll(m => m.Identity == type_Identity.Normal).Count;

                                // Both lists stay null until a name of that kind is appended, and
                                // each name is followed by ", ".
                                string strLeaderMember = null;
                                string strNormalMember = null;
                                string strSpace = ", ";
                                foreach (var groupmember in groupMembers.Members)
                                {
                                    if (groupmember.Identity == type_Identity.Leader)
                                        strLeaderMember = strLeaderMember + groupmember.Name + strSpace;
                                    else
                                        strNormalMember = strNormalMember + groupmember.Name + strSpace;
                                }
                                // A group found in the membership data but with no leader or
                                // normal members is shown as unset.
                                if ((nLeaderMemberCount == 0) && (nNormalMemberCount == 0))
                                    temp["GroupMember"] = LKeyU4.P_15_UnSetting;
                                else
                                {
                                    // Removes the trailing separator, so "Ann, Bob, " becomes
                                    // "Ann, Bob". A null list stays null and concatenates as
                                    // nothing in the markup below.
                                    if (strLeaderMember != null)
                                        strLeaderMember = strLeaderMember.Substring(0, strLeaderMember.Length - strSpace.Length);
                                    if (strNormalMember != null)
                                        strNormalMember = strNormalMember.Substring(0, strNormalMember.Length - strSpace.Length);
                                    // Builds HTML with bold headings; with two leaders and one
                                    // normal member it reads "Leader(2):Ann, Bob", a blank line,
                                    // then "Normal(1):Cy", using the localized labels.
                                    temp["GroupMember"] = "<span style='font-weight:bold'>"+LKeyU4.P_27_Leader+"("+ nLeaderMemberCount
                                    +"):</span>"+ strLeaderMember+ "<br /><br /><span style='font-weight:bold'>"
                                    + LKeyU4.P_28_Normal + "(" + nNormalMemberCount + "):</span>" + strNormalMember;
                                    // The normal and leader halves are also stored as separate
                                    // columns, so the grid can show either part on its own.
                                    temp["GroupMemberNormal"]= "<span style='font-weight:bold'>"
                                    +LKeyU4.P_28_Normal+"(" + nNormalMemberCount+ "):</span>"+ strNormalMember;
                                    temp["GroupMemberLeader"] = "<span style='font-weight:bold'>"
                                    + LKeyU4.P_27_Leader + "(" + nLeaderMemberCount + "):</span>" + strLeaderMember;
                                }
                            }
                        }
                        data.Rows.Add(temp);
                    }
                }
                // Bound only when groups exist; otherwise the grid keeps its previous content.
                this.gvGroupMembers.DataSource = data;
                this.gvGroupMembers.DataBind();
            }
        }

        /// <summary>
        /// 根据选中的信令协议，配置页面显示
        /// </summary>
        /// <param name="usedProtocolType"></param>
        private void SetCodeLayout(List<ProtocolType> usedProtocolType)
        {
            // A null list is treated as no protocols in use, which ProtocolEnabled turns into its
            // flags for each column.
            if (usedProtocolType == null)
                usedProtocolType = new List<ProtocolType>();
            ProtocolEnabled display = new ProtocolEnabled(usedProtocolType);
            // Column positions 6 to 13 must match the two-tone, five/six-tone, MDC, DVOA, DMR,
            // P25C, P25T and P25T subgroup columns in that order. The last two both follow the
            // P25T flag.
            this.gvGroupAddress.Columns[6].Visible = display.Enabled2Tone;
            this.gvGroupAddress.Columns[7].Visible = display.Enabled5Tone;
            this.gvGroupAddress.Columns[8].Visible = display.EnabledMDC;
            this.gvGroupAddress.Columns[9].Visible = display.EnabledDVOA;
            this.gvGroupAddress.Columns[10].Visible = display.EnabledDMR;
            this.gvGroupAddress.Columns[11].Visible = display.EnabledP25C;
            this.gvGroupAddress.Columns[12].Visible = display.EnabledP25T;
            this.gvGroupAddress.Columns[13].Visible = display.EnabledP25T;
            // The member addresses' columns 4 to 10 follow the same protocols.
            for (int i = 0; i < 7; i++)
                this.gvMemberAddress.Columns[4 + i].Visible = this.gvGroupAddress.Columns[6 + i].Visible;
        }
        /// <summary>
        /// Sets the group count title and the first group address column header from the form's
        /// resources; it runs on each load before any binding.
        /// </summary>
        private void Translate()
        {
            this.lblGroupCountTitle.Text = resGroupAndMember.GetObject("labGroupNum.Text").ToString();
            this.gvGroupAddress.Columns[0].HeaderText = resGroupAndMember.GetObject("colGroupNo.HeaderText").ToString();
        }
    }
}
