namespace WebApp.NewUserControl
{
    public partial class ucMDCParameter
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMDC;
        protected global::System.Web.UI.WebControls.Label SignallingActivityTimeout;
        protected global::System.Web.UI.WebControls.Label lblMDC1200_SignallingActivityTimeout;
        protected global::System.Web.UI.WebControls.Label unitMDC1200SignallingActivityTimeout;
    }
}
