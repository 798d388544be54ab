namespace WebApp.NewUserControl
{
    public partial class ZoneDetailAdvancedConvChannel
    {
        protected global::System.Web.UI.WebControls.Label lblChannelName;
        protected global::System.Web.UI.WebControls.Label txtChannelName;
        protected global::System.Web.UI.WebControls.Label lblChannelFrequency;
        protected global::System.Web.UI.WebControls.Label txtChannelFreq;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Repeater rpTalkGroupList;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label txtDefaultPPTCall;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trColorCode;
        protected global::System.Web.UI.WebControls.Label lblColorCode;
        protected global::System.Web.UI.WebControls.Label txtColorCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trNAC;
        protected global::System.Web.UI.WebControls.Label lblNAC;
        protected global::System.Web.UI.WebControls.Label txtNAC;
        protected global::System.Web.UI.WebControls.Label lblEmphasis;
        protected global::System.Web.UI.WebControls.Label txtEmphasis;
        protected global::System.Web.UI.WebControls.Label lblCompander;
        protected global::System.Web.UI.WebControls.Label txtCompander;
        protected global::System.Web.UI.WebControls.Label lblTxPower;
        protected global::System.Web.UI.WebControls.Label txtTxPower;
        protected global::System.Web.UI.WebControls.Label lblHangTime;
        protected global::System.Web.UI.WebControls.Label txtHangTime;
        protected global::System.Web.UI.WebControls.Label lblAudioSquelch;
        protected global::System.Web.UI.WebControls.Label txtAudioSquelch;
        protected global::System.Web.UI.WebControls.Label lblUnmuteLogic;
        protected global::System.Web.UI.WebControls.Label txtUnmuteLogic;
        protected global::System.Web.UI.WebControls.Label lblEncryption;
        protected global::System.Web.UI.WebControls.Label txtEncryption;
        protected global::System.Web.UI.WebControls.Label lblRFPerformance;
        protected global::System.Web.UI.WebControls.Label txtRFPerformance;
    }
}
