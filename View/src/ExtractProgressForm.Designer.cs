namespace View
{
    partial class ExtractProgressForm
    {

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar_progress = new System.Windows.Forms.ProgressBar();
            this.ppsButton_ok = new ValnoLia.U4.Controls.PPSButton();
            this.richTextBox_message = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // progressBar_progress
            // 
            this.progressBar_progress.Location = new System.Drawing.Point(50, 100);
            this.progressBar_progress.Name = "progressBar_progress";
            this.progressBar_progress.Size = new System.Drawing.Size(300, 23);
            this.progressBar_progress.TabIndex = 1;
            // 
            // ppsButton_ok
            // 
            this.ppsButton_ok.BackColor = System.Drawing.Color.Transparent;
            this.ppsButton_ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(155)))), ((int)(((byte)(30)))));
            this.ppsButton_ok.DeepColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ppsButton_ok.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, System.Drawing.FontStyle.Bold);
            this.ppsButton_ok.HightColor = System.Drawing.Color.White;
            this.ppsButton_ok.LanguageKey = null;
            this.ppsButton_ok.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.ppsButton_ok.Location = new System.Drawing.Point(165, 150);
            this.ppsButton_ok.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.ppsButton_ok.Name = "ppsButton_ok";
            this.ppsButton_ok.SetLocation = false;
            this.ppsButton_ok.Size = new System.Drawing.Size(70, 36);
            this.ppsButton_ok.TabIndex = 2;
            this.ppsButton_ok.Text = "OK";
            this.ppsButton_ok.Visible = false;
            this.ppsButton_ok.Click += new System.EventHandler(this.ppsButton_ok_Click);
            // 
            // richTextBox_message
            // 
            this.richTextBox_message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox_message.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_message.Enabled = false;
            this.richTextBox_message.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBox_message.ForeColor = System.Drawing.Color.Black;
            this.richTextBox_message.Location = new System.Drawing.Point(15, 57);
            this.richTextBox_message.Name = "richTextBox_message";
            this.richTextBox_message.ReadOnly = true;
            this.richTextBox_message.Size = new System.Drawing.Size(370, 37);
            this.richTextBox_message.TabIndex = 3;
            this.richTextBox_message.Text = "";
            // 
            // ExtractProgressForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.ClosedBox = false;
            this.Controls.Add(this.richTextBox_message);
            this.Controls.Add(this.ppsButton_ok);
            this.Controls.Add(this.progressBar_progress);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtractProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Processing...";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar_progress;
        private ValnoLia.U4.Controls.PPSButton ppsButton_ok;
        private System.Windows.Forms.RichTextBox richTextBox_message;



    }
}
