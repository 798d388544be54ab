namespace WebApp.NewUserControl
{
    public partial class unEnableDisableFuntion
    {
        protected global::System.Web.UI.WebControls.Panel pnlFunction;
        protected global::System.Web.UI.WebControls.Label lblFunction;
        protected global::System.Web.UI.WebControls.GridView dgvFunction;
    }
}
