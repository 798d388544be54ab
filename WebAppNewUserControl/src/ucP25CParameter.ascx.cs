/*
 * Shows three P25 conventional timing values for one protocol setting. Each value is placed beside
 * a caption taken from the ProtocolParameterSetting resources.
 */
namespace WebApp.NewUserControl
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Resources;
    using PelsaVan.SignalingStandard;
    using PelsaVan.Business;

    public partial class ucP25CParameter : System.Web.UI.UserControl
    {
        /// <summary>
        /// Page_Load event.
        /// </summary>
        /// <param name="sender">object sender.</param>
        /// <param name="e">EventArgs e.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Binding Control.
        /// </summary>
        /// <param name="dbPath">DB path.</param>
        /// <param name="protocolSettingID">The ProtocolSetting ID.</param>
        public void BindControl(string dbPath, string protocolSettingID)
        {
            // The resource manager is created on each call. Its keys are the control names used by
            // the ProtocolParameterSetting form.
            ResourceManager resProtocolParameterSetting = new ResourceManager(typeof(global::View.CreateOrgDbFile.ProtocolParameterSetting));
            ProtocolBiz protocolBiz = new ProtocolBiz();
            // The result is used without a null check, so an object must exist for
            // protocolSettingID. dbPath is not used by this method.
            P25 p25 = protocolBiz.GetP25(protocolSettingID);
            lblP25C_TxPreTime.Text = p25.TXPreTime.ToString();
            lblP25C_SAT.Text = p25.NoSigActTimeout.ToString();
            lblP25C_ACK.Text = p25.ACKWaitTimeout.ToString();

            // Captions come from resource keys named after the form's labels, which match the
            // caption label IDs here only in part.
            P25C_TxPreTime.Text = resProtocolParameterSetting.GetObject("lblP25C_TxPreTime.Text").ToString();
            P25C_SAT.Text = resProtocolParameterSetting.GetObject("lblP25C_SAT.Text").ToString();
            P25C_ACK.Text = resProtocolParameterSetting.GetObject("lblP25C_ACK.Text").ToString();

        }
    }
}
