namespace WebApp.NewUserControl
{
    public partial class ZoneDetail
    {
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Repeater ZoneRepeater;
    }
}
