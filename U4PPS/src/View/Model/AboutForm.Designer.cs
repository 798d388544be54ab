namespace View.Model
{
    partial class AboutForm
    {
        private ValnoLia.U4.Controls.PPSLabel lblProductName;
        private ValnoLia.U4.Controls.PPSLabel ppsLabel2;
        private ValnoLia.U4.Controls.PPSLabel labMainVersion;
        private ValnoLia.U4.Controls.PPSLabel lblMainVersion;
        private ValnoLia.U4.Controls.PPSLabel ppsLabel5;
        private ValnoLia.U4.Controls.PPSLabel lblDate;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlBackImge;
        private ValnoLia.U4.Controls.PPSLabel labSubVesion;
        private ValnoLia.U4.Controls.PPSLabel lblSubVersion;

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

        private void InitializeComponent()
        {
            this.lblProductName = new ValnoLia.U4.Controls.PPSLabel();
            this.ppsLabel2 = new ValnoLia.U4.Controls.PPSLabel();
            this.labMainVersion = new ValnoLia.U4.Controls.PPSLabel();
            this.lblMainVersion = new ValnoLia.U4.Controls.PPSLabel();
            this.ppsLabel5 = new ValnoLia.U4.Controls.PPSLabel();
            this.lblDate = new ValnoLia.U4.Controls.PPSLabel();
            this.pnlBackImge = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.labSubVesion = new ValnoLia.U4.Controls.PPSLabel();
            this.lblSubVersion = new ValnoLia.U4.Controls.PPSLabel();
            this.pnlBackImge.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblProductName.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblProductName.ForeColor = System.Drawing.Color.White;
            this.lblProductName.HelpKey = null;
            this.lblProductName.LanguageKey = null;
            this.lblProductName.Location = new System.Drawing.Point(17, 59);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.SetLocation = true;
            this.lblProductName.Size = new System.Drawing.Size(229, 17);
            this.lblProductName.TabIndex = 4;
            this.lblProductName.Text = "G Series Pre-Programming Software";
            // 
            // ppsLabel2
            // 
            this.ppsLabel2.AutoSize = true;
            this.ppsLabel2.BackColor = System.Drawing.Color.Transparent;
            this.ppsLabel2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.ppsLabel2.ForeColor = System.Drawing.Color.White;
            this.ppsLabel2.HelpKey = null;
            this.ppsLabel2.LanguageKey = null;
            this.ppsLabel2.Location = new System.Drawing.Point(17, 84);
            this.ppsLabel2.Name = "ppsLabel2";
            this.ppsLabel2.SetLocation = true;
            this.ppsLabel2.Size = new System.Drawing.Size(364, 17);
            this.ppsLabel2.TabIndex = 5;
            this.ppsLabel2.Text = "Copyright 2014 Raldafen Co., Ltd     All rights reserved.";
            // 
            // labMainVersion
            // 
            this.labMainVersion.AutoSize = true;
            this.labMainVersion.BackColor = System.Drawing.Color.Transparent;
            this.labMainVersion.Font = new System.Drawing.Font("Arial", 11.25F);
            this.labMainVersion.ForeColor = System.Drawing.Color.White;
            this.labMainVersion.HelpKey = null;
            this.labMainVersion.LanguageKey = null;
            this.labMainVersion.Location = new System.Drawing.Point(17, 109);
            this.labMainVersion.Name = "labMainVersion";
            this.labMainVersion.SetLocation = true;
            this.labMainVersion.Size = new System.Drawing.Size(94, 17);
            this.labMainVersion.TabIndex = 6;
            this.labMainVersion.Text = "Main Version:";
            // 
            // lblMainVersion
            // 
            this.lblMainVersion.AutoSize = true;
            this.lblMainVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblMainVersion.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblMainVersion.ForeColor = System.Drawing.Color.White;
            this.lblMainVersion.HelpKey = null;
            this.lblMainVersion.LanguageKey = null;
            this.lblMainVersion.Location = new System.Drawing.Point(112, 109);
            this.lblMainVersion.Name = "lblMainVersion";
            this.lblMainVersion.SetLocation = true;
            this.lblMainVersion.Size = new System.Drawing.Size(0, 17);
            this.lblMainVersion.TabIndex = 7;
            // 
            // ppsLabel5
            // 
            this.ppsLabel5.AutoSize = true;
            this.ppsLabel5.BackColor = System.Drawing.Color.Transparent;
            this.ppsLabel5.Font = new System.Drawing.Font("Arial", 11.25F);
            this.ppsLabel5.ForeColor = System.Drawing.Color.White;
            this.ppsLabel5.HelpKey = null;
            this.ppsLabel5.LanguageKey = null;
            this.ppsLabel5.Location = new System.Drawing.Point(17, 165);
            this.ppsLabel5.Name = "ppsLabel5";
            this.ppsLabel5.SetLocation = true;
            this.ppsLabel5.Size = new System.Drawing.Size(79, 17);
            this.ppsLabel5.TabIndex = 8;
            this.ppsLabel5.Text = "Build Date:";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblDate.ForeColor = System.Drawing.Color.White;
            this.lblDate.HelpKey = null;
            this.lblDate.LanguageKey = null;
            this.lblDate.Location = new System.Drawing.Point(112, 165);
            this.lblDate.Name = "lblDate";
            this.lblDate.SetLocation = true;
            this.lblDate.Size = new System.Drawing.Size(0, 17);
            this.lblDate.TabIndex = 9;
            // 
            // pnlBackImge
            // 
            this.pnlBackImge.Controls.Add(this.labSubVesion);
            this.pnlBackImge.Controls.Add(this.lblSubVersion);
            this.pnlBackImge.Controls.Add(this.lblProductName);
            this.pnlBackImge.Controls.Add(this.lblDate);
            this.pnlBackImge.Controls.Add(this.ppsLabel2);
            this.pnlBackImge.Controls.Add(this.ppsLabel5);
            this.pnlBackImge.Controls.Add(this.labMainVersion);
            this.pnlBackImge.Controls.Add(this.lblMainVersion);
            this.pnlBackImge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackImge.Location = new System.Drawing.Point(3, 33);
            this.pnlBackImge.Name = "pnlBackImge";
            this.pnlBackImge.Size = new System.Drawing.Size(413, 210);
            this.pnlBackImge.TabIndex = 10;
            // 
            // labSubVesion
            // 
            this.labSubVesion.AutoSize = true;
            this.labSubVesion.BackColor = System.Drawing.Color.Transparent;
            this.labSubVesion.Font = new System.Drawing.Font("Arial", 11.25F);
            this.labSubVesion.ForeColor = System.Drawing.Color.White;
            this.labSubVesion.HelpKey = null;
            this.labSubVesion.LanguageKey = null;
            this.labSubVesion.Location = new System.Drawing.Point(17, 136);
            this.labSubVesion.Name = "labSubVesion";
            this.labSubVesion.SetLocation = true;
            this.labSubVesion.Size = new System.Drawing.Size(90, 17);
            this.labSubVesion.TabIndex = 10;
            this.labSubVesion.Text = "Sub Version:";
            // 
            // lblSubVersion
            // 
            this.lblSubVersion.AutoSize = true;
            this.lblSubVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblSubVersion.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblSubVersion.ForeColor = System.Drawing.Color.White;
            this.lblSubVersion.HelpKey = null;
            this.lblSubVersion.LanguageKey = null;
            this.lblSubVersion.Location = new System.Drawing.Point(112, 136);
            this.lblSubVersion.Name = "lblSubVersion";
            this.lblSubVersion.SetLocation = true;
            this.lblSubVersion.Size = new System.Drawing.Size(0, 17);
            this.lblSubVersion.TabIndex = 11;
            // 
            // AboutForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(419, 246);
            this.Controls.Add(this.pnlBackImge);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.pnlBackImge.ResumeLayout(false);
            this.pnlBackImge.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
