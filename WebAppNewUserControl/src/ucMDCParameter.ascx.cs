/*
 * Shows the MDC1200 signalling activity timeout for one protocol setting. BindControl loads the
 * MDC/UDC record through ProtocolBiz and writes the timeout as its raw number. It then sets the
 * caption from the ProtocolParameterSetting resources. Page_Load does nothing, so the caller must
 * run BindControl.
 */
#region Using

using System;
using System.Resources;
using PelsaVan;
using PelsaVan.Business;
using PelsaVan.DataRepository;
using PelsaVan.FilePath;
using PelsaVan.SignalingStandard;
using PelsaVan.BusinessData;
using WebApp.Function;

#endregion

namespace WebApp.NewUserControl
{
    public partial class ucMDCParameter : System.Web.UI.UserControl
    {
        #region Protected Functions

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Public Functions

        public void BindControl(string dbPath, string protocolSettingID)
        {
            ProtocolBiz iprotocol = new ProtocolBiz();
            MDCUDC mdcBag = iprotocol.GetMDCUDC(protocolSettingID);
            MDCRepeater mdcRepBag = iprotocol.GetMDCRepeater(protocolSettingID);
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(View.CreateOrgDbFile.ProtocolParameterSetting));
            lblMDC1200_SignallingActivityTimeout.Text = mdcBag.SignallingActivityTimeout.ToString();
            // If the caption key is missing, GetObject returns null and ToString throws.
            SignallingActivityTimeout.Text = resManager.GetObject("lblMDC1200_SignallingActivityTimeout.Text").ToString();
        
        }
        #endregion

    }
}
