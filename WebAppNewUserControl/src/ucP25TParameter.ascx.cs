/*
 * Shows the P25 trunking RFSS response wait timeout for one protocol setting, with a caption taken
 * from the ProtocolParameterSetting resources.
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

    public partial class ucP25TParameter : System.Web.UI.UserControl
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
            // Created on each call. The caption key below is that form's label name, which differs
            // from this control's IDs.
            ResourceManager resProtocolParameterSetting = new ResourceManager(typeof(global::View.CreateOrgDbFile.ProtocolParameterSetting));
            ProtocolBiz protocolBiz = new ProtocolBiz();
            // The result is used without a null check, so GetP25T must return an object for
            // protocolSettingID. dbPath is not used here.
            P25T p25t = protocolBiz.GetP25T(protocolSettingID);
            lblP25T_RFSSTimeout.Text = p25t.RfssRspWaitTimeout.ToString();

            // The key "lab_P25T_RFSS.Text" must exist in the resources, since ToString is called
            // on the result directly.
            P25T_RFSSTimeout.Text = resProtocolParameterSetting.GetObject("lab_P25T_RFSS.Text").ToString();

        }
    }
}
