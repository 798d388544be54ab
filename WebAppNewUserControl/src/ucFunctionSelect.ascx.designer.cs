namespace WebApp.NewUserControl
{
    public partial class ucFunctionSelect
    {
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Label lblCount;
        protected global::System.Web.UI.WebControls.GridView dgvStandardFunction;
        protected global::System.Web.UI.WebControls.Label lblFunctionEnableDisable;
        protected global::System.Web.UI.WebControls.Repeater rpEnableDisableFuntion;
    }
}
