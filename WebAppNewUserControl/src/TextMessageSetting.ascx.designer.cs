namespace WebApp.NewUserControl
{
    public partial class TextMessageSetting
    {
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Label ConnedMessageTitle;
        protected global::System.Web.UI.WebControls.Repeater rpConnedMsg;
        protected global::System.Web.UI.WebControls.Label lblTextMessageTitle;
        protected global::System.Web.UI.WebControls.Label MaxLen;
        protected global::System.Web.UI.WebControls.Label lblMaxLen;
    }
}
