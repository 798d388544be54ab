/*
 * Fills a read-only view of DMR protocol parameters for one protocol setting. BindControl loads
 * the DMR record and the DMR repeater record through ProtocolBiz and writes their values into the
 * value labels. It then sets the caption labels from resource strings. Page_Load does nothing, so
 * the labels keep their markup text until a caller runs BindControl.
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
    public partial class ucDMRParameter : System.Web.UI.UserControl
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
            DMR dmrbag = iprotocol.GetDMR(protocolSettingID);
            DMRRepeater dmrBrgpeater = iprotocol.GetDMRRepeater(protocolSettingID);
            // The resource manager reads the ProtocolParameterSetting page's resources for the
            // current UI culture, so captions and translated values here match that page.
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(View.CreateOrgDbFile.ProtocolParameterSetting));

            // Coded settings go through TranslateMethods to become display text. Frame counts and
            // timeouts are shown as their raw stored numbers.
            lblDMRCopatibility.Text = TranslateMethods.DMRCopatibility(dmrbag.DMRCompatibility, resManager);
            lblDMR_TxPreFrames.Text = dmrbag.TXPreFrames.ToString();
            lblDMR_SignalingActivityTimeout.Text = dmrbag.NoSigActTimeout.ToString();
            lblDMR_ACKWaitTimeout.Text = dmrbag.ACKWaitTimeout.ToString();
            lblDMR_RCRxEnable.Text = TranslateMethods.GetRCRxEnable(dmrbag.RCRxEnable, resManager);
            lblRepeaterSlot.Text = TranslateMethods.GetRepeaterSlot(dmrBrgpeater.TimeSlot, resManager);
            lblRepeaterTiming.Text = TranslateMethods.GetRepeaterTiming(dmrBrgpeater.TimingAlign, resManager);

            // Caption text is looked up by keys named after the other page's controls. GetObject
            // returns null for a key that is not found, and ToString would then throw a
            // NullReferenceException.
            DMRCompatibility.Text = resManager.GetObject("lab_DMRCopatibility.Text").ToString();
            TxPreFrames.Text = resManager.GetObject("lblDMR_TxPreFrames.Text").ToString();
            SignalingActivityTimeout.Text = resManager.GetObject("lblDMR_SignalingActivityTimeout.Text").ToString();
            ACKWaitTimeout.Text = resManager.GetObject("lblDMR_ACKWaitTimeout.Text").ToString();
            RCRxEnable.Text = resManager.GetObject("lblDMR_RCRxEnable.Text").ToString();
            RepeaterTiming.Text = resManager.GetObject("lblDMR_RepeaterTiming.Text").ToString();
            RepeaterSlot.Text = resManager.GetObject("lblDMR_RepeaterSlot.Text").ToString();

        }
        #endregion

    }
}
