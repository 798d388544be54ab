/*
 * Shows a borderless about window over a background image that closes on any click or when it
 * loses focus. The constructor fills the caption labels from the bulletin board and app settings.
 * Every label and the form route Click to the same close handler.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using PelsaVan.FilePath;
using ValnoLia.U4.Controls;
using PelsaVan;

namespace U4PPS
{
    /// <summary>
    /// 关于时，打开的窗体。
    /// </summary>
    public partial class About : Form
    {
        #region 成员变量

        /// <summary>
        /// Windows message that arrives when this window loses keyboard focus.
        /// </summary>
        private const int WM_KILLFOCUS = 0x0008;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数。
        /// </summary>
        public About()
        {
            InitializeComponent();
            
            this.Focus();

            // The AboutBackImg and BuildDate app settings must exist, since ToString on a missing
            // key throws.
            string pic = Path.Combine(PelsaVan.FilePath.PathsManagement.GetStatusBarImgPath(),
                ConfigurationManager.AppSettings["AboutBackImg"].ToString());

            if (File.Exists(pic))
            {
                // Replaces the designer image only when the file exists; otherwise the embedded
                // resource stays.
                this.BackgroundImage = System.Drawing.Image.FromFile(pic);
            }

            // The value is appended right after the caption with no space, e.g. "Main Version:"
            // and "2.1" give "Main Version:2.1".
            labMainVersion.Text = labMainVersion.Text +
                                      PelsaVan.BulletinBoard.Instance.Informations["Version"].ItemValue.ToString();

            labSubVesion.Text = labSubVesion.Text +
                          PelsaVan.BulletinBoard.Instance.Informations["SubVersion"].ItemValue.ToString();

            labDate.Text = labDate.Text + ConfigurationManager.AppSettings["BuildDate"].ToString();
        }
        #endregion

        #region 事件处理函数

        /// <summary>
        /// 添加点击事件，点击关于页面，关闭窗口。
        /// </summary>
        /// <param name="sender">对象。</param>
        /// <param name="e">事件对象。</param>
        private void About_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KILLFOCUS:
                    // Closing here lets a click on another window dismiss the form; the message
                    // still goes to the base handler below.
                    this.Close();
                    break;        
            }
            base.WndProc(ref m);
        }
        #endregion
    }
}
