namespace WebApp.NewUserControl
{
    public partial class ucTwoToneParameter
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTwoTone;
        protected global::System.Web.UI.WebControls.Label TwoTone_Pretime;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_Pretime;
        protected global::System.Web.UI.WebControls.Label unitTwoTone_Pretime;
        protected global::System.Web.UI.WebControls.Label TwoTone_Tone1TxDuration;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_Tone1TxDuration;
        protected global::System.Web.UI.WebControls.Label unit2Tone_Tone1TxDuration;
        protected global::System.Web.UI.WebControls.Label TwoTone_Gap1TxDuration;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_Gap1TxDuration;
        protected global::System.Web.UI.WebControls.Label unit2Tone_Gap1TxDuration;
        protected global::System.Web.UI.WebControls.Label TwoTone_Tone2TxDurtaion;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_Tone2TxDurtaion;
        protected global::System.Web.UI.WebControls.Label unit2Tone_Tone2TxDurtaion;
        protected global::System.Web.UI.WebControls.Label TwoTone_Gap2TxDuration;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_Gap2TxDuration;
        protected global::System.Web.UI.WebControls.Label unit2Tone_Gap2TxDuration;
        protected global::System.Web.UI.WebControls.Label TwoTone_LongToneDuation;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_LongToneDuation;
        protected global::System.Web.UI.WebControls.Label unitTone_LongToneDuation;
        protected global::System.Web.UI.WebControls.Label TwoTone_LongToneTxGap;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_LongToneTxGap;
        protected global::System.Web.UI.WebControls.Label unit2Tone_LongToneTxGap;
        protected global::System.Web.UI.WebControls.Label TwoTone_LongToneRxTmout;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_LongToneRxTmout;
        protected global::System.Web.UI.WebControls.Label unitTone_LongToneRxTmout;
        protected global::System.Web.UI.WebControls.Label TwoTone_RxTimeout;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_RxTimeout;
        protected global::System.Web.UI.WebControls.Label unit2Tone_RxTimeout;
        protected global::System.Web.UI.WebControls.Label TwoTone_SignalingActivityTimeout;
        protected global::System.Web.UI.WebControls.Label lbl2Tone_SignalingActivityTimeout;
        protected global::System.Web.UI.WebControls.Label unit2Tone_SignalingActivityTimeout;
    }
}
