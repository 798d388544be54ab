/*
 * Shows the image-message settings of one database file as read-only labels. Page_Load fills the
 * static captions from the frmImageMessage resources, and BindControl fills the values.
 * BindControl opens the repository for dbPath, stores its connection string in the shared
 * PathsManagement.DbFileFullPath and then asks VoiceCallBiz for record "1", all while holding
 * PathsManagement.DbFileFullPathLock. The resend panel and its three values are shown only when
 * auto resend is enabled.
 */
using System;
using View.CreateOrgDbFile;
using System.Resources;
using PelsaVan.Business;
using PelsaVan.OrgData;
using PelsaVan.FilePath;

namespace WebApp.NewUserControl
{
    public partial class ImageMessageSetting : System.Web.UI.UserControl
    {
        /// <summary>
        /// Captions are looked up by key, e.g. "lab_MaxVoiceNoteLen.Text"; GetObject returns null
        /// for a missing key, so the ToString calls that follow would then throw
        /// NullReferenceException.
        /// </summary>
        private ResourceManager resImageMessage = new ResourceManager(typeof(frmImageMessage));

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Translate();
        }
        /// <summary>
        /// The title is the order number plus the step text, e.g. order 9 gives "9.   " followed by
        /// the step caption.
        /// </summary>
        public void BindControl(string dbPath, int order, string isJustView)
        {
            // The shared path is set and the business reads are made inside one lock, so another
            // caller taking the same lock cannot switch the path in between; the business calls
            // below take no path argument.
            lock (PathsManagement.DbFileFullPathLock)
            {
            this.lblMainTitle.Text = order.ToString() + ".   " + RenleVik.Properties.LKeyU4.U4PPS_Step_H;
            U4PPSDataRepository db = new U4PPSDataRepository(dbPath);
            PathsManagement.DbFileFullPath = db.ConnString;
            IVoiceCallBiz biz = new VoiceCallBiz();
            // Only the record with ID "1" is read; when it is null every value label keeps its
            // markup text.
            ImageMessage imgeMessage = biz.GetImageMessageByID("1");
            if (imgeMessage != null)
            {                
                this.lblMaxVoiceNoteLen.Text = imgeMessage.MaxVoiceNoteLen.ToString();
                this.lblMaxTextNoteLen.Text = imgeMessage.MaxTextNoteLen.ToString();
                this.lblSplitTime.Text = imgeMessage.SplitTime.ToString();          
                this.lblSplitRestTime.Text = imgeMessage.SplitRestTime.ToString();
                // The stored number gets a percent sign, e.g. 50 shows as "50%".
                this.lblShowPercent.Text = imgeMessage.ShowPercent.ToString() + "%";                
                // Only the value 1 counts as enabled; 0 or any other value takes the OFF branch,
                // hides pnlResend and leaves the three resend labels unset.
                if (imgeMessage.EnableAutoResendReq == 1)
                {
                    this.lblEnableAutoResendReq.Text = "ON";
                    this.pnlResend.Visible = true;
                    this.lblCheckResendReqIntv.Text = imgeMessage.CheckResendReqIntv.ToString();
                    this.lblAutoResendReqCount.Text = imgeMessage.AutoResendReqCount.ToString(); 
                    this.lblResendReqIntv.Text = imgeMessage.ResendReqIntv.ToString();
                    
                }
                else
                {
                    this.lblEnableAutoResendReq.Text = "OFF";
                    this.pnlResend.Visible = false;
                }               
                
            }
            }
        }

        /// <summary>
        /// Runs on every load, postbacks included; each section caption gets a fixed prefix from
        /// "9-1 " to "9-4 " before the localized text.
        /// </summary>
        private void Translate()
        {
            this.lblEditImage.Text = "9-1 " + resImageMessage.GetObject("lblEditImage.Text").ToString();
            this.MaxVoiceNoteLen.Text = resImageMessage.GetObject("lab_MaxVoiceNoteLen.Text").ToString();
            this.unitMaxVoiceNoteLen.Text = resImageMessage.GetObject("unitMaxVoiceNoteLen.Text").ToString();
            this.MaxTextNoteLen.Text = resImageMessage.GetObject("lab_MaxTextNoteLen.Text").ToString();

            this.lblSendImage.Text = "9-2 " + resImageMessage.GetObject("lblSendImage.Text").ToString();
            this.SplitTime.Text = resImageMessage.GetObject("lab_SplitTime.Text").ToString();
            this.unitSplitTime.Text = resImageMessage.GetObject("unitSplitTime.Text").ToString();
            this.SplitRestTime.Text = resImageMessage.GetObject("lab_SplitRestTime.Text").ToString();
            this.unitSplitRestTime.Text = resImageMessage.GetObject("unitSplitRestTime.Text").ToString();

            this.lblReceiveImage.Text = "9-3 " + resImageMessage.GetObject("lblReceiveImage.Text").ToString();
            this.ShowPercent.Text = resImageMessage.GetObject("lab_ShowPercent.Text").ToString();

            this.lblResendImage.Text = "9-4 " + resImageMessage.GetObject("lblResendImage.Text").ToString();
            this.EnableAutoResendReq.Text = resImageMessage.GetObject("lab_EnableAutoResendReq.Text").ToString();
            this.CheckResendReqIntv.Text = resImageMessage.GetObject("lab_CheckResendReqIntv.Text").ToString();
            this.AutoResendReqCount.Text = resImageMessage.GetObject("lab_AutoResendReqCount.Text").ToString();
            this.ResendReqIntv.Text = resImageMessage.GetObject("lab_ResendReqIntv.Text").ToString();
        }

        /// <summary>
        /// Maps a list index to its localized item text: 0, 1 and 2 read cmbShowPercent.Items,
        /// Items1 and Items2, and any other index returns an empty string.
        /// </summary>
        private string GetShowPercent(int index)
        {
            string showPercent = "";
            switch (index)
            {
                case 0:
                    showPercent = resImageMessage.GetObject("cmbShowPercent.Items").ToString();
                    break;
                case 1:
                    showPercent = resImageMessage.GetObject("cmbShowPercent.Items1").ToString();
                    break;
                case 2:
                    showPercent = resImageMessage.GetObject("cmbShowPercent.Items2").ToString();
                    break;
            }

            return showPercent;
        }
    }
}
