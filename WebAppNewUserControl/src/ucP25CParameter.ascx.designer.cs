namespace WebApp.NewUserControl
{
    public partial class ucP25CParameter
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divP25C;
        protected global::System.Web.UI.WebControls.Label P25C_TxPreTime;
        protected global::System.Web.UI.WebControls.Label lblP25C_TxPreTime;
        protected global::System.Web.UI.WebControls.Label unitP25C_TxPreTime;
        protected global::System.Web.UI.WebControls.Label P25C_SAT;
        protected global::System.Web.UI.WebControls.Label lblP25C_SAT;
        protected global::System.Web.UI.WebControls.Label unitP25C_SAT;
        protected global::System.Web.UI.WebControls.Label P25C_ACK;
        protected global::System.Web.UI.WebControls.Label lblP25C_ACK;
        protected global::System.Web.UI.WebControls.Label unitP25C_ACK;
    }
}
