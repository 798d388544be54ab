/*
 * Shows the ten timing values of one two-tone protocol setting as plain numbers. The caption and
 * unit labels are not set in code and keep the text from the markup.
 */
namespace WebApp.NewUserControl
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using RenleVik.Properties;
    using PelsaVan.SignalingStandard;
    using PelsaVan.Business;

    public partial class ucTwoToneParameter : System.Web.UI.UserControl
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
            // dbPath is not used. Settings are located only by protocolSettingID.
            ProtocolBiz protocolBiz = new ProtocolBiz();
            // The result is not null-checked, so a two-tone setting must exist for the given ID.
            PelsaVan.SignalingStandard.TwoTone twotone = protocolBiz.GetTwoTone(protocolSettingID);
            lbl2Tone_Pretime.Text = twotone.Pretime.ToString();
            lbl2Tone_Tone1TxDuration.Text = twotone.Tone1TxDuration.ToString();
            lbl2Tone_Gap1TxDuration.Text = twotone.Gap1TxDuration.ToString();
            // The label IDs follow the spellings declared in the designer file, such as Durtaion
            // and Duation. These differ from some property names, so a rename must match the
            // markup IDs.
            lbl2Tone_Tone2TxDurtaion.Text = twotone.Tone2TxDuration.ToString();
            lbl2Tone_Gap2TxDuration.Text = twotone.Gap2TxDuration.ToString();
            lbl2Tone_LongToneDuation.Text = twotone.LongToneDuration.ToString();			
            lbl2Tone_LongToneTxGap.Text = twotone.LongToneTxGap.ToString();						
            lbl2Tone_LongToneRxTmout.Text = twotone.LongToneRxTmout.ToString();						
            lbl2Tone_RxTimeout.Text = twotone.RxTimeout.ToString();							
            // The property is spelled SignallingActivityTimeout while the label uses
            // SignalingActivityTimeout.
            lbl2Tone_SignalingActivityTimeout.Text = twotone.SignallingActivityTimeout.ToString();						
        }
    }
}
