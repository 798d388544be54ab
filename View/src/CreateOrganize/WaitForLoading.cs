/*
 * A waiting dialog that shows a centred, bold, read-only message beside a loading image, then
 * swaps the image for an OK button when the work ends. Worker threads may call the Update methods:
 * each one checks InvokeRequired and re-calls itself on the UI thread through Invoke, so the
 * caller waits until the change is made. A content update resets the colour, splits marked-up text
 * into coloured runs, centres everything and then applies the font size. EventOver shows the OK
 * button, and clicking it sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ValnoLia.U4.Controls;
using LogExtraction;
using ValnoLia.U3.CommraldafenLayer;
using System.Drawing;

namespace View.CreateOrganize
{
    public class WaitForLoading : BaseForm
    {
        public PPSLabel lblText;
        /// <summary>
        /// These delegate types match the update methods' signatures, so each method can pass
        /// itself to Invoke.
        /// </summary>
        public delegate void dlg_str(string s);
        public delegate void dlg_str_float(string s, float f);
        public delegate void dlg_ctrl_str(Control ctrl, String s);
        public delegate void dlg_float(float f);
        /// <summary>
        /// The default size for content updates, and the size used when GetMode() selects the bold
        /// replacement font.
        /// </summary>
        public const float FontSize = 11.0f;

        public static bool IsFinished;

        private System.ComponentModel.IContainer components;
        private PPSLabel ppsLabel3;
        private System.Windows.Forms.Timer timer1;
        private PPSButton btn_OK;
        public RichTextBox richTextBox_msg;


        public WaitForLoading()
        {            
            InitializeComponent();
            // Selecting the empty text here makes later text inherit the centred black formatting.
            richTextBox_msg.SelectAll();
            richTextBox_msg.SelectionAlignment = HorizontalAlignment.Center;
            richTextBox_msg.ForeColor = Color.Black;
            richTextBox_msg.SelectionColor = Color.Black;

            if (GlobalDefine.GetMode() > 0)
            {
                this.richTextBox_msg.Font = new Font("新細明體", FontSize, FontStyle.Bold);
            }

            richTextBox_msg.LinkClicked += new LinkClickedEventHandler(richTextBox_msg_LinkClicked);
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        private void btn_OK_Click(object sender, EventArgs e)
        {
            this.btn_OK.Visible = false;
            this.ppsLabel3.Visible = true;
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult=DialogResult.OK;
        }

        /// <summary>
        /// This method does not check InvokeRequired, so callers must already be on the UI thread.
        /// </summary>
        public void EventOver()
        {
            this.btn_OK.Visible = true;
            this.ppsLabel3.Visible =false; 
        }

        public void UpdateWaitFormTitleText(String s)
        {
            if (this.InvokeRequired)
            {
                dlg_str d = new dlg_str(UpdateWaitFormTitleText);
                this.Invoke(d, new object[] { s });
            }
            else
            {
                this.Text = s;
            }
        }

        /// <summary>
        /// Both arguments are passed to Invoke, so the default fontSize is kept after the call
        /// moves to the UI thread. For example, a worker calling it with "Done" waits while the UI
        /// thread sets the label and the box, centres the text and applies 11pt bold.
        /// </summary>
        public void UpdateWaitFormContentText(string s, float fontSize = FontSize)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new dlg_str_float(UpdateWaitFormContentText), new object[] { s, fontSize });

            }
            else
            {
                // The label gets s exactly as given, so any colour markup shows there as written.
                this.lblText.Text = s;
                richTextBox_msg.ForeColor = Color.Black;
                richTextBox_msg.SelectionColor = Color.Black;
                // Text containing "&lt;" is parsed into coloured runs. Each run sets
                // SelectionColor before AppendText so only that run gets the colour. FromHtml
                // throws if sColorRGB is not a colour string it accepts.
                if (s.Contains("&lt;"))
                {
                    // The box is cleared first, or the appended runs would follow the previous
                    // message.
                    richTextBox_msg.Text = "";
                    List<StrAndColor> list = ColorfulTextParser.GetInstance().ParseColoredString(s);
                    foreach (StrAndColor sc in list)
                    {
                        richTextBox_msg.SelectionColor = ColorTranslator.FromHtml(sc.sColorRGB);
                        richTextBox_msg.AppendText(sc.sMsg);
                    }
                }
                else 
                {
                    richTextBox_msg.Text = s;
                }
                // Text that has just been replaced does not keep the earlier centring, so the
                // whole box is selected and centred again.
                richTextBox_msg.SelectAll();
                richTextBox_msg.SelectionAlignment = HorizontalAlignment.Center;
                // The font is applied last so that it covers every appended run. It changes size
                // and style but leaves the run colours alone.
                this.UpdateWaitFromContentFontSize(fontSize);
            }
        }



        public void UpdateWaitFromContentFontSize(float size)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new dlg_float(UpdateWaitFromContentFontSize), new object[] { size });

            }
            else
            {
                richTextBox_msg.SelectAll();
                richTextBox_msg.SelectionAlignment = HorizontalAlignment.Center;
                // The family is taken from the current selection's font, so only the size and bold
                // style change.
                richTextBox_msg.SelectionFont = new Font(richTextBox_msg.SelectionFont.FontFamily.Name, size, FontStyle.Bold);
            }
        }

        private void richTextBox_msg_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Non-breaking spaces in the link are turned into ordinary spaces before Process.Start
            // opens it.
            System.Diagnostics.Process.Start(e.LinkText.Replace('\xA0', ' '));
        }

        /// <summary>
        /// 清除正在使用的所有資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // This also disposes timer1, because timer1 was created inside components.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitForLoading));
            this.lblText = new ValnoLia.U4.Controls.PPSLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btn_OK = new ValnoLia.U4.Controls.PPSButton();
            this.ppsLabel3 = new ValnoLia.U4.Controls.PPSLabel();
            this.richTextBox_msg = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.HelpKey = null;
            this.lblText.LanguageKey = null;
            this.lblText.Name = "lblText";
            this.lblText.SetLocation = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 6000;
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.BackColor = System.Drawing.Color.Transparent;
            this.btn_OK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(155)))), ((int)(((byte)(30)))));
            this.btn_OK.DeepColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btn_OK.HightColor = System.Drawing.Color.White;
            this.btn_OK.LanguageKey = null;
            this.btn_OK.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.btn_OK.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.SetLocation = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // ppsLabel3
            // 
            resources.ApplyResources(this.ppsLabel3, "ppsLabel3");
            this.ppsLabel3.HelpKey = null;
            this.ppsLabel3.Image = global::View.Properties.Resources.Loading_transparent1;
            this.ppsLabel3.LanguageKey = null;
            this.ppsLabel3.Name = "ppsLabel3";
            this.ppsLabel3.SetLocation = true;
            // 
            // richTextBox_msg
            // 
            resources.ApplyResources(this.richTextBox_msg, "richTextBox_msg");
            this.richTextBox_msg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_msg.ForeColor = System.Drawing.Color.Black;
            this.richTextBox_msg.Name = "richTextBox_msg";
            this.richTextBox_msg.ReadOnly = true;
            // 
            // WaitForLoading
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ClosedBox = false;
            this.Controls.Add(this.richTextBox_msg);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.ppsLabel3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForLoading";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
