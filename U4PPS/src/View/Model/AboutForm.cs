/*
 * Shows a bordered about window whose panel holds the background image and version labels, filled
 * in by the constructor from the bulletin board and app settings.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PelsaVan;
using PelsaVan.FilePath;
using ValnoLia.U4.Controls;

namespace View.Model
{
    /// <summary>
    /// 关于窗体
    /// </summary>
    public partial class AboutForm : BaseForm
    {
        #region Construction
        
        /// <summary>
        /// 构造子
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();

            string pic = Path.Combine(PelsaVan.FilePath.PathsManagement.GetStatusBarImgPath(),
                ConfigurationManager.AppSettings["AboutBackImg"].ToString());

            if (File.Exists(pic))
            {
                // Sets the image on the panel rather than the form, because the panel is docked to
                // fill and covers the whole client area.
                this.pnlBackImge.BackgroundImage = System.Drawing.Image.FromFile(pic);
            }
            
            lblMainVersion.Text = BulletinBoard.Instance.Informations["Version"].ItemValue.ToString();

            lblSubVersion.Text = BulletinBoard.Instance.Informations["SubVersion"].ItemValue.ToString();

            lblDate.Text = ConfigurationManager.AppSettings["BuildDate"].ToString();

            // Appends the ProductName setting in brackets with no space, e.g. "...Software(X)".
            lblProductName.Text += "(" + ConfigurationManager.AppSettings["ProductName"].ToString() + ")";
        }
        #endregion


    }
}
