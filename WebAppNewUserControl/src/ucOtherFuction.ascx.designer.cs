namespace WebApp.NewUserControl
{
    public partial class ucOtherFuction
    {
        protected global::System.Web.UI.WebControls.Label lblMainTitle;
        protected global::System.Web.UI.WebControls.Label RadioLocationInform;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divRadioLocationInform;
        protected global::System.Web.UI.WebControls.Label IntervalForInform;
        protected global::System.Web.UI.WebControls.Label lblIntervalForInform;
        protected global::System.Web.UI.WebControls.Label unitIntervalForInform;
        protected global::System.Web.UI.WebControls.Label lblInform;
        protected global::System.Web.UI.WebControls.Label labInformNum;
        protected global::System.Web.UI.WebControls.Label lblInformNum;
        protected global::System.Web.UI.WebControls.Repeater rpRadioLocationInform;
        protected global::System.Web.UI.WebControls.Label lblOutRangeSetting;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected global::System.Web.UI.WebControls.Label lblHysteresisTime;
        protected global::System.Web.UI.WebControls.Label txtHysteresisTime;
        protected global::System.Web.UI.WebControls.Label lblAlertRepeatedly;
        protected global::System.Web.UI.WebControls.Label txtAlertRepeatedly;
        protected global::System.Web.UI.WebControls.Panel pnlOutRangeSetting;
        protected global::System.Web.UI.WebControls.Label lblAlertDuration;
        protected global::System.Web.UI.WebControls.Label txtAlertDuration;
        protected global::System.Web.UI.WebControls.Label unitAlertDuration;
        protected global::System.Web.UI.WebControls.Label lblAlertInterval;
        protected global::System.Web.UI.WebControls.Label txtAlertInterval;
        protected global::System.Web.UI.WebControls.Label unitAlertInterval;
        protected global::System.Web.UI.WebControls.Label DisplayFormatTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDisplayFormat;
        protected global::System.Web.UI.WebControls.Label FreqVisible;
        protected global::System.Web.UI.WebControls.Label lblFreqVisible;
        protected global::System.Web.UI.WebControls.Label MenuUIType;
        protected global::System.Web.UI.WebControls.Label lblMenuUIType;
        protected global::System.Web.UI.WebControls.Label GpsShowType;
        protected global::System.Web.UI.WebControls.Label lblGpsShowType;
        protected global::System.Web.UI.WebControls.Label lblCallIdShowType;
        protected global::System.Web.UI.WebControls.Label txtCallIdShowType;
        protected global::System.Web.UI.WebControls.Label lblSysIdShowType;
        protected global::System.Web.UI.WebControls.Label txtSysIdShowType;
        protected global::System.Web.UI.WebControls.Label TodaySettingTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTodaySetting;
        protected global::System.Web.UI.WebControls.Label ReadTone;
        protected global::System.Web.UI.WebControls.Label lblReadTone;
        protected global::System.Web.UI.WebControls.Panel pnlAlertTone;
        protected global::System.Web.UI.WebControls.Label AlertToneInterval;
        protected global::System.Web.UI.WebControls.Label lblAlertToneInterval;
        protected global::System.Web.UI.WebControls.Label unitAlertToneInterval;
    }
}
