/*
 * Shows read-only voice call, emergency call and man-down settings read from a given database
 * file, as captions paired with values. Page_Load fills the caption labels from the frmVoiceCall
 * resources through Translate. A caller then runs BindControl with the database path and a step
 * number. BindControl points the shared PathsManagement.DbFileFullPath at that file while holding
 * its lock, and reads three setting entities through business classes. Small switch helpers turn
 * the entities' numeric codes into resource captions, and BindControl toggles panels and labels so
 * that only the fields for the selected modes stay visible.
 */
using System;
using System.Data;
using System.Resources;
using System.Web.UI;
using System.Web.UI.WebControls;
using RenleVik.Properties;
using PelsaVan.Business;
using PelsaVan.DataRepository;
using PelsaVan.FilePath;
using PelsaVan.ZoneData;
using View.CreateOrgDbFile;

namespace WebApp.NewUserControl
{
    public class VoiceCallSetting : UserControl
    {
        bool m_CanView = true;
        /// <summary>
        /// The resource keys are built from the control and property names of frmVoiceCall, such as
        /// "cboTiltLevel.Items1". GetObject is called without a culture, so it resolves against the
        /// current UI culture.
        /// </summary>
        ResourceManager resVoiceCall = new ResourceManager(typeof (frmVoiceCall));
        /// <summary>
        /// Most labels without the lbl prefix, such as EmgType or TiltLevel, are captions filled by
        /// Translate, and their lbl-prefixed twins get values in BindControl. A few lbl-prefixed
        /// labels, such as lblChannel and lblMandownTitle, are also captions.
        /// </summary>
        protected Label lblMainTitle;
        protected Label lblVoiceCallTitle;
        protected Label lblCallTimeLimit;
        protected Label CallTimeLimitOption;
        protected Label lblCallTimeLimitOption;
        protected Panel pnlUserDefineCallTimeLimit;
        protected Label lblUserDefineCallTimeLimit;
        protected Label unitUserDefineCallTimeLimit;
        protected Label NPP;
        protected Label lblNPP;
        protected Label lblEmergencyCallTitle;
        protected Label lblEmergencyCallTitle2;
        protected Label EmgType;
        protected Label lblEmgType;
        protected Label lblVoiceType;
        protected Panel pnlForEmerVoice;
        protected Label ContactType;
        protected Label lblChannel;
        protected Label lblAllZone;
        protected Label lblZoneChannel;
        protected Label Sender;
        protected Label lblSendType;
        protected Label lblSendName;
        protected Label ACKTimeLimit;
        protected Label lblACKTimeLimit;
        protected Label unitACKTimeLimit;
        protected Label lblNoAckRetryTimes;
        protected Label ImpoliteRetryTimes;
        protected Label lblImpoliteRetryTimes;
        protected Label PoliteRetryTimes;
        protected Label lblPoliteRetryTimes;
        protected Label GPSInformInterval;
        protected Label lblGPSInformInterval;
        protected Label unitGPSInformInterval;
        protected Panel pnlHotMicLength;
        protected Label HotMicLength;
        protected Label lblHotMicLength;
        protected Label unitHotMicLength;
        protected Label lblMandownTitle;
        protected Label TiltOnOff;
        protected Label lblTiltOnOff;
        protected Label TiltLevel;
        protected Label lblTiltLevel;
        protected Label TiltDuration;
        protected Label lblTiltDuration;
        protected Label unitTiltDuration;
        protected Label StillOnOff;
        protected Label lblStillOnOff;
        protected Label StillDuration;
        protected Label lblStillDuration;
        protected Label unitStillDuration;
        protected Label FreeFallOnOff;
        protected Label lblFreeFallOnOff;
        protected Label FreeFallDuration;
        protected Label lblFreeFallDuration;
        protected Label unitFreeFallDuration;
        protected Label TilePreAlertTime;
        protected Label lblTilePreAlertTime;
        protected Label unitTilePreAlertTime;

        /// <summary>
        /// Only the captions are set here. The values appear only when the hosting page calls
        /// BindControl.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Translate();
        }

        /// <summary>
        /// 绑定页面数据
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="order"></param>
        /// <param name="isJustView"></param>
        public void BindControl(string dbPath, int order, string isJustView)
        {
            // The step number becomes the section prefix; for example, order 7 gives "7.   "
            // followed by the localized step title.
            this.lblMainTitle.Text = order.ToString() + ".   " + LKeyU4.U4PPS_Step_F;
            // The lock is held for the whole binding. Any other code that also takes this lock
            // therefore cannot repoint DbFileFullPath between the assignment below and the
            // business calls that follow it.
            lock (PathsManagement.DbFileFullPathLock)
            {
            U4PPSDataRepository r = new U4PPSDataRepository(dbPath);
            // The shared path is set from the repository's ConnString, so it always reflects the
            // dbPath passed in.
            PathsManagement.DbFileFullPath = r.ConnString;  
            string strFailMsg = "";

            PelsaVan.Business.IVoiceCallBiz biz = new VoiceCallBiz();
            var voiceCall = biz.GetVoiceCallEntity(ref strFailMsg);
            if (voiceCall != null)
            {
                this.lblCallTimeLimitOption.Text = GetCallTimeLimitOption(voiceCall.CallTimeLimitOption);
                // Only option 3 reveals the user-defined limit panel with its number. Options 0 to
                // 2 hide it, and their text comes from GetCallTimeLimitOption alone.
                if (voiceCall.CallTimeLimitOption == 3)
                {
                    this.pnlUserDefineCallTimeLimit.Visible = true;
                    this.lblUserDefineCallTimeLimit.Text = voiceCall.UserDefineCallTimeLimit.ToString();
                }
                else
                {
                    this.pnlUserDefineCallTimeLimit.Visible = false;
                }

                // Only the value 1 reads as ON; 0 and any other value show OFF.
                if (voiceCall.NPPOnOff == 1)
                {
                    this.lblNPP.Text = "ON";
                }
                else
                {
                    this.lblNPP.Text = "OFF";
                }
            }
            var emgCall = biz.GetEmergencyCallEntity(ref strFailMsg);
            if (emgCall != null)
            {
                // GetEmergencyType returns an empty string for type 0, so lblEmgType is blank in
                // that case. The switch below then decides which emergency fields show.
                this.lblEmgType.Text = GetEmergencyType(emgCall.EmgType);
                switch (emgCall.EmgType)
                {
                    // Type 0 hides the voice type and the emergency-voice panel and shows only the
                    // hot mic length panel. Types 1 to 3 do the reverse. Any value outside 0 to 3
                    // leaves visibility as the markup set it.
                    case 0: //RemoteInspectionStun
                        this.lblVoiceType.Visible = false;
                        this.pnlForEmerVoice.Visible = false;
                        this.pnlHotMicLength.Visible = true;
                        break;
                    case 1://HotMic
                        this.lblVoiceType.Visible = false;
                        this.pnlForEmerVoice.Visible = true;
                        this.pnlHotMicLength.Visible = false;
                        break;  
                    case 2://EmergencyVoice(8KArtificial)
                        this.lblVoiceType.Visible = true;
                        this.pnlForEmerVoice.Visible = true;
                        this.pnlHotMicLength.Visible = false;
                        // Type 2 maps to voice type 0 and type 3 to voice type 1. GetEmergencyType
                        // gives both types the same caption, so the codec difference appears only
                        // here.
                        this.lblVoiceType.Text = GetVoiceType(0);
                        break;
                    case 3://EmergencyVoice(11KVocoder)
                        this.lblVoiceType.Visible = true;
                        this.pnlForEmerVoice.Visible = true;
                        this.pnlHotMicLength.Visible = false;
                        this.lblVoiceType.Text = GetVoiceType(1);
                        break;
                    default:
                        break;
                }
                // For type 0 this whole block is skipped, so the send, channel, ACK, retry and GPS
                // labels keep their markup text.
                if (emgCall.EmgType!=0)
                {
                    //Contact Type 发送目标类型
                    this.lblSendType.Text = GetSendType(emgCall.ContactType);
                    // Contact type 2 has no sender name to show. GetSendType maps only 0 and 2, so
                    // contact type 1 gets an empty send-type caption while its name is still
                    // looked up below.
                    if (emgCall.ContactType==2)
                    {
                        this.lblSendName.Visible = false;
                    }
                    else
                    {
                        this.lblSendName.Visible = true;
                    }                    
                    //Channel 发送信道
                    if (!string.IsNullOrEmpty(emgCall.ChannelID))
                    {
                        PelsaVan.Business.IZoneBiz zoneBiz = new ZoneBiz();
                        var dtZone = zoneBiz.GetAllZoneChannelWithMdcDvoaDmrP25c();
                        if (dtZone != null)
                        {
                            // Single quotes are doubled so the ID stays a literal inside the
                            // DataTable.Select filter; for example, an ID of O'1 becomes 'O''1'.
                            // If several rows match, only the first is used.
                            var rows = dtZone.Select(String.Format("ChannelID = '{0}'", emgCall.ChannelID.Replace("'", "''")));
                            if (rows.Length > 0)
                            {
                                var dr = rows[0];
                                var zone = zoneBiz.GetZoneById(dr["ZoneID"].ToString(),ref strFailMsg);
                                if (zone!=null)
                                {
                                    // For example, zone number 3 named North reads "Z3 /  North";
                                    // note the two spaces after the slash.
                                    this.lblAllZone.Text = "Z" + zone.ZoneNo + " /  " + zone.Name;
                                }
                                // The knob index and channel name come from the same row, giving
                                // text such as "P5 /  Ch A". This label is set even when the zone
                                // lookup returns null.
                                this.lblZoneChannel.Text = "P" + dr["KnobIndex"] + " /  " + dr["ChannelName"];
                            }
                        }
                        
            
                        //Sendr 发送人
                        if (emgCall.ContactType==0)//组
                        {
                            var grp = biz.GetGroupByID(emgCall.ContactID);
                            if (grp!=null)
                            {
                                this.lblSendName.Text = grp.GroupName;
                            }
                        }
                        else if (emgCall.ContactType==1)
                        {//个呼
                            var mbr = biz.GetMemberByID(emgCall.ContactID);
                            if (mbr!=null)
                            {
                                this.lblSendName.Text = mbr.Name;
                            }
                        }
                        
                    }
                    //ACK Time Limit
                    this.lblACKTimeLimit.Text = emgCall.ACKTimeLimit.ToString();
                    //ImpoliteRetryTimes
                    this.lblImpoliteRetryTimes.Text = emgCall.ImpoliteRetryTimes.ToString();
                    //PoliteRetryTimes
                    this.lblPoliteRetryTimes.Text = emgCall.PoliteRetryTimes.ToString();
                    //GPSInformInterval
                    this.lblGPSInformInterval.Text = emgCall.GPSInformInterval.ToString();
                    //HotMicLength
                    this.lblHotMicLength.Text = emgCall.HotMicLength.ToString();
                }
                // Hot mic length is written again outside the type check so it is also filled for
                // type 0, the only type that shows the hot mic panel.
                this.lblHotMicLength.Text = emgCall.HotMicLength.ToString();
            }
            var dpsb = new PelsaVan.Business.DevParamSettingBiz();
            var manDownSetting = dpsb.GetManDownSetting();
            // If no man-down setting is stored, the defaults are used. The code below dereferences
            // manDownSetting without a further null check.
            if (manDownSetting == null)
            {
                manDownSetting = dpsb.GetDefaultManDownSetting();
            }
            // With tilt on, the level, pre-alert time and duration are filled. With tilt off,
            // their captions, values and units are all hidden, so no empty rows remain.
            if (manDownSetting.TiltOnOff == 1)
            {
                this.lblTiltOnOff.Text = "ON";
                this.lblTiltLevel.Text = GetTiltLevel(manDownSetting.TiltLevel);
                this.lblTilePreAlertTime.Text = manDownSetting.TilePreAlertTime.ToString();
                this.lblTiltDuration.Text = manDownSetting.TiltDuration.ToString();
            }
            else
            {
                this.lblTiltOnOff.Text = "OFF";
                this.TiltLevel.Visible = false;
                this.TiltDuration.Visible = false;
                this.TilePreAlertTime.Visible = false;
                this.lblTiltLevel.Visible = false;
                this.lblTilePreAlertTime.Visible = false;
                this.lblTiltDuration.Visible = false;
                this.unitTiltDuration.Visible = false;
                this.unitTilePreAlertTime.Visible = false;
            }
            // Still detection follows the same rule: 1 shows the duration, and anything else hides
            // its caption, value and unit.
            if (manDownSetting.StillOnOff == 1)
            {
                this.lblStillOnOff.Text = "ON";
                this.lblStillDuration.Text = manDownSetting.StillDuration.ToString();
            }
            else
            {
                this.lblStillOnOff.Text = "OFF";
                this.lblStillDuration.Visible = false;
                this.StillDuration.Visible = false;
                this.unitStillDuration.Visible = false;
            }
            // Free fall uses the same on/off pattern as still detection.
            if (manDownSetting.FreeFallOnOff == 1)
            {
                this.lblFreeFallOnOff.Text = "ON";
                this.lblFreeFallDuration.Text = manDownSetting.FreeFallDuration.ToString();
            }
            else
            {
                this.lblFreeFallOnOff.Text = "OFF";
                this.lblFreeFallDuration.Visible = false;
                this.FreeFallDuration.Visible = false;
                this.unitFreeFallDuration.Visible = false;
            }
            }
        }

        /// <summary>
        /// Tilt levels are 1-based while the resource keys start unnumbered; for example, level 1
        /// maps to "cboTiltLevel.Items" and level 3 to "cboTiltLevel.Items2". Level 0 or any value
        /// above 5 yields an empty string.
        /// </summary>
        private string GetTiltLevel(int index)
        {
            string tiltLevel = "";
            switch (index)
            {
                case 1:
                    tiltLevel = resVoiceCall.GetObject("cboTiltLevel.Items").ToString();
                    break;
                case 2:
                    tiltLevel = resVoiceCall.GetObject("cboTiltLevel.Items1").ToString();
                    break;
                case 3:
                    tiltLevel = resVoiceCall.GetObject("cboTiltLevel.Items2").ToString();
                    break;
                case 4:
                    tiltLevel = resVoiceCall.GetObject("cboTiltLevel.Items3").ToString();
                    break;
                case 5:
                    tiltLevel = resVoiceCall.GetObject("cboTiltLevel.Items4").ToString();
                    break;
                default:
                    tiltLevel = "";
                    break;
            }
            return tiltLevel;
        }
        /// <summary>
        /// The section numbers 7-1, 7-2, 7-2-1 and 7-2-2 are fixed text prepended to the localized
        /// titles. Every key read here must exist, because GetObject returns null for a missing key
        /// and the following ToString call would then throw.
        /// </summary>
        private void Translate()
        {
            this.lblVoiceCallTitle.Text = "7-1 " + resVoiceCall.GetObject("fbVoiceCall.Text").ToString();

            this.lblCallTimeLimit.Text = resVoiceCall.GetObject("lblCallTimeLimit.Text").ToString();
            this.CallTimeLimitOption.Text = resVoiceCall.GetObject("lab_CallTimeLimitOption.Text").ToString();
            this.unitUserDefineCallTimeLimit.Text = resVoiceCall.GetObject("unitUserDefineCallTimeLimit.Text").ToString();

            this.NPP.Text = resVoiceCall.GetObject("lab_NPP.Text").ToString();

            this.lblEmergencyCallTitle.Text = "7-2 " + resVoiceCall.GetObject("fbEmergencyCall.Text").ToString();
            this.lblEmergencyCallTitle2.Text = "7-2-1 " + resVoiceCall.GetObject("tpEmergencyCall.Text").ToString();
            this.EmgType.Text = resVoiceCall.GetObject("lab_EmgType.Text").ToString();
            this.ContactType.Text = resVoiceCall.GetObject("lab_ContactType.Text").ToString();
            this.lblChannel.Text = resVoiceCall.GetObject("lblChannel.Text").ToString();
            this.Sender.Text = resVoiceCall.GetObject("lblSender.Text").ToString();
            this.ACKTimeLimit.Text = resVoiceCall.GetObject("lab_ACKTimeLimit.Text").ToString();
            this.unitACKTimeLimit.Text = resVoiceCall.GetObject("unitACKTimeLimit.Text").ToString();
            this.lblNoAckRetryTimes.Text = resVoiceCall.GetObject("lblNoAckRetryTimes.Text").ToString();
            this.ImpoliteRetryTimes.Text = resVoiceCall.GetObject("lab_ImpoliteRetryTimes.Text").ToString();
            this.PoliteRetryTimes.Text = resVoiceCall.GetObject("lab_PoliteRetryTimes.Text").ToString();
            this.GPSInformInterval.Text = resVoiceCall.GetObject("lab_GPSInformInterval.Text").ToString();
            this.unitGPSInformInterval.Text = resVoiceCall.GetObject("unitGPSInformInterval.Text").ToString();
            this.HotMicLength.Text = resVoiceCall.GetObject("lab_HotMicLength.Text").ToString();
            this.unitHotMicLength.Text = resVoiceCall.GetObject("unitHotMicLength.Text").ToString();

            this.lblMandownTitle.Text = "7-2-2 " + resVoiceCall.GetObject("tpMandown.Text").ToString();
            // A colon is appended to the three on/off captions because their resource text comes
            // from checkbox labels rather than field labels.
            this.TiltOnOff.Text = resVoiceCall.GetObject("chkTilt.Text").ToString() + ":";
            this.TiltLevel.Text = resVoiceCall.GetObject("lab_TiltLevel.Text").ToString();          
            this.TiltDuration.Text = resVoiceCall.GetObject("lab_TiltDuration.Text").ToString();
            this.unitTiltDuration.Text = resVoiceCall.GetObject("unitTiltDuration.Text").ToString();
            this.TilePreAlertTime.Text = resVoiceCall.GetObject("lab_TilePreAlertTime.Text").ToString();
            this.unitTilePreAlertTime.Text = resVoiceCall.GetObject("unitTilePreAlertTime.Text").ToString();
            

            this.StillOnOff.Text = resVoiceCall.GetObject("chkStill.Text").ToString() + ":";
            this.StillDuration.Text = resVoiceCall.GetObject("lab_StillDuration.Text").ToString();
            this.unitStillDuration.Text = resVoiceCall.GetObject("unitStillDuration.Text").ToString();
            this.FreeFallOnOff.Text = resVoiceCall.GetObject("chkFreeFall.Text").ToString() + ":";
            this.FreeFallDuration.Text = resVoiceCall.GetObject("lab_FreeFallDuration.Text").ToString();
            this.unitFreeFallDuration.Text = resVoiceCall.GetObject("unitFreeFallDuration.Text").ToString();
        }
        
        
        /// <summary>
        /// Codes 0 to 3 map to "cboCallTimeLimitOption.Items" through "Items3". BindControl treats
        /// code 3 as the user-defined limit, and any other code gives an empty string.
        /// </summary>
        private string GetCallTimeLimitOption(int index)
        {
            string retVal = "";
            switch(index)
            {
                case 0:
                    retVal = resVoiceCall.GetObject("cboCallTimeLimitOption.Items").ToString();
                    break;
                case 1:
                    retVal = resVoiceCall.GetObject("cboCallTimeLimitOption.Items1").ToString();
                    break;
                case 2:
                    retVal = resVoiceCall.GetObject("cboCallTimeLimitOption.Items2").ToString();
                    break;
                case 3:
                    retVal = resVoiceCall.GetObject("cboCallTimeLimitOption.Items3").ToString();
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Code 0 deliberately stays empty, and codes 2 and 3 share one caption. Any code above 3
        /// also returns an empty string.
        /// </summary>
        private string GetEmergencyType(int index)
        {
            string retVal = "";
            switch(index)
            {
                case 0:
                    break;
                case 1:
                    retVal = resVoiceCall.GetObject("cboEmgType.Items").ToString();
                    break;
                case 2:
                case 3:
                    retVal = resVoiceCall.GetObject("cboEmgType.Items1").ToString();
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// BindControl only ever passes 0 or 1, derived from emergency types 2 and 3.
        /// </summary>
        private string GetVoiceType(int index)
        {
            string retVal = "";
            switch(index)
            {
                case 0:
                    retVal = resVoiceCall.GetObject("cboVoiceType.Items").ToString();
                    break;
                case 1:
                    retVal = resVoiceCall.GetObject("cboVoiceType.Items1").ToString();
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Only contact types 0 and 2 have captions here, so type 1 and any other value return an
        /// empty string.
        /// </summary>
        private string GetSendType(int index)
        {
            string retVal="";
            switch (index)
            {
                case 0:
                    retVal = resVoiceCall.GetObject("cboSendType.Items").ToString();
                    break;
                case 2:
                    retVal = resVoiceCall.GetObject("cboSendType.Items1").ToString();
                    break;
            }
            return retVal;
        }

    }
}
