namespace WebApp.NewUserControl
{
    public partial class ZoneDetailAllBandScan
    {
        protected global::System.Web.UI.WebControls.Label lblScanRange;
        protected global::System.Web.UI.WebControls.Label lblBandType;
        protected global::System.Web.UI.WebControls.Label lblBandTypeValue;
        protected global::System.Web.UI.WebControls.Label lblStartFreq;
        protected global::System.Web.UI.WebControls.Label lblStartFreqValue;
        protected global::System.Web.UI.WebControls.Label lblEndFreq;
        protected global::System.Web.UI.WebControls.Label lblEndFreqValue;
        protected global::System.Web.UI.WebControls.Label lblStepSize;
        protected global::System.Web.UI.WebControls.Label lblStepSizeValue;
        protected global::System.Web.UI.WebControls.Label lblProtocol;
        protected global::System.Web.UI.WebControls.Label lblProtocolValue;
        protected global::System.Web.UI.WebControls.Label lblBandWidth;
        protected global::System.Web.UI.WebControls.Label lblBandWidthValue;
        protected global::System.Web.UI.WebControls.Label lblStayTime;
        protected global::System.Web.UI.WebControls.Label lblStayTimeValue;
    }
}
