/*
 * Displays the settings of an all-band scan. Page_Load fills the caption labels from two resource
 * sets, and BindData fills the value labels from the scan knob, band parameters and protocol
 * parameters. Each argument is checked separately, and a null or empty argument leaves its labels
 * untouched. Only the first band parameter is shown, and enabled protocols are joined into one
 * comma-separated line.
 */
using System;
using System.Web.UI.WebControls;
using ZoneData = PelsaVan.ZoneData;
using Business = PelsaVan.Business;
using View.CreateOrgDbFile;
using System.Resources;

using System.Collections.Generic;
using PelsaVan.Business;
using PelsaVan.BaseData;
using PelsaVan.InitSet;

namespace WebApp.NewUserControl
{
    public partial class ZoneDetailAllBandScan : System.Web.UI.UserControl
    {
        /// <summary>
        /// Resources tied to ucAllBandScanCHKnob supply the protocol, bandwidth and stay-time
        /// captions and the vocoder item texts.
        /// </summary>
        private ResourceManager resZone = new ResourceManager(typeof(ucAllBandScanCHKnob));

        protected void Page_Load(object sender, EventArgs e)
        {
            Translate();
        }

        public void BindData(ZoneData.AllBandScanCHKnob allBandScan, List<ZoneData.AllBandScanBandParam> bandParams, List<ZoneData.AllBandScanProtocolParam> protocolParams)
        {
            if (allBandScan != null)
            {
                this.lblBandWidthValue.Text = Common.GetBandWide(allBandScan.BandWide);
                this.lblStayTimeValue.Text = allBandScan.StayTime.ToString() + " ms";
            }

            if (bandParams != null && bandParams.Count > 0)
            {
                IProfileManagerBiz biz = new ProfileManagerBiz();
                RFBandType bandType = new RFBandType();
                RFBandTypeInfo rxInfo = null;
                RFBandTypeInfo txInfo = null;
                // Fetches the configured Rx and Tx band type info. The band type name is chosen by
                // matching the first band parameter's RFBandTypeID against Rx first, then Tx. If
                // neither matches, the label keeps its previous text.
                biz.GetRFBandTypeConfig(out bandType, out rxInfo, out txInfo);

                if (bandParams[0].RFBandTypeID == rxInfo.ID)
                {
                    lblBandTypeValue.Text = rxInfo.Name;
                }
                else if (txInfo != null && bandParams[0].RFBandTypeID == txInfo.ID)
                {
                    lblBandTypeValue.Text = txInfo.Name;
                }

                // Stored frequencies are in hertz; multiplying by 0.000001 gives MHz with three
                // integer and five decimal digits, so 433125000 shows as 433.12500 MHz.
                this.lblStartFreqValue.Text = string.Format("{0:000.00000}", Convert.ToDecimal(bandParams[0].StartFreq.ToString()) * (decimal)0.000001) + " MHz";
                this.lblEndFreqValue.Text = string.Format("{0:000.00000}", Convert.ToDecimal(bandParams[0].EndFreq.ToString()) * (decimal)0.000001) + " MHz";

                this.lblStepSizeValue.Text = bandParams[0].StepSize.ToString() + " Hz";
            }

            if (protocolParams != null && protocolParams.Count > 0)
            {
                string txtProtocol = "";

                foreach (ZoneData.AllBandScanProtocolParam param in protocolParams)
                {
                    // Only protocols with OnOff equal to 1 are listed.
                    if (param.OnOff == 1)
                    {
                        txtProtocol += GetProtocolName((ProtocolType)param.ProtocolType);
                        txtProtocol += ", ";
                    }
                }

                // Each name is followed by ", ", so trimming trailing commas and spaces drops the
                // last separator: "A, B, " becomes "A, B". When no protocol is enabled the label
                // is empty.
                this.lblProtocolValue.Text = txtProtocol.TrimEnd(',', ' ');
            }
        }

        private string GetProtocolName(ProtocolType type)
        {
            return Common.GetProtocol((int)type);
        }

        /// <summary>
        /// Vocoder codes 1 to 3 map to the three cboVocoder items; other values give an empty
        /// string.
        /// </summary>
        private string GetVocoderName(int vocoder)
        {
            switch (vocoder)
            {
                case 1:
                    return resZone.GetObject("cboVocoder.Items").ToString();
                case 2:
                    return resZone.GetObject("cboVocoder.Items1").ToString();
                case 3:
                    return resZone.GetObject("cboVocoder.Items2").ToString();
                default:
                    return "";
            }
        }

        private void Translate()
        {
            // The scan-range captions come from the ucFreeScanCHBand resources, while the
            // remaining captions use resZone.
            ResourceManager resBand = new ResourceManager(typeof(ucFreeScanCHBand));

            this.lblScanRange.Text = resBand.GetObject("gbBand.Text").ToString();
            this.lblBandType.Text = resBand.GetObject("lblBand.Text").ToString();            
            this.lblStartFreq.Text = resBand.GetObject("lblStartFreq.Text").ToString();
            this.lblEndFreq.Text = resBand.GetObject("lblEndFreq.Text").ToString();
            this.lblStepSize.Text = resBand.GetObject("lblStepSize.Text").ToString();

            this.lblProtocol.Text = resZone.GetObject("lblFreeScanProtocol.Text").ToString();
            this.lblBandWidth.Text = resZone.GetObject("lblBandWidth.Text").ToString();
            this.lblStayTime.Text = resZone.GetObject("lblFreeScanStayTime.Text").ToString();
        }
    }
}
