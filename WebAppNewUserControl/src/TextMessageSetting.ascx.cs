/*
 * Shows the text-message settings of one database file: the list of canned messages and the
 * maximum text length. Page_Load fills captions from the frmTextMessage resources with the
 * prefixes 8-1 and 8-2. BindControl, holding PathsManagement.DbFileFullPathLock, points the shared
 * PathsManagement.DbFileFullPath at dbPath's connection string, binds the canned messages from the
 * repository to rpConnedMsg and reads the text message through ConnedMessageBiz.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using View.CreateOrgDbFile;
using System.Resources;
using PelsaVan.Business;
using PelsaVan.OrgData;
using System.Collections.Generic;
using PelsaVan.FilePath;

namespace WebApp.NewUserControl
{
    public partial class TextMessageSetting : System.Web.UI.UserControl
    {
        private ResourceManager resTextMessage = new ResourceManager(typeof(frmTextMessage));

        protected void Page_Load(object sender, EventArgs e)
        {            
            this.Translate();
        }

        public void BindControl(string dbPath,int order,string isJustView)
        {
            lock (PathsManagement.DbFileFullPathLock)
            {
            this.lblMainTitle.Text = order.ToString() + ".   " + RenleVik.Properties.LKeyU4.U4PPS_Step_G;
            U4PPSDataRepository db = new U4PPSDataRepository(dbPath);
            PathsManagement.DbFileFullPath = db.ConnString;
            List<ConnedMessage> lstCmg = db.GetAllConnedMessage();
            // The repeater is bound only for a non-empty list; when it is not bound no
            // ItemDataBound event is raised, so the header caption is not filled either.
            if (lstCmg != null && lstCmg.Count > 0)
            {
                this.rpConnedMsg.DataSource = lstCmg;
                this.rpConnedMsg.DataBind();
            }                        
            
            //Text Message
            IConnedMessageBiz biz = new ConnedMessageBiz();
            TextMessage txtMessage = biz.GetTextMessage();
            // A null text message leaves lblMaxLen with its markup text.
            if (txtMessage != null)
            {                
                this.lblMaxLen.Text = txtMessage.MaxLen.ToString();
            }
            }
        }

        /// <summary>
        /// Runs for each repeater item, but only the header is changed: its lblConnedMsg label,
        /// when present, gets the localized column title.
        /// </summary>
        public void rpConnedMsg_OnItemDataBound(Object Sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                Control c1 = e.Item.FindControl("lblConnedMsg");                
                if (c1 != null)
                {
                    ((Label)c1).Text = resTextMessage.GetObject("colContent.HeaderText").ToString();
                }
            }
        }

        private void Translate()
        {
            this.ConnedMessageTitle.Text = "8-1 " + resTextMessage.GetObject("tpCannedMessage.Text").ToString();
            this.lblTextMessageTitle.Text = "8-2 " + resTextMessage.GetObject("tpTextMemssage.Text").ToString();
            this.MaxLen.Text = resTextMessage.GetObject("lblMaxLen.Text").ToString();
        }
    }
}
