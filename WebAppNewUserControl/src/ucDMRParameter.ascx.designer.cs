namespace WebApp.NewUserControl
{
    public partial class ucDMRParameter
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDMR;
        protected global::System.Web.UI.WebControls.Label DMRCompatibility;
        protected global::System.Web.UI.WebControls.Label lblDMRCopatibility;
        protected global::System.Web.UI.WebControls.Label TxPreFrames;
        protected global::System.Web.UI.WebControls.Label lblDMR_TxPreFrames;
        protected global::System.Web.UI.WebControls.Label SignalingActivityTimeout;
        protected global::System.Web.UI.WebControls.Label lblDMR_SignalingActivityTimeout;
        protected global::System.Web.UI.WebControls.Label unitSignalingActivityTimeou;
        protected global::System.Web.UI.WebControls.Label ACKWaitTimeout;
        protected global::System.Web.UI.WebControls.Label lblDMR_ACKWaitTimeout;
        protected global::System.Web.UI.WebControls.Label unitACKWaitTimeout;
        protected global::System.Web.UI.WebControls.Label RCRxEnable;
        protected global::System.Web.UI.WebControls.Label lblDMR_RCRxEnable;
        protected global::System.Web.UI.WebControls.Label RepeaterSlot;
        protected global::System.Web.UI.WebControls.Label lblRepeaterSlot;
        protected global::System.Web.UI.WebControls.Label RepeaterTiming;
        protected global::System.Web.UI.WebControls.Label lblRepeaterTiming;
    }
}
