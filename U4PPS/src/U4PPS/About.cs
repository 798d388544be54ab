/*
 * Shows an about box built from designer labels, a configurable background image and version
 * values read at construction time. The constructor appends the bulletin-board version and
 * sub-version and the configured build date to their caption labels. The form closes itself on any
 * click on it or its labels, and whenever it loses focus, while the release-note link opens a
 * separate window.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Configuration;
using System.IO;
using PelsaVan;
using PelsaVan.FilePath;

namespace U4PPS
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();

            Focus();

            // A missing AboutBackImg setting makes ToString throw here, so the form cannot be
            // built without that key.
            string imgPath = Path.Combine(PathsManagement.GetStatusBarImgPath(), ConfigurationManager.AppSettings["AboutBackImg"].ToString());

            // Only an existing file replaces the designer's embedded background, so a missing
            // image leaves the resource image in place.
            if (File.Exists(imgPath))
            {
                BackgroundImage = Image.FromFile(imgPath);
            }

            // The values are appended directly to the caption text, so "Main Version:" plus "2.1"
            // displays as "Main Version:2.1" with no separating space.
            labMainVersion.Text += BulletinBoard.Instance.Informations["Version"].ItemValue.ToString();
            labSubVesion.Text += BulletinBoard.Instance.Informations["SubVersion"].ItemValue.ToString();
            labDate.Text += ConfigurationManager.AppSettings["BuildDate"].ToString();
        }

        /// <summary>
        /// 利用这个窗口显示发布版本号。
        /// </summary>

        #region Click

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void About_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private const int WM_KILLFOCUS = 0x0008;

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Losing focus to any other window closes the form, and the message is still passed to
            // the base handler afterwards.
            if (m.Msg == WM_KILLFOCUS) this.Close();
            base.WndProc(ref m);
        }

        /// <summary>
        /// Release Note链接事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_releaseNote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each click creates and shows another non-modal window with no owner.
            ReleaseNote releaseNote = new ReleaseNote();
            releaseNote.Show();
        }

        #region Dispose

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        private System.ComponentModel.IContainer components;
        private ValnoLia.U4.Controls.PPSLabel lblSubVersion;
        private ValnoLia.U4.Controls.PPSLabel lblProductName;
        private ValnoLia.U4.Controls.PPSLabel lblDate;
        private ValnoLia.U4.Controls.PPSLabel ppsLabel2;
        private ValnoLia.U4.Controls.PPSLabel labDate;
        private ValnoLia.U4.Controls.PPSLabel labMainVersion;
        private ValnoLia.U4.Controls.PPSLabel lblMainVersion;
        private ValnoLia.U4.Controls.PPSLabel labSubVesion;
        private LinkLabel linkLabel_releaseNote;
    }
}
