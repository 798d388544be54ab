/*
 * Shows every zone together with its knob positions and a detail control chosen by each knob's
 * receiving mode. BindControl loads all zone and channel data in one business call into the
 * instance fields, adds the organization groups, then binds ZoneRepeater. Binding a zone binds its
 * nested KnobRepeater with that zone's knobs, and binding a knob loads a mode-specific detail
 * control. That control is fed with records looked up in the cached lists. Both handlers read
 * fields that only BindControl fills, so BindControl must run before any binding in the same
 * control instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;
using PelsaVan.Business;
using PelsaVan.Business.OrgBusiness;

namespace WebApp.NewUserControl
{
    public partial class ZoneDetail : System.Web.UI.UserControl
    {
        /// <summary>
        /// Its single call in BindControl fills every list and table declared below.
        /// </summary>
        IZoneAndChannelBiz bizZone = new ZoneAndChannelBiz();
        IGroupBiz groupBiz = new GroupBiz();

        /// <summary>
        /// These lists remain null until BindControl runs. The handlers call Find on them, so
        /// binding before BindControl throws NullReferenceException.
        /// </summary>
        List<Zone> allZones = null;
        List<ReceivingMode> allReceivingModes = null;      
        List<SingleConvCHKnob> allSingleConvChKnobs = null;
        List<MultiChannelScan> allMultiChannelScans = null;    
        List<MultiCHScanList> allMultiCHScanLists = null;
        List<P25TrunkingSystemKnob> allTrunkingSysteKnobs = null;
        List<AdvancedConvCHKnob> m_AllAdvancedConvCHKonbs = null;
        /// <summary>
        /// Group table for advanced conventional channels. It is passed only to the advanced
        /// conventional detail control.
        /// </summary>
        System.Data.DataTable m_AllAdvanceChGroups = null;

        /// <summary>
        /// All-band scan data. The knob list is matched by zone and knob index, while the band and
        /// protocol lists are matched by ChannelID.
        /// </summary>
        List<AllBandScanCHKnob> m_AllAllBandScanChKnobs = null;
        List<AllBandScanBandParam> m_AllAllBandScanBandParams = null;
        List<AllBandScanProtocolParam> m_AllAllBandScanProtocolParams = null;

        /// <summary>
        /// Channel-group table shared by the single conventional and trunking detail controls.
        /// </summary>
        System.Data.DataTable allChannelGroup = null;
        List<Group> allGroups = null;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void BindControl()
        {
            // Out arguments are matched by position. Several share a type, so swapping two of them
            // would still compile but would route the wrong data to the detail controls.
            bizZone.GetAllZoneAndChannelParam(out allZones, out allReceivingModes, out allSingleConvChKnobs, out allChannelGroup, out allMultiChannelScans, out allMultiCHScanLists, out allTrunkingSysteKnobs, out m_AllAdvancedConvCHKonbs, out m_AllAdvanceChGroups, out m_AllAllBandScanChKnobs, out m_AllAllBandScanBandParams, out m_AllAllBandScanProtocolParams);
            IOrganizationBiz organizationBiz = new OrganizationBiz();
            // The group list goes to the single conventional, trunking and advanced detail
            // controls.
            allGroups = organizationBiz.GetGroups();
            ZoneRepeater.DataSource = allZones;
            // DataBind raises ZoneRepeater_ItemDataBound once per zone, and each of those binds
            // that zone's knobs.
            ZoneRepeater.DataBind();
        }

        protected void ZoneRepeater_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            // Items without a KnobRepeater, such as header or separator templates, return null and
            // are skipped.
            Control control = e.Item.FindControl("KnobRepeater");
            if (control != null)
            {
                Zone zoneData = (Zone)e.Item.DataItem;

                // Selects this zone's receiving modes whose CurrentMode is not 0, ordered by
                // KnobIndex. The query is deferred and evaluated when the nested DataBind
                // enumerates it.
                var knobs = from r in allReceivingModes
                            where r.ZoneID == zoneData.ID && r.CurrentMode != 0
                            orderby r.KnobIndex
                            select r;

                Repeater knobRepeater = (Repeater)control;
                knobRepeater.DataSource = knobs;
                knobRepeater.DataBind();
            }
        }

        protected void KnobRepeater_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            SingleConvCHKnob singleKnob = null;
            P25TrunkingSystemKnob t25Knob = null;
            MultiChannelScan multiChannelScan = null;
            AdvancedConvCHKnob advancedKnob = null;
            AllBandScanCHKnob allBandScan = null;

            Label lblKonbMode = e.Item.FindControl("lblKonbMode") as Label;
            Control controlDetailContainer = e.Item.FindControl("pnlChannelDetailContainer");
            // Items lacking either the mode label or the detail panel are skipped entirely.
            if (controlDetailContainer != null && lblKonbMode != null)
            {
                Panel pnlDetailContainer = controlDetailContainer as Panel;
                ReceivingMode knobReceivingMode = (ReceivingMode)e.Item.DataItem;

                Label lblKnobID = e.Item.FindControl("lblKnobID") as Label;
                // The knob was selected by its zone's ID, so a matching zone exists. The label
                // uses ZoneNo rather than ID: zone number 2 with knob index 5 gives "Z2/P5/ ".
                Zone currZone = allZones.Find(z => z.ID == knobReceivingMode.ZoneID);
                lblKnobID.Text = string.Format("Z{0}/P{1}/ ", currZone.ZoneNo, knobReceivingMode.KnobIndex);

                // Each case loads its own detail control and finds that mode's record by the
                // ZoneID and KnobIndex pair. A mode with no case leaves the label and panel
                // untouched.
                switch (knobReceivingMode.CurrentMode)
                {
                    case (int)ChannelMode.SelectiveCall:
                    case (int)ChannelMode.MonitorMode:
                    case (int)ChannelMode.RadioCompatible:
                        {
                            Control singleControl = this.Page.LoadControl("~/NewUserControl/ZoneDetailSingleConentionalCh.ascx");
                            ZoneDetailSingleConentionalCh singleCH = singleControl as ZoneDetailSingleConentionalCh;
                            // Find returns null when no single conventional record matches. That
                            // null is passed on to BindData.
                            singleKnob = allSingleConvChKnobs.Find(s => s.ZoneID == knobReceivingMode.ZoneID && s.KnobIndex == knobReceivingMode.KnobIndex);
                            singleCH.BindData(knobReceivingMode, singleKnob, allChannelGroup, allGroups);
                            pnlDetailContainer.Controls.Add(singleCH);
                            if (knobReceivingMode.CurrentMode == (int)ChannelMode.SelectiveCall)
                            {
                                lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Selective Call");
                            }
                            else if (knobReceivingMode.CurrentMode == (int)ChannelMode.MonitorMode)
                            {
                                lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Monitor Mode");
                            }
                            else if (knobReceivingMode.CurrentMode == (int)ChannelMode.RadioCompatible)
                            {
                                lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Radio Compatible Mode");
                            }
                        }
                        break;
                    // Multi-channel selective and monitor modes only set the label. No detail
                    // control is added.
                    case (int)ChannelMode.MultiSelectiveCall:
                    case (int)ChannelMode.MultiMonitorMode:
                        if (knobReceivingMode.CurrentMode == (int)ChannelMode.MultiSelectiveCall)
                        {
                            lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Multi Selective Call");
                        }
                        else if (knobReceivingMode.CurrentMode == (int)ChannelMode.MultiMonitorMode)
                        {
                            lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Multi Monitor Mode");
                        }
                        break;

                    case (int)ChannelMode.NormalScan:
                    case (int)ChannelMode.PriorityScan:
                    case (int)ChannelMode.SilentScan:
                        {
                            Control multiControl = this.Page.LoadControl("~/NewUserControl/ZoneDetailMultiChannelScan.ascx");
                            ZoneDetailMultiChannelScan multiCH = multiControl as ZoneDetailMultiChannelScan;
                            multiChannelScan = allMultiChannelScans.Find(m => m.ZoneID == knobReceivingMode.ZoneID && m.KnobIndex == knobReceivingMode.KnobIndex);
                            List<MultiCHScanList> multiCHScanLists = null;
                            // The scan list entries are collected only when a scan record exists.
                            // Otherwise a null list is passed to BindData.
                            if (multiChannelScan != null)
                            {
                                multiCHScanLists = allMultiCHScanLists.FindAll(m => m.ZoneID == multiChannelScan.ZoneID && m.KnobIndex == multiChannelScan.KnobIndex);
                            }

                            // The full knob and channel lists are passed along with the matched
                            // scan record.
                            multiCH.BindData(knobReceivingMode, multiChannelScan, multiCHScanLists, allReceivingModes, allSingleConvChKnobs, m_AllAdvancedConvCHKonbs);
                            pnlDetailContainer.Controls.Add(multiCH);

                            if (knobReceivingMode.CurrentMode == (int)ChannelMode.NormalScan)
                            {
                                lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Normal Scan");
                            }
                            else if (knobReceivingMode.CurrentMode == (int)ChannelMode.PriorityScan)
                            {
                                lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Priority Scan");
                            }
                            else if (knobReceivingMode.CurrentMode == (int)ChannelMode.SilentScan)
                            {
                                lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Silent Scan");
                            }
                        }
                        break;

                    // BandScan is labelled "Free Scan". Its band and protocol parameters are
                    // matched on the scan knob's ChannelID, and both stay null when no knob record
                    // is found.
                    case (int)ChannelMode.BandScan:
                        {
                            Control bandScan = this.Page.LoadControl("~/NewUserControl/ZoneDetailAllBandScan.ascx");
                            ZoneDetailAllBandScan allBandSCH = bandScan as ZoneDetailAllBandScan;
                            allBandScan = m_AllAllBandScanChKnobs.Find(b => b.ZoneID == knobReceivingMode.ZoneID && b.KnobIndex == knobReceivingMode.KnobIndex);
                            List<AllBandScanBandParam> bandParams = null;
                            List<AllBandScanProtocolParam> protocolParams = null;
                            if (allBandScan != null)
                            {
                                bandParams = m_AllAllBandScanBandParams.FindAll(b => b.ChannelID == allBandScan.ChannelID);
                                protocolParams = m_AllAllBandScanProtocolParams.FindAll(p => p.ChannelID == allBandScan.ChannelID);
                            }

                            allBandSCH.BindData(allBandScan, bandParams, protocolParams);
                            pnlDetailContainer.Controls.Add(allBandSCH);

                            lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Free Scan");
                        }
                        break;

                    case (int)ChannelMode.TrunkingTgScan:
                    case (int)ChannelMode.TrunkingTgMonitor:
                        {
                            Control p25SinggleControl = this.Page.LoadControl("~/NewUserControl/ZoneDetailSingleTrunkingSystem.ascx");
                            ZoneDetailSingleTrunkingSystem p25SingleTracking = p25SinggleControl as ZoneDetailSingleTrunkingSystem;
                            // A missing trunking record yields null, which is passed to BindData
                            // unchanged.
                            t25Knob = allTrunkingSysteKnobs.Find(t => t.ZoneID == knobReceivingMode.ZoneID && t.KnobIndex == knobReceivingMode.KnobIndex);
                            p25SingleTracking.BindData(t25Knob, allChannelGroup, allGroups);
                            pnlDetailContainer.Controls.Add(p25SingleTracking);

                            if (knobReceivingMode.CurrentMode == (int)ChannelMode.TrunkingTgScan)
                            {
                                lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Trunking TG-Scan");
                            }
                            else if (knobReceivingMode.CurrentMode == (int)ChannelMode.TrunkingTgMonitor)
                            {
                                lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Trunking TG-Monitor");
                            }
                        }
                        break;

                    case (int)ChannelMode.AdvancedConvCH:
                        {
                            Control advancedCH = this.Page.LoadControl("~/NewUserControl/ZoneDetailAdvancedConvChannel.ascx");
                            ZoneDetailAdvancedConvChannel advancedConvCH = advancedCH as ZoneDetailAdvancedConvChannel;
                            // The advanced detail control receives its own group table,
                            // m_AllAdvanceChGroups, rather than allChannelGroup.
                            advancedKnob = m_AllAdvancedConvCHKonbs.Find(a => a.ZoneID == knobReceivingMode.ZoneID && a.KnobIndex == knobReceivingMode.KnobIndex);
                            advancedConvCH.BindData(knobReceivingMode, advancedKnob, m_AllAdvanceChGroups, allGroups);
                            pnlDetailContainer.Controls.Add(advancedConvCH);

                            lblKonbMode.Text = string.Format("{0} - {1}", knobReceivingMode.ChannelName, "Advanced Conventional CH");
                        }
                        break;
                }
            }
        }

    }
}
