namespace WebApp.NewUserControl
{
    public partial class ImageMessageSetting
    {
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Label lblEditImage;
        protected global::System.Web.UI.WebControls.Label MaxVoiceNoteLen;
        protected global::System.Web.UI.WebControls.Label lblMaxVoiceNoteLen;
        protected global::System.Web.UI.WebControls.Label unitMaxVoiceNoteLen;
        protected global::System.Web.UI.WebControls.Label MaxTextNoteLen;
        protected global::System.Web.UI.WebControls.Label lblMaxTextNoteLen;
        protected global::System.Web.UI.WebControls.Label lblSendImage;
        protected global::System.Web.UI.WebControls.Label SplitTime;
        protected global::System.Web.UI.WebControls.Label lblSplitTime;
        protected global::System.Web.UI.WebControls.Label unitSplitTime;
        protected global::System.Web.UI.WebControls.Label SplitRestTime;
        protected global::System.Web.UI.WebControls.Label lblSplitRestTime;
        protected global::System.Web.UI.WebControls.Label unitSplitRestTime;
        protected global::System.Web.UI.WebControls.Label lblReceiveImage;
        protected global::System.Web.UI.WebControls.Label ShowPercent;
        protected global::System.Web.UI.WebControls.Label lblShowPercent;
        protected global::System.Web.UI.WebControls.Label lblResendImage;
        protected global::System.Web.UI.WebControls.Label EnableAutoResendReq;
        protected global::System.Web.UI.WebControls.Label lblEnableAutoResendReq;
        protected global::System.Web.UI.WebControls.Panel pnlResend;
        protected global::System.Web.UI.WebControls.Label CheckResendReqIntv;
        protected global::System.Web.UI.WebControls.Label lblCheckResendReqIntv;
        protected global::System.Web.UI.WebControls.Label unitCheckResendReqIntv;
        protected global::System.Web.UI.WebControls.Label AutoResendReqCount;
        protected global::System.Web.UI.WebControls.Label lblAutoResendReqCount;
        protected global::System.Web.UI.WebControls.Label ResendReqIntv;
        protected global::System.Web.UI.WebControls.Label lblResendReqIntv;
        protected global::System.Web.UI.WebControls.Label unitResendReqIntv;
    }
}
