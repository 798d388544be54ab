/*
 * Fills a read-only view of a zone's multi-channel scan settings by writing each setting as text
 * into a display label. BindData first writes every value. It then calls a series of private
 * helpers that overwrite with "N/A" the labels that do not apply to the current receiving mode or
 * reset mode. Channel names are not held on the scan data. Each one is resolved in two steps: a
 * channel ID is matched to a single or advanced conventional knob, then that knob's zone ID and
 * knob index are matched to a receiving mode, whose name is shown. A branch that writes nothing
 * leaves that label with whatever text it already had.
 */
using Model.BaseValue;
using System;
using System.Linq;

namespace WebApp.NewUserControl
{
    public partial class ZoneDetailMultiChannelScan : System.Web.UI.UserControl
    {
        private System.Resources.ResourceManager resZone = new System.Resources.ResourceManager(typeof(View.CreateOrgDbFile.ucNormalPrioritySlientScan));

        protected void Page_Load(object sender, EventArgs e)
        {
            Translate();
        }

        public void BindData(PelsaVan.ZoneData.ReceivingMode receivingMode, PelsaVan.ZoneData.MultiChannelScan multiChannelScan, System.Collections.Generic.List<PelsaVan.ZoneData.MultiCHScanList> multiChScanList, System.Collections.Generic.List<PelsaVan.ZoneData.ReceivingMode> allReceivingModes, System.Collections.Generic.List<PelsaVan.ZoneData.SingleConvCHKnob> allSingleConvKonbs, System.Collections.Generic.List<PelsaVan.ZoneData.AdvancedConvCHKnob> allAdvancedConvKonbs)
        {
            // With no scan data the method returns at once, and every label keeps its current
            // text.
            if (multiChannelScan == null)
            {
                return;
            }

            string channels = "";
            // When the scan list is non-null, both knob lists and the receiving-mode list must be
            // non-null too. Otherwise the Find calls throw as soon as the list has an entry.
            if (multiChScanList != null)
            {
                int chCount = 0;
                foreach (PelsaVan.ZoneData.MultiCHScanList mChScan in multiChScanList)
                {
                    // List.Find returns the first match or null. A channel ID is looked up first
                    // among single conventional knobs and then, separately, among advanced knobs.
                    // The name is taken from the receiving mode with the same zone ID and knob
                    // index.
                    PelsaVan.ZoneData.SingleConvCHKnob fSingle = allSingleConvKonbs.Find(s => s.ChannelID == mChScan.ChannelID);
                    if (fSingle != null)
                    {
                        PelsaVan.ZoneData.ReceivingMode activeReceiveMode = allReceivingModes.Find(r => r.ZoneID == fSingle.ZoneID && r.KnobIndex == fSingle.KnobIndex);
                        if (activeReceiveMode != null)
                        {
                            // Each found name is appended with a leading ", ", so the string
                            // always starts with a separator; the trim below strips it.
                            channels += ", " + activeReceiveMode.ChannelName;
                            chCount += 1;
                        }
                    }

                    PelsaVan.ZoneData.AdvancedConvCHKnob fAdvanced = allAdvancedConvKonbs.Find(a => a.ChannelID == mChScan.ChannelID);
                    if (fAdvanced != null)
                    {
                        PelsaVan.ZoneData.ReceivingMode activeReceiveMode = allReceivingModes.Find(r => r.ZoneID == fAdvanced.ZoneID && r.KnobIndex == fAdvanced.KnobIndex);
                        if (activeReceiveMode != null)
                        {
                            channels += ", " + activeReceiveMode.ChannelName;
                            chCount += 1;
                        }
                    }

                    // Newline for channel 10 , 20 , 30 , 40 , 50
                    if (chCount % 10 == 0)
                    {
                        channels += "<br>";
                    }
                }
            }
            // TrimStart removes leading commas and spaces only. For example, ", CH A, CH B"
            // becomes "CH A, CH B".
            txtChannelList.Text = channels.TrimStart(',', ' ');

            // When priority scan is disabled, the priority channel, sampling and sampling-time
            // labels are all set to "N/A", and the priority channel is not looked up.
            if (multiChannelScan.PriorityScanType == (int)PriorityScanType.Disable)
            {
                txtPriorityScanEnable.Text = "Disable";
                txtPriorityCH1.Text = "N/A";
                txtPrioritySamplingEnable.Text = "N/A";
                txtSamplingTimeSpan.Text = "N/A";
            }
            else
            {
                txtPriorityScanEnable.Text = "Enable";

                // An empty priority channel ID leaves txtPriorityCH1 untouched. The same happens
                // when the ID matches no knob in either list.
                if (!string.IsNullOrEmpty(multiChannelScan.FirstPriorityCH))
                {
                    PelsaVan.ZoneData.SingleConvCHKnob fPriorityCh =
                        allSingleConvKonbs.Find(s => s.ChannelID == multiChannelScan.FirstPriorityCH);
                    if (fPriorityCh != null)
                    {
                        PelsaVan.ZoneData.ReceivingMode priorityChMode = allReceivingModes.Find(r =>
                            r.ZoneID == fPriorityCh.ZoneID && r.KnobIndex == fPriorityCh.KnobIndex);
                        if (priorityChMode != null)
                        {
                            txtPriorityCH1.Text = priorityChMode.ChannelName;
                        }
                        else
                        {
                            txtPriorityCH1.Text = "";
                        }
                    }
                    else
                    {
                        // Advanced knobs are searched only when no single conventional knob has
                        // the priority channel ID. A match in the single list therefore wins.
                        PelsaVan.ZoneData.AdvancedConvCHKnob findAdvanced =
                            allAdvancedConvKonbs.Find(s => s.ChannelID == multiChannelScan.FirstPriorityCH);
                        if (findAdvanced != null)
                        {
                            PelsaVan.ZoneData.ReceivingMode priorityChMode = allReceivingModes.Find(r =>
                                r.ZoneID == findAdvanced.ZoneID && r.KnobIndex == findAdvanced.KnobIndex);
                            if (priorityChMode != null)
                            {
                                txtPriorityCH1.Text = priorityChMode.ChannelName;
                            }
                            else
                            {
                                txtPriorityCH1.Text = "";
                            }
                        }
                    }
                }

                if (multiChannelScan.SamplingFlag == (int)SamplingFlag.Disable)
                {
                    txtPrioritySamplingEnable.Text = "Disable";
                    txtSamplingTimeSpan.Text = "N/A";
                }
                else
                {
                    txtPrioritySamplingEnable.Text = "Enable";
                    // DwellTime is divided by 10 in decimal, so a stored 25 is shown as "2.5 s".
                    // The decimal separator follows the current culture.
                    txtSamplingTimeSpan.Text = string.Format("{0} s", (Convert.ToDecimal(multiChannelScan.DwellTime) / 10).ToString());
                }
            }

            // StayTime is shown as the raw stored value in milliseconds, with no scaling.
            txtStayTime.Text = string.Format("{0} ms", multiChannelScan.StayTime.ToString());

            View.Model.NameValueVModel mVModel = null;
            if (receivingMode.CurrentMode == (int)ReceiveMode.NormalScan)
            {
                // Each receiving mode has its own name table for reset modes. Values are compared
                // as strings, so the table's value type need not match ResetMode's type. Any mode
                // other than the three handled here leaves mVModel null and shows an empty reset
                // mode.
                mVModel = View.CreateOrgDbFile.ucNormalPrioritySlientScan.table_NormalScan_Reset_Mode.FirstOrDefault(m => m.Value.ToString() == multiChannelScan.ResetMode.ToString());
            }
            else if (receivingMode.CurrentMode == (int)ReceiveMode.PriorityScan)
            {
                mVModel = View.CreateOrgDbFile.ucNormalPrioritySlientScan.table_PriorityScan_Reset_Mode.FirstOrDefault(m => m.Value.ToString() == multiChannelScan.ResetMode.ToString());
            }
            else if (receivingMode.CurrentMode == (int)ReceiveMode.SilentScan)
            {
                mVModel = View.CreateOrgDbFile.ucNormalPrioritySlientScan.table_SilentScan_Reset_Mode.FirstOrDefault(m => m.Value.ToString() == multiChannelScan.ResetMode.ToString());
            }
            txtResetMode.Text = mVModel != null ? mVModel.Name : "";

            txtDelayTimer.Text = multiChannelScan.DelayNTime.ToString() + " s";
            // These flags count as on only when they are exactly 1. Any other value is shown as
            // "Disable" or "No".
            txtRecordDelayFunction.Text = multiChannelScan.EnableCarrierOffTime == 1 ? "Enable" : "Disable";
            txtRecordDelayTimer.Text = multiChannelScan.CarrierOffDelayTime.ToString() + " s";
            txtPushtoListen.Text = multiChannelScan.PushToListen == 1 ? "Yes" : "No";
            txtPrivacy.Text = multiChannelScan.Privacy == 1 ? "Yes" : "No";
            txtVoiceStorage.Text = GetVoiceStorageText(receivingMode.CurrentMode, multiChannelScan.RecordFlag);
            txtCTCDCSSOption.Text = multiChannelScan.MatchCTCD == 1 ? "Match CT/CDCSS" : "Disable";

            // This step must run after all values are written, because the helpers only overwrite
            // labels with "N/A". Calling them earlier would let the assignments above replace the
            // "N/A". In priority scan, passing true leaves the values computed above, and the
            // sampling-time label is not touched.
            if (receivingMode.CurrentMode == (int)ReceiveMode.NormalScan)
            {
                SetEnablePriorityChannel(false);
                SetEnablePrioritySampling(false);
                SetEnableDwellTime(false);
            }
            else if (receivingMode.CurrentMode == (int)ReceiveMode.PriorityScan)
            {
                SetEnablePriorityChannel(true);
                SetEnablePrioritySampling(true);
            }
            else if (receivingMode.CurrentMode == (int)ReceiveMode.SilentScan)
            {
                SetEnablePriorityChannel(false);
                SetEnablePrioritySampling(false);
                SetEnableDwellTime(false);
            }

            // Push-to-listen and privacy are blanked in every mode except silent scan.
            SetEnablePushToListen(receivingMode.CurrentMode == (int)ReceiveMode.SilentScan);
            SetEnablePrivacy(receivingMode.CurrentMode == (int)ReceiveMode.SilentScan);
            // The reset mode decides which delay labels apply. The delay timer is kept for Time,
            // TimeOrCarrierOff and Carrier. The record delay function is kept only for Time and
            // TimeOrCarrierOff. The record delay timer also needs EnableCarrierOffTime to be 1.
            SetEnableDelayNTime(multiChannelScan.ResetMode);
            SetEnableRecordDelayFunction(multiChannelScan.ResetMode);
            SetEnableRecordDelayTime(multiChannelScan.ResetMode, multiChannelScan.EnableCarrierOffTime == 1);
        }

        /// <summary>
        /// Like the other SetEnable helpers, this one only writes "N/A" when disabled. Passing true
        /// never restores a value; it just leaves the label as it was.
        /// </summary>
        private void SetEnablePriorityChannel(bool enable)
        {
            if (!enable)
            {
                this.txtPriorityCH1.Text = "N/A";
            }
        }

        private void SetEnablePrioritySampling(bool enable)
        {
            if (!enable)
            {
                this.txtPrioritySamplingEnable.Text = "N/A";
            }
        }

        private void SetEnableDwellTime(bool enable)
        {
            if (!enable)
            {
                this.txtSamplingTimeSpan.Text = "N/A";
            }
        }

        private void SetEnablePushToListen(bool enable)
        {
            if (!enable)
            {
                this.txtPushtoListen.Text = "N/A";
            }
        }

        /// <summary>
        /// Examples: ResetMode.Time with EnableCarrierOffTime 0 gives "N/A". ResetMode.Time with 1
        /// keeps the "n s" text written earlier. ResetMode.Carrier gives "N/A" whatever the flag.
        /// </summary>
        private void SetEnableRecordDelayTime(int resetModeValue, bool recordDelayFunctionEnable)
        {
            if ((resetModeValue == (int)ResetMode.Time) || (resetModeValue == (int)ResetMode.TimeOrCarrierOff))
            {
                if (!recordDelayFunctionEnable)
                {
                    this.txtRecordDelayTimer.Text = "N/A";
                }
                else
                {
                    // do nothing
                }
            }
            else
            {
                this.txtRecordDelayTimer.Text = "N/A";
            }
        }

        /// <summary>
        /// The record delay function applies only to the two time-based reset modes. Any other
        /// reset value, including Carrier, replaces its Enable/Disable text with "N/A".
        /// </summary>
        private void SetEnableRecordDelayFunction(int resetModeValue)
        {
            if ((resetModeValue == (int)ResetMode.Time) || (resetModeValue == (int)ResetMode.TimeOrCarrierOff))
            {
                // do nothing
            }
            else
            {
                this.txtRecordDelayFunction.Text = "N/A";
            }
        }

        private void SetEnableDelayNTime(int resetModeValue)
        {
            // Unlike the record delay helpers, Carrier also keeps the delay timer. Only reset
            // values outside these three are blanked.
            if ((resetModeValue == (int)ResetMode.Time) || (resetModeValue == (int)ResetMode.TimeOrCarrierOff) || (resetModeValue == (int)ResetMode.Carrier))
            {
                // do nothing
            }
            else
            {
                this.txtDelayTimer.Text = "N/A";
            }
        }

        private void SetEnablePrivacy(bool enable)
        {
            if (!enable)
            {
                this.txtPrivacy.Text = "N/A";
            }
        }

        private string GetOpenSpeadkerLogic(int openSpeakerLogic)
        {
            switch (openSpeakerLogic)
            {
                case (int)OpenSpeakerLogic.ActiveHigh:
                    return this.resZone.GetObject("cboChSepeaker.Items").ToString();
                case (int)OpenSpeakerLogic.ActiveLow:
                    return this.resZone.GetObject("cboChSepeaker.Items1").ToString();
                default:
                    return "";
            }
        }

        private string GetVoiceStorageText(int recvMode, int recordFlag)
        {
            // The stored record flag is matched against the VoiceStorageNormalScan values. Any
            // unlisted flag value is shown as "N/A" rather than throwing.
            switch (recordFlag)
            {
                case (int)VoiceStorageNormalScan.Off:
                    return "Off";
                case (int)VoiceStorageNormalScan.IDMatch:
                    return "ID Match";
                case (int)VoiceStorageNormalScan.AllVoice:
                    return "All Voice";
                default:
                    return "N/A";
            }
        }

        private void Translate()
        {
        }

    }
}
