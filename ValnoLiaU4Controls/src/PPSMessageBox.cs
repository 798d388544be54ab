/*
 * Shows modal message dialogs. Each static entry point builds a fresh instance through the private
 * constructor, sets caption and icon, sizes the form with ResetSizeByString or ResetSizeByString2,
 * then places, removes or hides buttons before ShowDialog. Sizing must come first because button
 * Left values are computed from the Width it sets. Button clicks and the Escape and Enter keys
 * assign DialogResult, which closes the modal form and becomes the ShowDialog result. Placement is
 * CenterParent, Manual with a Location, or Manual with the inherited CenterParent property set to
 * a control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ValnoLia.U4.Controls.Properties;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// All four buttons exist on every instance, and the static methods decide which appear.
    /// Prompts and errors show one centred OK button. Questions show OK and Cancel relabelled Yes
    /// and No. The five-argument MutilQuestion shows Save, UnSave and Cancel with caller text.
    /// </summary>
    public class PPSMessageBox : BaseForm
    {
        /// <summary>
        /// Lower bound for the width in ResetSizeByString and the fixed width in
        /// ResetSizeByString2.
        /// </summary>
        private const int DefaultWidth = 500;
        private PPSButton btnSave;
        private PPSButton btnUnSave;
        private PPSButton btnOk;
        private PPSButton btnCancel;
        private PPSLabel lblMsg;
        private PictureBox pbIcon;

        /// <summary>
        /// 构造函数
        /// </summary>
        private PPSMessageBox()
        {
            // 不出现在任务栏；
            this.ShowInTaskbar = false;
            // 最顶层
            this.TopMost = true;
            // KeyPreview lets the form's KeyDown handler see Escape and Enter even while a button
            // has focus.
            this.KeyPreview = true;
            // Removing the handler before adding it keeps at most one subscription.
            this.KeyDown -= new KeyEventHandler(PPSMessageBox_KeyDown);
            this.KeyDown += new KeyEventHandler(PPSMessageBox_KeyDown);
            // 没有最大化最小化按钮
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            // 初始化窗口大小
            this.Height = 210;
            this.Width = DefaultWidth;

            // 保存
            btnSave = new PPSButton();
            btnSave.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            btnSave.Text = RenleVik.Properties.LKeyU4.P_27_Save;
            btnSave.Size = new Size(100, 36);
            btnSave.Click -= new EventHandler(btnSave_Click);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Controls.Add(btnSave);
            // 不保存
            btnUnSave = new PPSButton();
            btnUnSave.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            btnUnSave.Text = RenleVik.Properties.LKeyU4.P_72_UnSave;
            btnUnSave.Size = new Size(100, 36);
            btnUnSave.Click += new EventHandler(btnUnSave_Click);
            btnUnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Controls.Add(btnUnSave);

            // 是
            btnOk = new PPSButton();
            btnOk.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            btnOk.Text = RenleVik.Properties.LKeyU4.P_61_Confirm;
            btnOk.Size = new Size(70, 36);
            btnOk.Click -= new EventHandler(btnOk_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Controls.Add(btnOk);

            // 否
            btnCancel = new PPSButton();
            btnCancel.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            btnCancel.Text = RenleVik.Properties.LKeyU4.P_29_Cancel;
            btnCancel.Size = new Size(70, 36);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Controls.Add(btnCancel);

            // 图标
            pbIcon = new PictureBox();
            // Only Left and size are fixed here; the sizing methods set Top to centre the icon on
            // the message label.
            pbIcon.Left = 30;
            pbIcon.Width = 48;
            pbIcon.Height = 48;
            this.Controls.Add(pbIcon);

            lblMsg = new PPSLabel();
            lblMsg.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Controls.Add(lblMsg);
            // The label starts as a fixed 350 x 90 box. ResetSizeByString switches AutoSize on,
            // while ResetSizeByString2 keeps the 350 width and recomputes only the height.
            lblMsg.AutoSize = false;
            lblMsg.TextAlign = ContentAlignment.MiddleLeft;
            lblMsg.Top = 60;
            lblMsg.Left = 100;
            lblMsg.Width = 350;
            lblMsg.Height = 90;
            // With UseMnemonic off, an ampersand in the message shows as written instead of
            // marking an access key.
            lblMsg.UseMnemonic = false;

            // Default placement; every static method overwrites StartPosition before showing.
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void PPSMessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter always yields OK and Escape always yields Cancel, whichever buttons are
            // visible. In Question dialogs, Enter therefore returns OK rather than Yes, and Escape
            // returns Cancel rather than No.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            if (e.KeyCode == Keys.Return)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        ///  设置窗体大小
        /// </summary>
        /// <param name="msg"></param>
        private void ResetSizeByString(string msg)
        {
            System.Drawing.Size s = TextRenderer.MeasureText(msg, this.Font);
            // 按钮间距
            int btnMargin = 13;

            // 文字长度
            lblMsg.Text = msg;
            // With AutoSize on, the label grows to the text's natural size, so long lines widen it
            // instead of wrapping.
            lblMsg.AutoSize = true;
            lblMsg.Text = msg;
            // Keeps 130 pixels beside the label: a 420-pixel label gives a 550-pixel form, while a
            // 300-pixel label leaves it at 500.
            this.Width = Math.Max(DefaultWidth, lblMsg.Width + 130);
            // Centres the 48-pixel icon on the label: with Top 60 and height 90, the icon Top is
            // 60 + 21 = 81.
            pbIcon.Top = lblMsg.Top + (lblMsg.Height - pbIcon.Height) / 2;
            // Height is 100 plus the label height plus the 36-pixel button height. For a 20-pixel
            // label that is 156, which puts the button row at 156 - 36 - 13 = 107.
            this.Height = 100 + lblMsg.Height + btnCancel.Height;

            // All four buttons share one row 13 pixels above the bottom edge; they are all 36
            // high, so btnOk.Height serves for each.
            btnOk.Top = this.Height - btnOk.Height - btnMargin;
            btnCancel.Top = this.Height - btnOk.Height - btnMargin;
            btnSave.Top = this.Height - btnOk.Height - btnMargin;
            btnUnSave.Top = this.Height - btnOk.Height - btnMargin;
        }

        /// <summary>
        /// 根据TEXT行数自适应高度
        /// </summary>
        /// <param name="msg"></param>
        private void ResetSizeByString2(string msg)
        {
            // 按钮间距
            int btnMargin = 13;

            // Unlike ResetSizeByString, the label keeps its 350 width and the form stays at 500,
            // so only the height grows through SetControlHight. An empty or null message leaves
            // the label at 90.
            lblMsg.Text = msg;

            this.Width = DefaultWidth;

            SetControlHight(lblMsg, msg);

            pbIcon.Top = lblMsg.Top + (lblMsg.Height - pbIcon.Height) / 2;
            this.Height = 100 + lblMsg.Height + btnCancel.Height;
            btnOk.Top = this.Height - btnOk.Height - btnMargin;
            btnCancel.Top = this.Height - btnOk.Height - btnMargin;
            btnSave.Top = this.Height - btnOk.Height - btnMargin;
            btnUnSave.Top = this.Height - btnOk.Height - btnMargin;
            
        }

        /// <summary>
        /// 根据行数自动增加高度
        /// </summary>
        /// <param name="ctrl">控件</param>
        /// <param name="text">文本</param>
        private void SetControlHight(Control ctrl, string text)
        {
            // Empty or null text leaves the control height unchanged.
            if (string.IsNullOrEmpty(text))
                return;

            string[] lines = text.Split('\n');
            int lineCount = 0;
            foreach (string line in lines)
            {
                // A blank line counts as one row without being measured.
                if (string.IsNullOrEmpty(line))
                {
                    lineCount++;
                    continue;
                }
                System.Drawing.SizeF size = ctrl.CreateGraphics().MeasureString(line, ctrl.Font);
                // A line takes its measured width divided by the control width, rounded up. On the
                // 350-pixel label, a line measuring 800 counts as 3 rows and one measuring 100 as
                // 1.
                lineCount += Convert.ToInt32(Math.Ceiling(size.Width / ctrl.Width));
            }
            lineCount++;    // 下面还要空一行
            // Each row gets 16 pixels. Text "abc", an empty line and the 800-pixel line give 1 + 1
            // + 3 = 5 rows, plus the spare row makes 6, so the height is 96.
            ctrl.Height = 16 * lineCount;
        }

        /// <summary>
        /// Save returns Yes, UnSave and Ok return OK, and Cancel returns No, so a Yes-labelled
        /// btnOk still returns OK.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
        }
        private void btnUnSave_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        #region 弹出成功提示
        public static void PromptSuccess(string message)
        {
            // The short overloads only supply a default caption and forward.
            PromptSuccess(ValnoLia.U4.Controls.Properties.LKey.Q_Success, message);
        }

        public static void PromptSuccess(string message, Control centerParent)
        {
            PromptSuccess(ValnoLia.U4.Controls.Properties.LKey.Q_Success, message, centerParent);

        }
        public static void PromptSuccess(string message, Point location)
        {
            PromptSuccess(ValnoLia.U4.Controls.Properties.LKey.Q_Success, message, location);
        }
        public static void PromptSuccess(string caption, string message)
        {

            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            msg.Text = caption;
            // Auto-width sizing, then the OK button is centred on the resulting width, for example
            // (500 - 70) / 2 = 215.
            msg.ResetSizeByString(message);
            msg.pbIcon.Image = Resources.OK_48x48;
            // 去掉取消按钮
            msg.Controls.Remove(msg.btnCancel);
            msg.btnOk.Left = (msg.Width - msg.btnOk.Width) / 2;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            msg.ShowDialog();
        }
        public static void PromptSuccess(string caption, string message, Point location)
        {
            PPSMessageBox msg = new PPSMessageBox();
            // With Manual start position, Location puts the dialog's top-left corner at the given
            // point.
            msg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            msg.Location = location;
            msg.Text = caption;
            msg.ResetSizeByString(message);
            msg.pbIcon.Image = Resources.OK_48x48;
            // 去掉取消按钮
            msg.Controls.Remove(msg.btnCancel);
            msg.btnOk.Left = (msg.Width - msg.btnOk.Width) / 2;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            msg.ShowDialog();
        }
        public static void PromptSuccess(string caption, string message, Control centerParent)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            // Placement relative to the given control is left to the inherited CenterParent
            // property, so StartPosition is Manual here.
            msg.CenterParent = centerParent;
            msg.Text = caption;
            msg.ResetSizeByString(message);
            msg.pbIcon.Image = Resources.OK_48x48;
            // 去掉取消按钮
            msg.Controls.Remove(msg.btnCancel);
            msg.btnOk.Left = (msg.Width - msg.btnOk.Width) / 2;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            msg.ShowDialog();

        }
        #endregion

        #region 错误提示信息窗口

        public static void Error(string message)
        {
            Error(ValnoLia.U4.Controls.Properties.LKey.Q_Error, message);
        }

        public static void Error(string message, Control centerParent)
        {
            Error(ValnoLia.U4.Controls.Properties.LKey.Q_Error, message, centerParent);
        }
        public static void Error(string message, Point location)
        {
            Error(ValnoLia.U4.Controls.Properties.LKey.Q_Error, message, location);
        }
        public static void Error(string caption, string message)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            msg.Text = caption;
            // Errors use the fixed-width sizing, so long messages wrap into more rows instead of
            // widening the dialog.
            msg.ResetSizeByString2(message);

            msg.pbIcon.Image = Resources.Error_48x48;
            // 去掉取消按钮
            msg.Controls.Remove(msg.btnCancel);
            msg.btnOk.Left = (msg.Width - msg.btnOk.Width) / 2;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            msg.ShowDialog();
        }
        public static void Error(string caption, string message, Control centerParent)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            msg.CenterParent = centerParent;
            msg.Text = caption;
            // Setting the icon before sizing makes no difference, because neither sizing method
            // reads the image.
            msg.pbIcon.Image = Resources.Error_48x48;

            msg.ResetSizeByString2(message);
            // 去掉取消按钮
            msg.Controls.Remove(msg.btnCancel);
            msg.btnOk.Left = (msg.Width - msg.btnOk.Width) / 2;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            msg.ShowDialog();
        }
        public static void Error(string caption, string message, Point location)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            msg.Location = location;
            msg.Text = caption;
            msg.pbIcon.Image = Resources.Error_48x48;

            msg.ResetSizeByString2(message);
            // 去掉取消按钮
            msg.Controls.Remove(msg.btnCancel);
            msg.btnOk.Left = (msg.Width - msg.btnOk.Width) / 2;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            msg.ShowDialog();
        }

        #endregion
        #region  是/否 判断窗口

        public static DialogResult Question(string message)
        {
            return Question(RenleVik.Properties.LKeyU4.P_2_QuestionCaption, message);
        }

        public static DialogResult MutilQuestion(string message)
        {
            return MutilQuestion(RenleVik.Properties.LKeyU4.P_2_QuestionCaption, message);
        }

        public static DialogResult Question(string message, Control centerParent)
        {
            return Question(RenleVik.Properties.LKeyU4.P_2_QuestionCaption, message, centerParent);
        }

        public static DialogResult Question(string message, Point location)
        {
            return Question(RenleVik.Properties.LKeyU4.P_2_QuestionCaption, message, location);
        }

        public static DialogResult MutilQuestion(string strMessage, string yesMsg, string okMsg, string cancelMsg)
        {
            return MutilQuestion(RenleVik.Properties.LKeyU4.P_2_QuestionCaption, strMessage, yesMsg, okMsg, cancelMsg);
        }

        public static DialogResult MutilQuestion(string strCaption, string strMessage, string yesMsg, string okMsg, string cancelMsg)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            msg.Text = strCaption;
            msg.pbIcon.Image = Resources.Question_48x48;
            msg.ResetSizeByString(strMessage);
            // Lays out three buttons on one row. On a 500 width, btnSave sits at (500 - 90) / 2 -
            // 100 = 105, btnUnSave at 105 + 100 + 30 = 235 and btnCancel at 235 + 100 + 30 = 365,
            // ending at 435.
            msg.btnSave.Left = (msg.Width - 90) / 2 - msg.btnSave.Width;
            // Caller texts replace the labels, but results stay fixed per button: yesMsg returns
            // Yes, okMsg returns OK and cancelMsg returns No.
            msg.btnSave.Text = yesMsg;
            msg.btnUnSave.Left = msg.btnSave.Left + msg.btnSave.Width + 30;
            msg.btnUnSave.Text = okMsg;
            msg.btnOk.Visible = false;
            msg.btnCancel.Left = msg.btnUnSave.Left + msg.btnUnSave.Width + 30; ;
            msg.btnCancel.Text = cancelMsg;
            msg.ClosedBox = false;
            return msg.ShowDialog();
        }

        public static DialogResult Question(string caption, string message)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            msg.Text = caption;
            msg.pbIcon.Image = Resources.Question_48x48;
            msg.ResetSizeByString2(message);
            // Yes and No are centred as a pair with a 30-pixel gap. On a 500 width, btnOk sits at
            // (500 - 30) / 2 - 70 = 165 and btnCancel at 165 + 70 + 30 = 265.
            msg.btnOk.Left = (msg.Width - 30) / 2 - msg.btnOk.Width;
            msg.btnOk.Text = RenleVik.Properties.LKeyU4.P_70_Yes;
            msg.btnCancel.Left = msg.btnOk.Left + msg.btnOk.Width + 30; ;
            msg.btnCancel.Text = RenleVik.Properties.LKeyU4.P_71_No;
            msg.ClosedBox = false;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            return msg.ShowDialog();
        }

        public static DialogResult MutilQuestion(string caption, string message)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            msg.Text = caption;
            msg.pbIcon.Image = Resources.Question_48x48;
            // Same as the two-argument Question except for auto-width sizing, so long lines widen
            // the form instead of wrapping.
            msg.ResetSizeByString(message);
            msg.btnOk.Left = (msg.Width - 30) / 2 - msg.btnOk.Width;
            msg.btnOk.Text = RenleVik.Properties.LKeyU4.P_70_Yes;
            msg.btnCancel.Left = msg.btnOk.Left + msg.btnOk.Width + 30; ;
            msg.btnCancel.Text = RenleVik.Properties.LKeyU4.P_71_No;
            msg.ClosedBox = false;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            return msg.ShowDialog();
        }

        public static DialogResult Question(string caption, string message, Control centerParent)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            msg.CenterParent = centerParent;
            msg.Text = caption;
            msg.pbIcon.Image = Resources.Question_48x48;
            msg.ResetSizeByString2(message);
            msg.btnOk.Left = (msg.Width - 30) / 2 - msg.btnOk.Width;
            msg.btnOk.Text = RenleVik.Properties.LKeyU4.P_70_Yes;
            msg.btnCancel.Left = msg.btnOk.Left + msg.btnOk.Width + 30; ;
            msg.btnCancel.Text = RenleVik.Properties.LKeyU4.P_71_No;
            msg.ClosedBox = false;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            return msg.ShowDialog();
        }

        public static DialogResult Question(string caption, string message, Point location)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            msg.Location = location;
            msg.Text = caption;
            msg.pbIcon.Image = Resources.Question_48x48;
            msg.ResetSizeByString2(message);
            msg.btnOk.Left = (msg.Width - 30) / 2 - msg.btnOk.Width;
            msg.btnOk.Text = RenleVik.Properties.LKeyU4.P_70_Yes;
            msg.btnCancel.Left = msg.btnOk.Left + msg.btnOk.Width + 30; ;
            msg.btnCancel.Text = RenleVik.Properties.LKeyU4.P_71_No;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            return msg.ShowDialog();
        }
        #endregion
        #region 提示信息窗口
        public static void PromptInfo(string message)
        {
            PromptInfo(ValnoLia.U4.Controls.Properties.LKey.Q_Prompt, message);
        }

        public static void PromptInfo(string message, Control centerParent)
        {
            PromptInfo(ValnoLia.U4.Controls.Properties.LKey.Q_Prompt, message, centerParent);
        }
        public static void PromptInfo(string message, Point location)
        {
            PromptInfo(ValnoLia.U4.Controls.Properties.LKey.Q_Prompt, message, location);
        }
        public static void PromptInfo(string caption, string message)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            msg.Text = caption;
            msg.ResetSizeByString2(message);
            // Informational prompts reuse the question icon and the fixed-width sizing used for
            // errors.
            msg.pbIcon.Image = Resources.Question_48x48;
            // 去掉取消按钮
            msg.Controls.Remove(msg.btnCancel);
            msg.btnOk.Left = (msg.Width - msg.btnOk.Width) / 2;
            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            msg.ShowDialog();
        }
        public static void PromptInfo(string caption, string message, Control centerParent)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            msg.CenterParent = centerParent;
            msg.Text = caption;
            msg.ResetSizeByString2(message);
            msg.pbIcon.Image = Resources.Question_48x48;
            // 去掉取消按钮
            msg.Controls.Remove(msg.btnCancel);
            msg.btnOk.Left = (msg.Width - msg.btnOk.Width) / 2;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            msg.ShowDialog();
        }
        public static void PromptInfo(string caption, string message, Point location)
        {
            PPSMessageBox msg = new PPSMessageBox();
            msg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            msg.Location = location;
            msg.Text = caption;
            msg.ResetSizeByString2(message);
            msg.pbIcon.Image = Resources.Question_48x48;
            // 去掉取消按钮
            msg.Controls.Remove(msg.btnCancel);
            msg.btnOk.Left = (msg.Width - msg.btnOk.Width) / 2;

            msg.btnSave.Visible = false;
            msg.btnUnSave.Visible = false;
            msg.ShowDialog();
        }
        #endregion
    }
}
