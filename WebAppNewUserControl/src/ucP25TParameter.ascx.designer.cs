namespace WebApp.NewUserControl
{
    public partial class ucP25TParameter
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divP25T;
        protected global::System.Web.UI.WebControls.Label P25T_RFSSTimeout;
        protected global::System.Web.UI.WebControls.Label lblP25T_RFSSTimeout;
        protected global::System.Web.UI.WebControls.Label unitP25T_RFSSTimeout;
    }
}
