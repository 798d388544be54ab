/*
 * Shows the five-tone signalling parameters of one protocol setting as read-only labels.
 * BindControl loads three records through ProtocolBiz: the five-tone settings, their frequency set
 * and the repeater setting. It fills each label from one of these records. Coded values are
 * translated by TranslateMethods with the ProtocolParameterSetting resources, and durations and
 * timeouts are printed as stored. The sixteen tone frequencies are divided by ten, and the
 * repeater ID is built from five translated digits. Page_Load does no work, so the caller must run
 * BindControl.
 */
#region Using

using System;
using System.Resources;
using PelsaVan;
using PelsaVan.Business;
using PelsaVan.DataRepository;
using PelsaVan.FilePath;
using PelsaVan.SignalingStandard;
using PelsaVan.BusinessData;
using WebApp.Function;

#endregion

namespace WebApp.NewUserControl
{
    public partial class ucFiveToneParameter : System.Web.UI.UserControl
    {
        #region Protected Functions

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        #endregion


        #region Public Functions
        public void BindControl(string dbPath, string protocolSettingID)
        {
            ProtocolBiz iprotocol = new ProtocolBiz();
            FiveTone fiveToneBag = iprotocol.GetFiveTone(protocolSettingID);
            FiveToneFreqSets fiveToneFreqSetsBag = iprotocol.GetFiveToneFreqSets(protocolSettingID);
            FiveToneRepeaterSetting fiveRepBag = iprotocol.GetFiveToneRepeaterSetting(protocolSettingID);
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(View.CreateOrgDbFile.ProtocolParameterSetting));
            // The tone table type comes from the FreqSetID held on the five-tone record, not from
            // the frequency-set record loaded alongside it.
            lbl5Tone_ToneTableType.Text = TranslateMethods.GetToneTableTypeByFreqSetID(fiveToneBag.FreqSetID, resManager);
            // The division is done in decimal, so a remainder is kept rather than truncated. For
            // example, a stored 12475 shows as 1247.5 and 12470 shows as 1247. The text uses the
            // current culture's decimal separator. Freq0 to Freq15 map in order to labels Tone1 to
            // Tone16.
            lbl5Tone_Tone1.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq0) / 10);
            lbl5Tone_Tone2.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq1) / 10);
            lbl5Tone_Tone3.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq2) / 10);
            lbl5Tone_Tone4.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq3) / 10);
            lbl5Tone_Tone5.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq4) / 10);
            lbl5Tone_Tone6.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq5) / 10);
            lbl5Tone_Tone7.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq6) / 10);
            lbl5Tone_Tone8.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq7) / 10);
            lbl5Tone_Tone9.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq8) / 10);
            lbl5Tone_Tone10.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq9) / 10);
            lbl5Tone_Tone11.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq10) / 10);
            lbl5Tone_Tone12.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq11) / 10);
            lbl5Tone_Tone13.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq12) / 10);
            lbl5Tone_Tone14.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq13) / 10);
            lbl5Tone_Tone15.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq14) / 10);
            lbl5Tone_Tone16.Text = Convert.ToString(Convert.ToDecimal(fiveToneFreqSetsBag.Freq15) / 10);
            // Each of the repeater, group, ack and link labels shows the tone-table name for the
            // stored tone index. Replace removes every colon from that name, wherever it occurs.
            lbl5Tone_ToneRepeater.Text = TranslateMethods.GetToneTableNameByToneIndex(fiveToneFreqSetsBag.RepeatToneIdx, resManager).Replace(":", "");
            lbl5Tone_ToneGroup.Text = TranslateMethods.GetToneTableNameByToneIndex(fiveToneFreqSetsBag.GroupToneIdx, resManager).Replace(":", "");
            lbl5Tone_ToneAck.Text = TranslateMethods.GetToneTableNameByToneIndex(fiveToneFreqSetsBag.AckToneIdx, resManager).Replace(":", "");
            lbl5Tone_ToneLink.Text = TranslateMethods.GetToneTableNameByToneIndex(fiveToneFreqSetsBag.Link2ToneIdx, resManager).Replace(":", "");
            // These coded flags and transmit types are turned into text by TranslateMethods. The
            // repeater access type comes from the repeater setting record, and the others come
            // from the five-tone record.
            lbl5Tone_SrcIdTxFlag.Text = TranslateMethods.GetTimeslotBySrcId(fiveToneBag.SrcIdTxFlag, resManager);
            lbl5Tone_Ling2TxType.Text = TranslateMethods.GetLink2TxType(fiveToneBag.Link2TxType, resManager);
            lbl5Tone_AckTxType.Text = TranslateMethods.GetAckTxType(fiveToneBag.AckTxType, resManager);
            lbl5Tone_RepeaterAccTxType.Text = TranslateMethods.GetRepeaterAccTxType(fiveRepBag.RepeaterAccessTxType, resManager);
            // Durations and timeouts are shown as stored, with no unit conversion. The first
            // repeater-ID tone timeout and the link-1 duration come from the repeater setting
            // record, and all the others come from the five-tone record.
            lbl5Tone_NormalDigitTxDur.Text = fiveToneBag.NormalDigitTxDur.ToString();
            lbl5Tone_RepeaterIDFristToneTimeout.Text = fiveRepBag.FirstRepeaterIdTxDuration.ToString();
            lbl5Tone_FirstSrcIdTxDur.Text = fiveToneBag.FirstSrcIdTxDur.ToString(); ;
            lbl5Tone_FirstDestIdTxDur.Text = fiveToneBag.FirstDestIdTxDur.ToString();
            lbl5Tone_LinkTxDur.Text = fiveToneBag.LinkrTxDur.ToString();
            lbl5Tone_Link1TxDur.Text = fiveRepBag.Tonelink1TxDuration.ToString();
            lbl5Tone_Link2TxDur.Text = fiveToneBag.Link2TxDur.ToString();
            lbl5Tone_LinkaTxDur.Text = fiveToneBag.LinkaTxDur.ToString();
            lbl5Tone_LeadOutTxDur.Text = fiveToneBag.LeadOutTxDur.ToString();
            lbl5Tone_NoSigActTimeout.Text = fiveToneBag.NoSigActTimeout.ToString();
            lbl5Tone_AcCKWaitTimeout.Text = fiveToneBag.ACKWaitTimeout.ToString();
            lbl5Tone_RxToneGap.Text = fiveToneBag.RxToneGap.ToString();
            lbl5Tone_RxTimeout.Text = fiveToneBag.RxTimeout.ToString();
            lbl5Tone_ACKWaitFlag.Text = TranslateMethods.GetAckWait(fiveToneBag.ACKWaitFlag, resManager);
            // The repeater ID joins five separately translated digits in order, ToneDigit1 through
            // ToneDigit5, with no separator between them.
            lblRepeaterID.Text = TranslateMethods.Get5ToneDigital( fiveRepBag.ToneDigit1,resManager) 
                + TranslateMethods.Get5ToneDigital(fiveRepBag.ToneDigit2, resManager)
                + TranslateMethods.Get5ToneDigital(fiveRepBag.ToneDigit3, resManager)
                + TranslateMethods.Get5ToneDigital(fiveRepBag.ToneDigit4, resManager)
                + TranslateMethods.Get5ToneDigital(fiveRepBag.ToneDigit5, resManager);
        }
        #endregion

    }
}
