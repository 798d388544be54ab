/*
 * Renders a read-only summary of other-function settings: radio location reports, out-of-range
 * alerts, number formats, display format and alert tone. Page_Load fills the fixed captions from
 * the resources of the frmServiceFuncSetting form. BindControl fills the values. It holds
 * PathsManagement.DbFileFullPathLock while it points DbFileFullPath at the given database and
 * makes every business call. Each location report row is turned into a GpsInform item by looking
 * up its channel knob, receiving mode, zone and contact. The rows are then bound to the repeater,
 * whose header captions are set in rpRadioLocationInform_ItemDataBound.
 */
namespace WebApp.NewUserControl
{
    using RenleVik.Properties;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Resources;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using PelsaVan.Business;
    using PelsaVan.DataRepository;
    using PelsaVan.FilePath;
    using PelsaVan.OrgData;
    using PelsaVan.ZoneData;

    public partial class ucOtherFuction : System.Web.UI.UserControl
    {
        /// <summary>
        /// Source of every localized caption and option text in this control. Each key passed to
        /// GetObject must exist, because the result is converted with ToString at once.
        /// </summary>
        ResourceManager resServiceFuncSetting = new ResourceManager(typeof(global::View.CreateOrganize.frmServiceFuncSetting));

        /// <summary>
        /// Captions are rewritten on every load, postbacks included, so they never depend on view
        /// state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Translate();
        }

        /// <summary>
        /// order becomes the numeric prefix of the section title. The method only fills labels and
        /// never writes data. Value labels that a missing setting leaves unfilled keep their markup
        /// text.
        /// </summary>
        public void BindControl(string dbPath, int order,string isJustView)
        {
            // The lock spans the path assignment and every later business call, so no other holder
            // of the same lock can change DbFileFullPath between them.
            lock (PathsManagement.DbFileFullPathLock)
            {
            // For example, order 11 gives "11.   " followed by the localized step title.
            lblMainTitle.Text = order.ToString() + ".   " + LKeyU4.U4PPS_Step_J;

            U4PPSDataRepository ppsRepository = new U4PPSDataRepository(dbPath);
            PathsManagement.DbFileFullPath = ppsRepository.ConnString;
            IGpsInformBiz gpsInformBiz = new GpsInformBiz();
            string errMsg = "";

            GPSInformSetting gpsInform = null;
            DataTable dtGpsInform = null;
            IZoneBiz zoneBiz = new ZoneBiz();
            IVoiceCallBiz voiceCallBiz = new VoiceCallBiz();

            //Zone Information ,ZoneID,ZoneName
            DataTable dtZoneID = zoneBiz.GetAllZoneChannelWithMdcDvoaDmrP25c();

            // Both outputs can come back null independently. The interval and the report rows are
            // therefore checked separately.
            gpsInformBiz.GetGPSInformData(out gpsInform, out dtGpsInform);
            if (gpsInform != null)
            {
                lblIntervalForInform.Text = gpsInform.IntervalForInform.ToString();
            }
            if (dtGpsInform != null && dtGpsInform.Rows.Count > 0)
            {
                // The count is taken before any column is added and equals the number of report
                // rows.
                lblInformNum.Text = dtGpsInform.Rows.Count.ToString();
                // Adds InformNo and Zone columns to the returned table. They are filled for each
                // row in the loop below.
                dtGpsInform.Columns.Add("InformNo");
                dtGpsInform.Columns.Add("Zone");
                for (int i = 0; i < dtGpsInform.Rows.Count; i++)
                {
                    DataRow dr = dtGpsInform.Rows[i];
                    // Numbering is 1-based: row 0 gets InformNo 1.
                    dr["InformNo"] = i + 1;
                    string channelID = dr["ChannelID"].ToString();
                    if (!string.IsNullOrEmpty(channelID))
                    {
                        // Quotes are doubled so that a channel ID containing an apostrophe still
                        // forms a valid filter. "A'1" becomes ChannelID = 'A''1'. Only the first
                        // matching zone row is used.
                        DataRow[] drsZoneID = dtZoneID.Select(string.Format("ChannelID = '{0}'", channelID.Replace("'", "''")));
                        if (drsZoneID.Length > 0)
                        {
                            dr["Zone"] = drsZoneID[0]["ZoneID"];
                        }
                    }
                }
                //Bind data
                List<GpsInform> lstGpsInform = new List<GpsInform>();
                // Second pass: builds one display item per report row, in table order, for the
                // repeater.
                for (int i = 0; i < dtGpsInform.Rows.Count; i++)
                {
                    DataRow dr = dtGpsInform.Rows[i];
                    GpsInform gpsInformMem = new GpsInform();
                    //No
                    gpsInformMem.InformNo = (i + 1).ToString();
                    //Channel
                    List<ReceivingMode> lstReceivingMode = voiceCallBiz.GetAllZoneRecevingModeLst();
                    List<SingleConvCHKnob> lstSingleConvCHKnob = voiceCallBiz.GetAllSingleConvCHKnob();
                    List<AdvancedConvCHKnob> lstAdvancedConvCHKnob = voiceCallBiz.GetAllAdvancedConvCHKnob();
                    string channelID = dr["ChannelID"].ToString();
                    string zoneId = "";
                    int knobIndex = 0;
                    // A channel is looked up first among single knobs, then among advanced knobs.
                    // If neither matches, zoneId stays "" and knobIndex stays 0.
                    SingleConvCHKnob singleScc = lstSingleConvCHKnob.Find(scc => scc.ChannelID == channelID);
                    if (singleScc != null)
                    {
                        zoneId = singleScc.ZoneID;
                        knobIndex = singleScc.KnobIndex;
                    }
                    else
                    {
                        AdvancedConvCHKnob scc = lstAdvancedConvCHKnob.Find(a => a.ChannelID == channelID);
                        if (scc != null)
                        {
                            zoneId = scc.ZoneID;
                            knobIndex = scc.KnobIndex;
                        }
                    }
                    // The receiving mode must match both the zone and the knob position found
                    // above. With no knob match, this needs an entry with an empty zone ID and
                    // knob 0.
                    ReceivingMode receivingMode = lstReceivingMode.Find(r => r.ZoneID == zoneId && r.KnobIndex == knobIndex);
                    if (receivingMode != null)
                    {
                        // For example, knob 3 on channel "Ch A" shows "P3 /  Ch A".
                        gpsInformMem.ChannelID = "P" + receivingMode.KnobIndex + " /  " + receivingMode.ChannelName;
                    }
                    else
                    {
                        gpsInformMem.ChannelID = "";
                    }
                    //Zone
                    Zone zone = zoneBiz.GetZoneById(zoneId, ref errMsg);
                    if (zone != null)
                    {
                        // The zone text also uses the knob index as its number. Knob 3 in zone
                        // "North" shows "Z3 /  North".
                        gpsInformMem.Zone = "Z" + knobIndex + " /  " + zone.Name;
                    }
                    else
                    {
                        gpsInformMem.Zone = "";
                    }

                    gpsInformMem.ContactType = GetContactType(Convert.ToInt32(dr["ContactType"]));
                    string contactID = dr["ContactID"].ToString();
                    // Group contacts are resolved to a group name and member contacts to a member
                    // name. Any other contact type leaves ContactID unassigned here.
                    if (Convert.ToInt32(dr["ContactType"]) == (int)ContactType.RadioGroup)
                    {
                        List<Group> lstGroup = zoneBiz.GetGroupInfoByChannelID(channelID);
                        if (lstGroup != null && lstGroup.Count>0)
                        {
                            // IDs are compared as strings against the row's ContactID text.
                            Group group = lstGroup.Find(g => g.GroupID == contactID);
                            if (group != null)
                            {
                                gpsInformMem.ContactID = group.GroupName;
                            }
                            else
                            {
                                gpsInformMem.ContactID = "";
                            }
                        }
                        else
                        {
                            gpsInformMem.ContactID = "";
                        }
                    }
                    else if (Convert.ToInt32(dr["ContactType"]) == (int)ContactType.RadioMember)
                    {
                        // Member contacts are searched among the leaders returned for the same
                        // channel.
                        List<Member> lstMember = zoneBiz.GetLeaderInfoByChannelID(channelID);
                        if (lstMember != null && lstMember.Count>0)
                        {
                            Member member = lstMember.Find(m => m.ID == contactID);
                            if (member != null)
                            {
                                gpsInformMem.ContactID = member.Name;
                            }
                            else
                            {
                                gpsInformMem.ContactID = "";
                            }
                        }
                        else
                        {
                            gpsInformMem.ContactID = "";
                        }
                    }

                    lstGpsInform.Add(gpsInformMem);
                }
                // Binding raises ItemDataBound, which fills the header captions.
                rpRadioLocationInform.DataSource = lstGpsInform;
                rpRadioLocationInform.DataBind();
            }
            else
            {
                // With no rows, the repeater is not bound and the count shows 0.
                lblInformNum.Text = "0";
            }
            RangeAlertSetting outRangeSetting;
            if (gpsInformBiz.GetOutRangeSetting(out outRangeSetting))
            {
                // A value of 0 shows Off and hides the duration and interval panel. A value of 1
                // shows On and fills that panel. Any other value leaves the text and the panel as
                // the markup set them.
                if (outRangeSetting.AlertRepeatedly == 0)
                {
                    txtAlertRepeatedly.Text = "Off";
                    pnlOutRangeSetting.Visible = false;
                }
                else if (outRangeSetting.AlertRepeatedly == 1)
                {
                    txtAlertRepeatedly.Text = "On";
                    pnlOutRangeSetting.Visible = true;
                    txtAlertDuration.Text = outRangeSetting.AlertDuration.ToString();
                    txtAlertInterval.Text = outRangeSetting.AlertInterval.ToString();
                }

                // The hysteresis time is shown whenever a setting is returned, whatever the repeat
                // mode.
                txtHysteresisTime.Text = outRangeSetting.outRangeCheckTimer.ToString();
            }
            UINumberFormat uiNumberFormat;
            if (gpsInformBiz.GetUINumberFormat(out uiNumberFormat))
            {
                // 0 means Decimal. Every other value is shown as Hexadecimal.
                txtCallIdShowType.Text = uiNumberFormat.CallIdShowType == 0 ? "Decimal" : "Hexadecimal";
                txtSysIdShowType.Text = uiNumberFormat.SysIdShowType == 0 ? "Decimal" : "Hexadecimal";
            }

            DateTimeFormat dateTimeFormat;
            if (gpsInformBiz.GetDateTimeFormat(out dateTimeFormat))
            { }

            DisplayFormatSetting displayFormat;
            displayFormat = gpsInformBiz.GetDisplayFormatSetting();
            // A null result leaves all display-format and alert-tone labels at their markup
            // values.
            if (displayFormat != null)
            {
                lblFreqVisible.Text = GetFreqVisible(displayFormat.FreqVisible);
                lblMenuUIType.Text = GetMenuUIType(displayFormat.MenuUIType);
                lblGpsShowType.Text = GetGpsShowTyp(displayFormat.GPSShowType);
                // Only the ON value shows the tone interval. Any other value shows Off and hides
                // the interval panel.
                if (displayFormat.AlertToneOnOff == (int)AlertToneOnOff.ON)
                {
                    lblReadTone.Text = "On";
                    pnlAlertTone.Visible = true;
                    lblAlertToneInterval.Text = displayFormat.AlertToneInterval.ToString();
                }
                else
                {
                    lblReadTone.Text = "Off";
                    pnlAlertTone.Visible = false;
                }
            }
            }
        }
        /// <summary>
        /// Maps 0 and 1 to the two localized list options. Any other index yields an empty string.
        /// </summary>
        private string GetListAllFlag(int index)
        {
            string strRes = "";
            switch (index)
            {
                case 0:
                    strRes = resServiceFuncSetting.GetObject("cboListAllFlag.Items").ToString();
                    break;
                case 1:
                    strRes = resServiceFuncSetting.GetObject("cboListAllFlag.Items1").ToString();
                    break;
            }
            return strRes;
        }
        /// <summary>
        /// These texts are fixed English strings, not resources. 0 gives Group, 1 gives Leader, and
        /// anything else gives empty.
        /// </summary>
        private string GetContactType(int index)
        {
            string strRes = "";
            switch (index)
            {
                case 0:
                    strRes = "Group";
                    break;
                case 1:
                    strRes = "Leader";
                    break;
                default:
                    strRes = "";
                    break;
            }
            return strRes;
        }
        /// <summary>
        /// Maps 0 and 1 to the localized frequency-visibility options. Other values give an empty
        /// string.
        /// </summary>
        private string GetFreqVisible(int index)
        {
            string strRes = "";
            switch (index)
            {
                case 0:
                    strRes = resServiceFuncSetting.GetObject("cboFreqVisible.Items").ToString();
                    break;
                case 1:
                    strRes = resServiceFuncSetting.GetObject("cboFreqVisible.Items1").ToString();
                    break;
            }
            return strRes;
        }
        /// <summary>
        /// Maps 0 and 1 to the localized menu UI options. Other values give an empty string.
        /// </summary>
        private string GetMenuUIType(int index)
        {
            string strRes = "";
            switch (index)
            {
                case 0:
                    strRes = resServiceFuncSetting.GetObject("cboMenuUIType.Items").ToString();
                    break;
                case 1:
                    strRes = resServiceFuncSetting.GetObject("cboMenuUIType.Items1").ToString();
                    break;
            }
            return strRes;
        }
        /// <summary>
        /// Three options are defined, 0 to 2. Any other index yields an empty string.
        /// </summary>
        private string GetGpsShowTyp(int index)
        {
            string strRes = "";
            switch (index)
            {
                case 0:
                    strRes = resServiceFuncSetting.GetObject("cboGpsShowType.Items").ToString();
                    break;
                case 1:
                    strRes = resServiceFuncSetting.GetObject("cboGpsShowType.Items1").ToString();
                    break;
                case 2:
                    strRes = resServiceFuncSetting.GetObject("cboGpsShowType.Items2").ToString();
                    break;
            }
            return strRes;
        }
        /// <summary>
        /// Sets only the caption labels. The value labels beside them are filled by BindControl.
        /// </summary>
        private void Translate()
        {
            RadioLocationInform.Text = "11-1 " + resServiceFuncSetting.GetObject("tpLocationInform.Text").ToString();
            IntervalForInform.Text = resServiceFuncSetting.GetObject("lblIntervalForInform.Text").ToString();
            lblInform.Text = resServiceFuncSetting.GetObject("lblInform.Text").ToString();
            labInformNum.Text = resServiceFuncSetting.GetObject("labInformNum.Text").ToString();

            // Unlike the other section prefixes, "11-3" has no trailing space, so the caption text
            // follows it directly.
            DisplayFormatTitle.Text = "11-3"+resServiceFuncSetting.GetObject("tpDiplay.Text").ToString();
            FreqVisible.Text = resServiceFuncSetting.GetObject("lblFreqVisible.Text").ToString();
            MenuUIType.Text = resServiceFuncSetting.GetObject("lblMenuUIType.Text").ToString();
            GpsShowType.Text = resServiceFuncSetting.GetObject("lblGpsShowType.Text").ToString();

            TodaySettingTitle.Text = "11-4 "+resServiceFuncSetting.GetObject("tpTodaySetting.Text").ToString();
            // The colon is appended in code because the resource text is a checkbox caption.
            ReadTone.Text = resServiceFuncSetting.GetObject("chkReadTone.Text").ToString() + ":";
            AlertToneInterval.Text = resServiceFuncSetting.GetObject("lblAlertToneInterval.Text").ToString();

        }

        protected void rpRadioLocationInform_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only the header row gets text. Data rows take their values from the bound GpsInform
            // items.
            if (e.Item.ItemType == ListItemType.Header)
            {
                Label lblInformNo = (Label)e.Item.FindControl("lblInformNo");
                // Each label is null-checked, so a header template without one of these labels is
                // simply skipped.
                if (lblInformNo != null)
                {
                    lblInformNo.Text = resServiceFuncSetting.GetObject("InformNo.HeaderText").ToString();
                }
                Label lblZone = (Label)e.Item.FindControl("lblZone");
                if (lblZone != null)
                {
                    lblZone.Text = resServiceFuncSetting.GetObject("Zone.HeaderText").ToString();
                }
                Label lblChannelID = (Label)e.Item.FindControl("lblChannelID");
                if (lblChannelID != null)
                {
                    lblChannelID.Text = resServiceFuncSetting.GetObject("ChannelID.HeaderText").ToString();
                }
                Label lblContactType = (Label)e.Item.FindControl("lblContactType");
                if (lblContactType != null)
                {
                    lblContactType.Text = resServiceFuncSetting.GetObject("ContactType.HeaderText").ToString();
                }
                Label lblContactID = (Label)e.Item.FindControl("lblContactID");
                if (lblContactID != null)
                {
                    lblContactID.Text = resServiceFuncSetting.GetObject("ContactID.HeaderText").ToString();
                }
            }
        }
    }
}
