/*
 * Fills a read-only panel of labels that describes one conventional channel knob. BindData is the
 * only entry point and runs in three phases. First it writes a raw display value for each setting,
 * using the frequency and protocol lookups and the small Get helpers that turn stored codes into
 * text. Next the SetEnable helpers overwrite with "N/A" any field that the channel's protocol type
 * or reset mode does not support. Last, the Monitor and Common receiving modes blank the fields
 * they lack. Each phase overwrites text left by the one before it, so their order decides what the
 * user sees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PelsaVan;
using PelsaVan.Business;
using PelsaVan.Business.OrgBusiness;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;

namespace WebApp.NewUserControl
{
    public partial class ZoneDetailSingleConentionalCh : System.Web.UI.UserControl
    {
        /// <summary>
        /// Business objects are created once per control instance and are only used by BindData to
        /// look up conventional frequencies and the protocol setting list.
        /// </summary>
        private IFreqBiz m_freqBiz = new FreqBiz();
        IProtocolBiz proBiz = new ProtocolBiz();

        /// <summary>
        /// Nothing is bound on load. The hosting page must call BindData with the channel data
        /// before rendering, or every label keeps its markup default.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Display names for audio squelch and similar options are read from the resources compiled
        /// for the selective call knob control. A key missing from those resources makes GetObject
        /// return null, and the ToString call then throws.
        /// </summary>
        System.Resources.ResourceManager resZone = new System.Resources.ResourceManager(typeof(View.CreateOrgDbFile.ucSelectiveCallKnob));

        /// <summary>
        /// The knob supplies the stored values. dtChanngeGroups holds listen rows for many channels
        /// and is filtered here by this channel's ID. allGroups turns a group ID into a group name.
        /// receivingMode decides which reset-mode table is used and which fields end up as "N/A".
        /// </summary>
        public void BindData(ReceivingMode receivingMode, SingleConvCHKnob singleConvCHKnob, DataTable dtChanngeGroups, List<Group> allGroups)
        {   
            // A null knob leaves every label untouched.
            if (singleConvCHKnob == null) return;

            //Channel Frequency: from 9. Common List table
            DataTable dtConvFreq = m_freqBiz.GetConvFreq();
            int indexChannelFreq = 0;
            if (dtConvFreq != null){            
                for(int i=1;i<=dtConvFreq.Rows.Count;i++){
                    if (dtConvFreq.Rows[i-1]["FreqID"].ToString() == singleConvCHKnob.ConvFreqID){
                        indexChannelFreq = i;
                        break;
                    }
                }
            }    	        
            // The knob's frequency ID must resolve to a frequency, because its fields are read
            // below without a null check.
            ConventionalFreq convFreq = m_freqBiz.GetConFreqById(singleConvCHKnob.ConvFreqID);
            // RxFreq is in hertz and is scaled to MHz with five decimals and at least three
            // integer digits. For example, 150125000 becomes "150.12500" and 45000000 becomes
            // "045.00000". A band-width code outside 1 to 3 leaves the KHz part empty.
            txtChannelFrequency.Text = string.Format("{0} ({1}MHz / {2}KHz)", convFreq.Name, string.Format("{0:000.00000}", (Convert.ToDecimal(convFreq.RxFreq.ToString()) * (decimal)0.000001)), GetBandWidthShortName(convFreq.RxBandWidth));

            //Protocol Setting
            List<ProtocolSetting> proSettingList = proBiz.GetProtocolSetting();
            // Once the block below has run, proSetting is never null, which is why the later casts
            // of proSetting.ProtocolType can run without a check.
            ProtocolSetting proSetting = null;
            if (proSettingList != null)
                proSetting = proSettingList.Find(p => p.ID == singleConvCHKnob.ProtocolSettingID);
            if (proSetting == null)
            {
                // This one fixed ID gets the label "CSQ". Any other ID missing from the list
                // leaves the protocol label as the markup left it.
                if (singleConvCHKnob.ProtocolSettingID == "0000000000000000")
                {
                    txtProtocolSetting.Text = "CSQ";
                }                    
                // A protocol setting that is not in the list is shown as none, as the CSQ one is.
                proSetting = new ProtocolSetting() { ProtocolType = 0 }; ;
            }
            else {
                // The protocol type is turned into its display name by the shared Common helper,
                // and the setting's own name is shown as the alias.
                txtProtocolSetting.Text = string.Format("Protocol: {0} / Alias: {1}", PelsaVan.Business.Common.GetProtocol(proSetting.ProtocolType), proSetting.ProtocolName);
            }
             // The first tone row shows a NAC for P25c, a color code for DMR, and CTCSS/CDCSS
             // tones for every other protocol. The digital branches hide the extra tone rows 2 to
             // 5.
             if (proSetting !=null && proSetting.ProtocolType == (int)ProtocolType.P25c)
             {
                lblCTCDCSS_P25C_DMR.Text = "NAC(HEX)";
                // The NAC is shown as uppercase hex without padding, so 659 is shown as "293".
                txtCTCDCSS_P25C_DMR.Text = string.Format("{0}",singleConvCHKnob.RxNAC.ToString("X"));
                CTCD2.Visible = false;
                CTCD3.Visible = false;
                CTCD4.Visible = false;
                CTCD5.Visible = false;                
            }
            else if (proSetting != null && proSetting.ProtocolType == (int)ProtocolType.DMR)
            {
                lblCTCDCSS_P25C_DMR.Text = "Color Code";
                txtCTCDCSS_P25C_DMR.Text = string.Format("{0}", singleConvCHKnob.RxColorCode);
                CTCD2.Visible = false;
                CTCD3.Visible = false;
                CTCD4.Visible = false;
                CTCD5.Visible = false;
            }
            else
            {
                // For analog protocols the channel can carry up to five receive tones. The first
                // one always comes from the knob itself. Entries 1 to 4 of the loaded list fill
                // rows 2 to 5, and entry 0 of the list is never read.
                OrganizationBiz biz = new OrganizationBiz();
                List<SaInfoEx> chSaInfoList = biz.getSingleCHRxSaInfo(singleConvCHKnob.ChannelID);
                // Each extra row is shown only when the list has at least that many entries. For
                // example, a count of 3 shows rows 2 and 3 and hides rows 4 and 5.
                CTCD2.Visible = chSaInfoList.Count >= 2 ? true : false;
                CTCD3.Visible = chSaInfoList.Count >= 3 ? true : false;
                CTCD4.Visible = chSaInfoList.Count >= 4 ? true : false;
                CTCD5.Visible = chSaInfoList.Count >= 5 ? true : false;

                // The first label gets the suffix "1" only when more rows follow it, so a single
                // tone keeps the plain label.
                lblCTCDCSS_P25C_DMR.Text = chSaInfoList.Count > 1 ? "CTCSS/CDCSS 1" : "CTCSS/CDCSS";
                txtCTCDCSS_P25C_DMR.Text = GetCTCDCSSText(singleConvCHKnob);
                if (chSaInfoList.Count >= 2)
                {
                    txtCTCDCSS2.Text = GetCTCDCSSText(chSaInfoList[1].SaType, chSaInfoList[1].ctFreq, chSaInfoList[1].cdCodeWord, chSaInfoList[1].cdModSense);
                }
                if (chSaInfoList.Count >= 3)
                {
                    txtCTCDCSS3.Text = GetCTCDCSSText(chSaInfoList[2].SaType, chSaInfoList[2].ctFreq, chSaInfoList[2].cdCodeWord, chSaInfoList[2].cdModSense);
                }
                if (chSaInfoList.Count >= 4)
                {
                    txtCTCDCSS4.Text = GetCTCDCSSText(chSaInfoList[3].SaType, chSaInfoList[3].ctFreq, chSaInfoList[3].cdCodeWord, chSaInfoList[3].cdModSense);
                }
                if (chSaInfoList.Count >= 5)
                {
                    txtCTCDCSS5.Text = GetCTCDCSSText(chSaInfoList[4].SaType, chSaInfoList[4].ctFreq, chSaInfoList[4].cdCodeWord, chSaInfoList[4].cdModSense);
                }                
            }

            //Emphasis,Compander,Audio Squelch: from 6. Conventional Setting, 7. Emphasis Setting, 8. Compander Setting
            txtEmphasis.Text = singleConvCHKnob.Emphasis == 1 ? "Yes" : "No";
            // Emphasis and compander are stored as flags where only 1 counts as "Yes". Any other
            // value, not just 0, shows "No".
            txtCompander.Text = singleConvCHKnob.Compander == 1 ? "Yes" : "No";
            txtAudioSquelch.Text = GetAudioSquelchName(singleConvCHKnob.AudioSquelch);

            //read mode              
            View.Model.NameValueVModel resetModeVal = null;
            // Each receiving mode looks up the stored reset mode in its own name table. The
            // comparison uses string forms so that the table values and the knob's integer can be
            // matched. Common mode uses neither table, so resetModeVal stays null.
            if (receivingMode.CurrentMode == (int)ReceivingMode.Modes.Selective)
            {
                resetModeVal = View.CreateOrgDbFile.ucSelectiveCallKnob.table_SelectiveCall_Reset_Mode.Find(m => ((object)m.Value).ToString() == singleConvCHKnob.ResetMode.ToString());
            }
            else if (receivingMode.CurrentMode == (int)ReceivingMode.Modes.Monitor)
            {
                resetModeVal = View.CreateOrgDbFile.ucSelectiveCallKnob.table_MonitorMode_Reset_Mode.Find(m => ((object)m.Value).ToString() == singleConvCHKnob.ResetMode.ToString());
            }
            // When no table entry matches, the label is left empty. The rules further down may
            // still replace it with "N/A".
            txtResetMode.Text = resetModeVal != null ? resetModeVal.Name : "";            

            //Delay Time: 1. Off, ...30s: A:if mode 0/3, Reset mode 1/3/4; B:else "N/A"
            txtDelayTimer.Text = singleConvCHKnob.DelayNTime.ToString() + " s";

            //Record Delay Function: from 10. Carrier Delay Function: 1. Unable,2.Enable
            txtRecordDelayFunction.Text = singleConvCHKnob.EnableCarrierOffTime == 1 ? "Enable" : "Disable";

            //Record Delay Time: from Carrier Delay Function value list: 3s ...30s
            txtRecordDelayTimer.Text = singleConvCHKnob.CarrierOffDelayTime.ToString() + " s";

            //Push to Listen (Only in selective Call)
            txtPushtoListen.Text = singleConvCHKnob.PushToListen == 1 ? "Yes" : "No";

            //Privacy (Only in selective Call)
            txtPrivacy.Text = singleConvCHKnob.Privacy == 1 ? "Yes" : "No";

            //Voice Storage (Only in selective Call)
            txtVoiceStorage.Text = GetVoiceStorageText((ProtocolType)proSetting.ProtocolType, receivingMode.CurrentMode, singleConvCHKnob.RecordFlag);

            //Voice Buffering - Only Conventional CH In Analog Mode & Enable
            txtVoiceBuffering.Text = singleConvCHKnob.VoiceBuffering == 1 ? "Enable" : "Disable";

            //Squelch Option (Only in selective Call)
            txtSquelchOption.Text = GetSquelchOptionText((ProtocolType)proSetting.ProtocolType, receivingMode.CurrentMode, singleConvCHKnob.SquelchOption);           
            
            //Repeater Mode - Only Conventional CH In Digital & MPT1327 Mode
            txtRepeaterMode.Text = singleConvCHKnob.TransmitMode == (int)PelsaVan.SignalingStandard.ConventionalTxMode.ConvRepeater ? "Enable" : "Disable";//(int)ConventionalTxMode.ConvDirect: 1,ConvRepeater: 0

            // get listened groups
            DataRow[] rowsChannelGroups = null;
            // Without channel-group rows, rowsChannelGroups stays null and the listened group ends
            // up as "N/A".
            if (dtChanngeGroups != null && dtChanngeGroups.Rows.Count > 0)
            {
                // The filter keeps only this channel's rows and leaves out rows whose GroupID
                // equals one fixed value.
                rowsChannelGroups = dtChanngeGroups.Select(string.Format("ChannelID='{0}' AND GroupID<>'0000000000000000'", singleConvCHKnob.ChannelID));
            }
           
            if (allGroups == null) return;
            string strListenGroup = "";
            if (rowsChannelGroups!= null && rowsChannelGroups.Count() > 0)
            {
                foreach (DataRow row in rowsChannelGroups)
                {
                    // A group ID that has no match in allGroups is skipped below, so it adds
                    // nothing to the text.
                    var g = allGroups.Find(grp => grp.GroupID == row["GroupID"].ToString());
                    // The four flag checks run in order and each later match overwrites the
                    // earlier one. The result is the last set flag in the order Off Duty,
                    // Priority, Out Of Range, OTA. A row with both OffDuty and Priority set to "1"
                    // shows "Priority". A DB null or any value other than "1" counts as unset.
                    string strStatus = "None";
                    if (!row.IsNull("OffDuty") && row["OffDuty"].ToString() == "1")
                    {
                        strStatus = "Off Duty";
                    }
                    if (!row.IsNull("Priority") && row["Priority"].ToString() == "1")
                    {
                        strStatus = "Priority";
                    }
                    if (!row.IsNull("OutOfRange") && row["OutOfRange"].ToString() == "1")
                    {
                        strStatus = "Out Of Range";
                    }
                    if (!row.IsNull("OTA") && row["OTA"].ToString() == "1")
                    {
                        strStatus = "OTA";
                    }
                    if (g != null)
                    {
                        // Each entry is appended with a leading separator, for example ",
                        // Alpha(None), Beta(OTA)".
                        strListenGroup += ", " + g.GroupName + string.Format("({0})",strStatus);
                    }
                }
                // Removing the leading comma and space turns ", Alpha(None), Beta(OTA)" into
                // "Alpha(None), Beta(OTA)".
                strListenGroup = strListenGroup.TrimStart(new char[] { ',', ' ' });
            }
            
            // This is "N/A" when there are no rows or when none of the rows match a known group.
            txtListenedGroup.Text = string.IsNullOrEmpty(strListenGroup) ? "N/A" : strListenGroup;

            //According to spec
            SetEnableEmphasis((ProtocolType)proSetting.ProtocolType);
            // Like the emphasis rule above it, these rules must run after the raw values are
            // written. They only ever replace text with "N/A", so running them earlier would let
            // the assignments above undo them.
            SetEnableCompander((ProtocolType)proSetting.ProtocolType);
            SetEnableAudioSquelch((ProtocolType)proSetting.ProtocolType);

            SetEnableResetMode((ProtocolType)proSetting.ProtocolType);
            // The stored alert mode is shifted down by one before it is compared with the
            // RecordingAlert values.
            SetEnableVoiceBuffering((ProtocolType)proSetting.ProtocolType, singleConvCHKnob.AlertMode-1);
            SetEnableSquelchOption((ProtocolType)proSetting.ProtocolType);
            SetEnableRepeaterMode((ProtocolType)proSetting.ProtocolType);
            // The delay and record-delay rules depend on both the protocol type and the stored
            // reset mode. The record delay time also needs the carrier-off flag to equal 1.
            SetEnableDelayNTime((ProtocolType)proSetting.ProtocolType, singleConvCHKnob.ResetMode);            
            SetEnableRecordDelayFunction((ProtocolType)proSetting.ProtocolType, singleConvCHKnob.ResetMode);
            SetEnableRecordDelayTime((ProtocolType)proSetting.ProtocolType, singleConvCHKnob.ResetMode, singleConvCHKnob.EnableCarrierOffTime == 1);

            // This block runs last, so it overrides every value and rule above. Selective mode
            // keeps whatever the protocol rules left.
            if (receivingMode.CurrentMode == (int)ReceivingMode.Modes.Monitor)
            {
                txtPushtoListen.Text = "N/A";
                txtPrivacy.Text = "N/A";
            }
            else if (receivingMode.CurrentMode == (int)ReceivingMode.Modes.Common)
            {
                txtResetMode.Text = "N/A"; //Common doesnot have "Reset Mode" properties
                txtDelayTimer.Text = "N/A"; //Common doesnot have "Delay Timer" properties
                txtRecordDelayFunction.Text = "N/A";
                txtRecordDelayTimer.Text = "N/A";
                txtPushtoListen.Text = "N/A";
                txtPrivacy.Text = "N/A";
                txtVoiceStorage.Text = "N/A";
                txtVoiceBuffering.Text = "N/A";
            }
        }

        /// <summary>
        /// The knob's own receive tone fields fill the first tone row. The mod-sense value is taken
        /// from the knob's TxCDModSense.
        /// </summary>
        private string GetCTCDCSSText(SingleConvCHKnob singleConvCHKnob)
        {
            return GetCTCDCSSText(singleConvCHKnob.RxSaType, singleConvCHKnob.RxCTFreq, singleConvCHKnob.RxCDCodeWord, singleConvCHKnob.TxCDModSense);
        }

        /// <summary>
        /// The text depends on the tone type: "None" for no tone, a frequency in hertz for CTCSS,
        /// and an octal codeword for CDCSS. For any other type value the initial text is returned
        /// unchanged.
        /// </summary>
        private string GetCTCDCSSText(int RxSaType, int RxCTFreq, int RxCDCodeWord, int RxCDModSense)
        {
            string strCTCDCSS = "CCSS/CDCSS";             
            switch (RxSaType)
            {
                case (int)PelsaVan.SignalingStandard.SATone.None:
                    strCTCDCSS = "None";
                    break;
                case (int)PelsaVan.SignalingStandard.SATone.CTCSS:
                    // The stored frequency is in tenths of a hertz, so 885 is shown as "88.5 Hz".
                    strCTCDCSS = string.Format("{0} / Frequency: {1} Hz", GetSaTypeName(RxSaType), (Convert.ToDecimal(RxCTFreq) / (decimal)10).ToString("0.0"));
                    break;
                case (int)PelsaVan.SignalingStandard.SATone.CDCSS:
                    // The codeword is shown in octal, padded with zeros to four digits. For
                    // example, 19 becomes "23" in octal and is shown as "0023".
                    strCTCDCSS = string.Format("{0} / Codeword: {1}", GetSaTypeName(RxSaType), Convert.ToString(RxCDCodeWord, 8).PadLeft(4, '0'));
                    // A mod-sense value of 1 appends " Invert". Any other value leaves the
                    // codeword as it is.
                    if (RxCDModSense == 1) //1 Invert
                    {
                        strCTCDCSS += " Invert";
                    }
                    break;
            }
            return strCTCDCSS;
           
        }

        /// <summary>
        /// This turns a stored band-width code into the KHz figure shown with the channel
        /// frequency. Unknown codes give an empty string.
        /// </summary>
        private string GetBandWidthShortName(int id)
        {
            switch (id)
            {
                case 1:
                    return "12.5";
                case 2:
                    return "25";
                case 3:
                    return "20";
            }
            return "";
        }
        /// <summary>
        /// Codes 0 to 2 map to the three resource entries for the audio combo items. Any other code
        /// gives an empty string.
        /// </summary>
        private string GetAudioSquelchName(int audioSquelch)
        {
            switch (audioSquelch)
            {
                case 0:
                    return resZone.GetObject("cboAudio.Items").ToString();
                case 1:
                    return resZone.GetObject("cboAudio.Items1").ToString();
                case 2:
                    return resZone.GetObject("cboAudio.Items2").ToString();
            }
            return "";
        }
        private string GetTxPowerName(int txPowerLevel)
        {
            switch (txPowerLevel)
            {
                case 0:
                    return resZone.GetObject("cboTxPower.Items").ToString();
                case 1:
                    return resZone.GetObject("cboTxPower.Items1").ToString();
                case 2:
                    return resZone.GetObject("cboTxPower.Items2").ToString();
            }
            return "";
        }


        private string GetOpenSpeadkerLogic(int openSpeakerLogic)
        {
            switch (openSpeakerLogic)
            {
                case 0:
                    return resZone.GetObject("cboSpeaker.Items").ToString();
                case 1:
                    return resZone.GetObject("cboSpeaker.Items1").ToString();
            }
            return "";
        }
        
        /// <summary>
        /// This gives the tone type name used as the prefix in the tone text. Unknown types give an
        /// empty string.
        /// </summary>
        private string GetSaTypeName(int saType)
        {
            switch (saType)
            {
                case (int)PelsaVan.SignalingStandard.SATone.None:
                    return "None";                    
                case (int)PelsaVan.SignalingStandard.SATone.CTCSS:
                    return "CTCSS";                    
                case (int)PelsaVan.SignalingStandard.SATone.CDCSS:
                    return "CDCSS";
            }
            return "";
        }

        /// <summary>
        /// Only P25c shows a squelch option. The first branch covers the Selective and Common
        /// modes. Every other mode value falls into the Monitor branch.
        /// </summary>
        private string GetSquelchOptionText(ProtocolType p, int recvMode, int squelchOption)
        {
            if (p != ProtocolType.P25c)
            {
                return "N/A";
            }
            
            // Selective or Common:
            if (recvMode == (int)ReceivingMode.Modes.Selective || recvMode == (int)ReceivingMode.Modes.Common)
            {
                switch (squelchOption)
                {
                    case (int)PelsaVan.SignalingStandard.SquelchOption.SelectiveSquelch:
                        return "Selective Squelch";                        
                    case (int)PelsaVan.SignalingStandard.SquelchOption.NormalSquelch:
                        return "Normal Squelch";                        
                    case (int)PelsaVan.SignalingStandard.SquelchOption.DontCare:
                        return "Don't Care NAC";                        
                }
                // A stored value that matches none of the three options is shown as "Selective
                // Squelch".
                return "Selective Squelch"; //Set Default value
            }
            else //for Monitor
            {
                // In the Monitor branch only Normal Squelch keeps its own name. The other two
                // options and any unknown value all show "Monitor".
                switch (squelchOption)
                {
                    case (int)PelsaVan.SignalingStandard.SquelchOption.NormalSquelch:
                        return "Normal Squelch";                        
                    case (int)PelsaVan.SignalingStandard.SquelchOption.DontCare:
                    case (int)PelsaVan.SignalingStandard.SquelchOption.SelectiveSquelch:
                    default: //Others, display default value (Monitor)
                        return "Monitor";
                }
            }
        }

        /// <summary>
        /// In Selective mode, CSQ has no voice storage, and a stored value of 2 shows "N/A" because
        /// only Off and ID Match are offered there. In other modes the value 2 shows "All Voice".
        /// Any value above 2 shows "N/A" in every mode.
        /// </summary>
        private string GetVoiceStorageText(ProtocolType p, int recvMode, int recordFlag)
        {
            if (recvMode == (int)ReceivingMode.Modes.Selective)
            {
                if (p == ProtocolType.CSQ)
                {     
                     return "N/A";                   
                }
                switch (recordFlag) //0: Off, 1: Id Match, 2: All Voice
                {
                    case 0:
                        return "Off";
                    case 1:
                        return "ID Match";
                    default:
                        return "N/A";
                }
            }
            else
            {
                switch (recordFlag)
                {
                    case 0:
                        return "Off";                        
                    case 1:
                        return "ID Match";
                    case 2:
                        return "All Voice";
                    default:
                        return "N/A";
                }
            }
        }

        //Preset: Conventional CH Emphasis setting Cell: cboEmphasis
        private void SetEnableEmphasis(ProtocolType p)
        {
            // The emphasis text is kept only for CSQ, CAS, BPSK and MPT1327. Every other protocol
            // type, including the placeholder used for an unknown setting, shows "N/A".
            if (p == ProtocolType.CSQ || p == ProtocolType.CAS || p == ProtocolType.BPSK || p == ProtocolType.MPT1327) 
            {
            }
            else
            {
                txtEmphasis.Text = "N/A";
            }
        }

        //Preset: Conventional CH Compander setting Cell: cboCompander
        private void SetEnableCompander(ProtocolType p)
        {
            if (p == ProtocolType.CSQ || p == ProtocolType.CAS || p == ProtocolType.BPSK || p == ProtocolType.MPT1327)
            {
            }
            else
            {
                txtCompander.Text = "N/A";
            }
        }

        //Preset: Conventional CH Audio Squelch setting Cell: cboAudio
        private void SetEnableAudioSquelch(ProtocolType p)
        {
            // Audio squelch applies to the same four analog types plus NXDN and P25c. DMR and any
            // other type show "N/A".
            if (p == ProtocolType.CSQ || p == ProtocolType.CAS || p == ProtocolType.BPSK || p == ProtocolType.MPT1327 || p == ProtocolType.NXDN || p == ProtocolType.P25c)
            {
            }
            else
            {
                txtAudioSquelch.Text = "N/A";
            }
        }

        //Preset: Conventional CH (Selective Call or Monitor) -> Reset Mode Cell:cboResetMode
        private void SetEnableResetMode(ProtocolType p)
        {
            // Unlike emphasis, reset mode is not shown for CSQ. Only CAS, BPSK and MPT1327 keep
            // it.
            if (p == ProtocolType.CAS || p == ProtocolType.BPSK || p == ProtocolType.MPT1327)
            {
            }
            else
            {
                txtResetMode.Text = "N/A";
            }
        }

        //Preset: Conventional CH (Selective Call or Monitor) -> Delay Time Cell:txtDelayTime
        private void SetEnableDelayNTime(ProtocolType p, int resetModeValue)
        {
            // The delay time needs both a supported protocol type and a reset mode that is one of
            // these three values. Every other combination shows "N/A".
            if (p == ProtocolType.CAS || p == ProtocolType.BPSK || p == ProtocolType.MPT1327)
            {
                if (resetModeValue == (int)PelsaVan.SignalingStandard.ResetMode.SignalingCarrierControl
                    || resetModeValue == (int)PelsaVan.SignalingStandard.ResetMode.SignalingCarrierDelayControl
                    || resetModeValue == (int)PelsaVan.SignalingStandard.ResetMode.Controlled) //Reset Mode sweit to CTDCSS/DCCS or Signaling or Just Carrier
                {                    
                }
                else
                {
                    txtDelayTimer.Text = "N/A";
                }
            }
            else
            {
                txtDelayTimer.Text = "N/A";
            }
        }

        //Preset: Conventional CH (Selective Call or Monitor) -> Carrier Delay Function Cell:cbEnableCarrierOffTime
        private void SetEnableRecordDelayFunction(ProtocolType p, int resetModeValue)
        {
            // This rule is narrower than the delay time rule. Only the two signaling carrier reset
            // modes keep the carrier delay flag, and Controlled does not.
            if (p == ProtocolType.CAS || p == ProtocolType.BPSK || p == ProtocolType.MPT1327)
            {
                if (resetModeValue == (int)PelsaVan.SignalingStandard.ResetMode.SignalingCarrierControl
                    || resetModeValue == (int)PelsaVan.SignalingStandard.ResetMode.SignalingCarrierDelayControl) //Reset Mode sweit to CTDCSS/DCCS or Signaling or Just Carrier
                {                    
                }
                else
                {
                    txtRecordDelayFunction.Text = "N/A";
                }
            }
            else
            {
                txtRecordDelayFunction.Text = "N/A";
            }  
        }

        
        //Preset: Conventional CH (Selective Call or Monitor) -> Carrier Delay Function Cell:nudCarrierOffDelayTime
        private void SetEnableRecordDelayTime(ProtocolType p, int resetModeValue, bool recordDelayFunctionEnable)
        {            
            // The record delay time is shown only where the record delay function is itself shown
            // and switched on. In all other cases it shows "N/A".
            if (p == ProtocolType.CAS || p == ProtocolType.BPSK || p == ProtocolType.MPT1327)
            {
                if (resetModeValue == (int)PelsaVan.SignalingStandard.ResetMode.SignalingCarrierControl 
                    || resetModeValue == (int)PelsaVan.SignalingStandard.ResetMode.SignalingCarrierDelayControl) //Reset Mode sweit to CTDCSS/DCCS or Signaling or Just Carrier
                {
                    if (recordDelayFunctionEnable)
                    {                        
                    }
                    else
                    {
                        txtRecordDelayTimer.Text = "N/A";
                    }
                }
                else
                {
                    txtRecordDelayTimer.Text = "N/A";  
                }
            }
            else
            {
                txtRecordDelayTimer.Text = "N/A";  
            }
        }   

        //Preset: Conventional CH (Selective Call or Monitor) -> Push To Listen Cell:ckPushToListen
        private void SetEnablePushToListen(bool enable)
        {
            if (!enable)
            {
                txtPushtoListen.Text = "N/A";
            }
        }

        //Preset: Conventional CH (Selective Call or Monitor) -> Privacy Cell:ckSecureTx
        private void SetEnablePrivacy(bool enable)
        {
            if (!enable)
            {
                txtPrivacy.Text = "N/A";
            }
        }        

        //Preset: Conventional CH (Selective Call) -> Voice buffering Cell:cblVoiceBuffering
        private void SetEnableVoiceBuffering(ProtocolType p, int alertMode)
        {
            // only RecordingAlert with None, RecordingOnly
            if (alertMode == (int)PelsaVan.SignalingStandard.RecordingAlert.None||alertMode == (int) PelsaVan.SignalingStandard.RecordingAlert.RecordingOnly)
            {
                // Within the allowed alert modes, the four analog types show "N/A". NXDN, DMR,
                // P25c, and any type in neither list keep the stored value.
                if (p == ProtocolType.CSQ || p == ProtocolType.CAS || p == ProtocolType.BPSK || p == ProtocolType.MPT1327)                
                {                    
                    txtVoiceBuffering.Text = "N/A";
                }                
                else if (p == ProtocolType.NXDN || p == ProtocolType.DMR || p == ProtocolType.P25c)
                {                    
                }
            }
            else
            {
                // Any alert mode other than None or RecordingOnly hides voice buffering, whatever
                // the protocol type.
                txtVoiceBuffering.Text = "N/A";
            }
            
        }


        //Preset: Conventional CH (Selective Call or Monitor) -> Squelch Option Cell:cboSquelchOption
        private void SetEnableSquelchOption(ProtocolType p)
        {
            // Only P25c keeps the squelch option text, which matches the early "N/A" return in
            // GetSquelchOptionText.
            if (p == ProtocolType.P25c)
            {
            }
            else //Other protocol, disable Squelch Option
            {
                txtSquelchOption.Text = "N/A";
            }
        }

        //Preset: Conventional CH (Selective Call or Monitor) -> Repeater Mode Cell:cbTransmitMode
        private void SetEnableRepeaterMode(ProtocolType p)
        {
            // Repeater mode is kept only for the digital DMR and P25c types. Every other type
            // shows "N/A".
            if (p == ProtocolType.DMR || p == ProtocolType.P25c)
            {
            }
            else //Other protocol, disable Repeater Mode
            {
                txtRepeaterMode.Text = "N/A";
            }
        }
    }
}
