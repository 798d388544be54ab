namespace WebApp.NewUserControl
{
    public partial class OTAMessageSetting
    {
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Label lblOTAPasswordTitle;
        protected global::System.Web.UI.WebControls.Label PassWord;
        protected global::System.Web.UI.WebControls.Label lblPassWord;
        protected global::System.Web.UI.WebControls.Label ConfirmPassword;
        protected global::System.Web.UI.WebControls.Label lblConfirmPassword;
        protected global::System.Web.UI.WebControls.Label lblRemoteMonitor;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divRemotemonitorEnabled;
        protected global::System.Web.UI.WebControls.Label lblMonitorTime;
        protected global::System.Web.UI.WebControls.Label MonitorTime;
        protected global::System.Web.UI.WebControls.Label unitMonitorTime;
        protected global::System.Web.UI.WebControls.Label lblIsSilence;
        protected global::System.Web.UI.WebControls.Label IsSilence;
        protected global::System.Web.UI.WebControls.Label lblStunSetting;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divStunSetting;
        protected global::System.Web.UI.WebControls.Label lblOTAChannel;
        protected global::System.Web.UI.WebControls.Label lblAllZone;
        protected global::System.Web.UI.WebControls.Label lblZoneChannel;
    }
}
