/*
 * Shows the OTA settings of one database file: the OTA password, the remote monitor values and the
 * zone and channel chosen for OTA. Page_Load fills captions from the frmGPSInformList resources.
 * BindControl, under PathsManagement.DbFileFullPathLock, points the shared
 * PathsManagement.DbFileFullPath at dbPath's connection string and then reads through
 * GpsInformBiz, the repository, VoiceCallBiz and ZoneBiz. The OTA channel ID is looked up first
 * among single conventional knobs and then among advanced conventional knobs, and the matching
 * receiving mode and zone supply the two labels.
 */
using System;
using View.CreateOrganize;
using System.Resources;
using PelsaVan.Business;
using PelsaVan.OrgData;
using System.Collections.Generic;
using PelsaVan.ZoneData;
using PelsaVan.FilePath;

namespace WebApp.NewUserControl
{
    public partial class OTAMessageSetting : System.Web.UI.UserControl
    {
        /// <summary>
        /// Both the captions and the silence option texts are read from the frmGPSInformList
        /// resources.
        /// </summary>
        private ResourceManager resOTAMessage = new ResourceManager(typeof(frmGPSInformList));

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Translate();
        }
        public void BindControl(string dbPath, int order, string isJustView)
        {
            lock (PathsManagement.DbFileFullPathLock)
            {
            this.lblMainTitle.Text = order.ToString() + ".   " + RenleVik.Properties.LKeyU4.U4PPS_Step_I;
            U4PPSDataRepository db = new U4PPSDataRepository(dbPath);
            PathsManagement.DbFileFullPath = db.ConnString;
            IGpsInformBiz biz = new GpsInformBiz();
            //OTA Password
            OTAPwd otaPwd = biz.GetOtaPwd();
            if (otaPwd != null)
            {                
                // The same stored password fills both the password and the confirmation label, and
                // only when it is non-empty; otherwise both keep their markup text.
                if (!string.IsNullOrEmpty(otaPwd.Password))
                {
                    this.lblPassWord.Text = otaPwd.Password.ToString();
                    this.lblConfirmPassword.Text = otaPwd.Password.ToString();
                }                                                                
            }

            
            //Remote Monitor
            RemoteMonitor remoteMonitor = db.GetRemoteMointorByID(1);
            // Only remote monitor record 1 is shown; an IsSilence of 0 or 1 maps to a localized
            // option, and any other value to an empty string.
            if (remoteMonitor != null)
            {
                this.MonitorTime.Text = remoteMonitor.MonitorTime.ToString();
                this.IsSilence.Text = GetIsSilence(remoteMonitor.IsSilence);                
            }

            //OTA Channel
            string remark = "";
            OTAChannel m_otaChannel = biz.GetOtaChannel();
            IVoiceCallBiz voiceCall = new VoiceCallBiz();
            // An empty OTACH leaves the zone and channel labels as they are.
            if (!string.IsNullOrEmpty(m_otaChannel.OTACH))
            {
                List<SingleConvCHKnob> lstScc = voiceCall.GetAllSingleConvCHKnob();
                // Find returns the first knob whose ChannelID equals OTACH, or null, in which case
                // the advanced knobs are searched instead.
                SingleConvCHKnob sinCH = lstScc.Find(scc => scc.ChannelID == m_otaChannel.OTACH);
                IZoneBiz curzone = new ZoneBiz();
                List<ReceivingMode> lstR = voiceCall.GetAllZoneRecevingModeLst();
                if (sinCH != null)
                {
                    // A receiving mode must match on both zone ID and knob index, e.g. knob 3
                    // named "Ch A" shows as "P3 /  Ch A"; with no match the channel label stays
                    // unchanged while the zone label can still be set.
                    ReceivingMode r = lstR.Find(r_ => r_.ZoneID == sinCH.ZoneID && r_.KnobIndex == sinCH.KnobIndex);
                    if (r != null)
                    {
                        this.lblZoneChannel.Text = "P" + r.KnobIndex + " /  " + r.ChannelName;
                    }
                    // remark is passed by reference to GetZoneById; a null zone leaves lblAllZone
                    // unchanged.
                    Zone zone = curzone.GetZoneById(sinCH.ZoneID, ref remark);
                    // The zone label shows the zone's number and name, e.g. "Z2 /  North".
                    if (zone != null)
                        this.lblAllZone.Text = "Z" + zone.ZoneNo + " /  " + zone.Name;
                }
                else
                {
                    List<AdvancedConvCHKnob> lstAcc = voiceCall.GetAllAdvancedConvCHKnob();
                    // Same matching as the single-knob branch; if neither list holds the channel,
                    // neither label is set.
                    AdvancedConvCHKnob advCH = lstAcc.Find(scc => scc.ChannelID == m_otaChannel.OTACH);
                    if (advCH != null)
                    {
                        ReceivingMode r = lstR.Find(r_ => r_.ZoneID == advCH.ZoneID && r_.KnobIndex == advCH.KnobIndex);
                        if (r != null)
                        {
                            this.lblZoneChannel.Text = "P" + r.KnobIndex + " /  " + r.ChannelName;
                        }
                        Zone zone = curzone.GetZoneById(advCH.ZoneID, ref remark);
                        if (zone != null)
                            this.lblAllZone.Text = "Z" + zone.ZoneNo + " /  " + zone.Name;
                    }
                }
            }
            }
        }

        private void Translate()
        {
            this.PassWord.Text = resOTAMessage.GetObject("lblPassWord.Text").ToString();
            this.ConfirmPassword.Text = resOTAMessage.GetObject("lblConfirmPassword.Text").ToString();   
            this.lblMonitorTime.Text = resOTAMessage.GetObject("lab_MonitorTime.Text").ToString();
            this.lblIsSilence.Text = resOTAMessage.GetObject("lab_IsSilence.Text").ToString();
            this.lblOTAChannel.Text = resOTAMessage.GetObject("lblOTAChannel.Text").ToString();
        }

        private string GetIsSilence(int index)
        {
            string showIsSilence = "";
            switch (index)
            {
                case 0:
                    showIsSilence = resOTAMessage.GetObject("cmbIsSilence.Items").ToString();
                    break;
                case 1:
                    showIsSilence = resOTAMessage.GetObject("cmbIsSilence.Items1").ToString();
                    break;
            }

            return showIsSilence;
        }
    }
}
