namespace WebApp.NewUserControl
{
    public partial class ZoneDetailMultiChannelScan
    {
        protected global::System.Web.UI.WebControls.Label lblChannelList;
        protected global::System.Web.UI.WebControls.Label txtChannelList;
        protected global::System.Web.UI.WebControls.Label lblPriorityScan;
        protected global::System.Web.UI.WebControls.Label txtPriorityScanEnable;
        protected global::System.Web.UI.WebControls.Label lblPriorityCH1;
        protected global::System.Web.UI.WebControls.Label txtPriorityCH1;
        protected global::System.Web.UI.WebControls.Label lblPrioritySamplingEnable;
        protected global::System.Web.UI.WebControls.Label txtPrioritySamplingEnable;
        protected global::System.Web.UI.WebControls.Label lblSamplingTimeSpan;
        protected global::System.Web.UI.WebControls.Label txtSamplingTimeSpan;
        protected global::System.Web.UI.WebControls.Label lblStayTime;
        protected global::System.Web.UI.WebControls.Label txtStayTime;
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
        protected global::System.Web.UI.WebControls.Label txtCTCDCSSOption;
    }
}
