namespace WebApp.NewUserControl
{
    public partial class ZoneDetailSingleConentionalCh
    {
        protected global::System.Web.UI.WebControls.Label lblChannelFrequency;
        protected global::System.Web.UI.WebControls.Label txtChannelFrequency;
        protected global::System.Web.UI.WebControls.Label lblProtocolSetting;
        protected global::System.Web.UI.WebControls.Label txtProtocolSetting;
        protected global::System.Web.UI.WebControls.Label lblCTCDCSS_P25C_DMR;
        protected global::System.Web.UI.WebControls.Label txtCTCDCSS_P25C_DMR;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow CTCD2;
        protected global::System.Web.UI.WebControls.Label lblCTCDCSS2;
        protected global::System.Web.UI.WebControls.Label txtCTCDCSS2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow CTCD3;
        protected global::System.Web.UI.WebControls.Label lblCTCDCSS3;
        protected global::System.Web.UI.WebControls.Label txtCTCDCSS3;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow CTCD4;
        protected global::System.Web.UI.WebControls.Label lblCTCDCSS4;
        protected global::System.Web.UI.WebControls.Label txtCTCDCSS4;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow CTCD5;
        protected global::System.Web.UI.WebControls.Label lblCTCDCSS5;
        protected global::System.Web.UI.WebControls.Label txtCTCDCSS5;
        protected global::System.Web.UI.WebControls.Label lblEmphasis;
        protected global::System.Web.UI.WebControls.Label txtEmphasis;
        protected global::System.Web.UI.WebControls.Label lblCompander;
        protected global::System.Web.UI.WebControls.Label txtCompander;
        protected global::System.Web.UI.WebControls.Label lblAudioSquelch;
        protected global::System.Web.UI.WebControls.Label txtAudioSquelch;
        protected global::System.Web.UI.WebControls.Label lblRepeaterMode;
        protected global::System.Web.UI.WebControls.Label txtRepeaterMode;
        protected global::System.Web.UI.WebControls.Label lblSquelchOption;
        protected global::System.Web.UI.WebControls.Label txtSquelchOption;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label txtResetMode;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label txtDelayTimer;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label txtRecordDelayFunction;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label txtRecordDelayTimer;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label txtPushtoListen;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Label txtPrivacy;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.WebControls.Label txtVoiceStorage;
        protected global::System.Web.UI.WebControls.Label Label21;
        protected global::System.Web.UI.WebControls.Label txtVoiceBuffering;
        protected global::System.Web.UI.WebControls.Label lblListenedGroup;
        protected global::System.Web.UI.WebControls.Label txtListenedGroup;
    }
}
