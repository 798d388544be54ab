namespace U4PPS
{
    partial class About
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.lblSubVersion = new ValnoLia.U4.Controls.PPSLabel();
            this.lblProductName = new ValnoLia.U4.Controls.PPSLabel();
            this.lblDate = new ValnoLia.U4.Controls.PPSLabel();
            this.ppsLabel2 = new ValnoLia.U4.Controls.PPSLabel();
            this.labDate = new ValnoLia.U4.Controls.PPSLabel();
            this.labMainVersion = new ValnoLia.U4.Controls.PPSLabel();
            this.lblMainVersion = new ValnoLia.U4.Controls.PPSLabel();
            this.labSubVesion = new ValnoLia.U4.Controls.PPSLabel();
            this.linkLabel_releaseNote = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblSubVersion
            // 
            this.lblSubVersion.AutoSize = true;
            this.lblSubVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblSubVersion.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblSubVersion.ForeColor = System.Drawing.Color.White;
            this.lblSubVersion.HelpKey = null;
            this.lblSubVersion.LanguageKey = null;
            this.lblSubVersion.Location = new System.Drawing.Point(119, 136);
            this.lblSubVersion.Name = "lblSubVersion";
            this.lblSubVersion.SetLocation = true;
            this.lblSubVersion.Size = new System.Drawing.Size(0, 17);
            this.lblSubVersion.TabIndex = 11;
            this.lblSubVersion.Click += new System.EventHandler(this.About_Click);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblProductName.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblProductName.ForeColor = System.Drawing.Color.White;
            this.lblProductName.HelpKey = null;
            this.lblProductName.LanguageKey = null;
            this.lblProductName.Location = new System.Drawing.Point(24, 59);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.SetLocation = true;
            this.lblProductName.Size = new System.Drawing.Size(254, 17);
            this.lblProductName.TabIndex = 4;
            this.lblProductName.Text = "G Series Log Extraction Tool Software";
            this.lblProductName.Click += new System.EventHandler(this.About_Click);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblDate.ForeColor = System.Drawing.Color.White;
            this.lblDate.HelpKey = null;
            this.lblDate.LanguageKey = null;
            this.lblDate.Location = new System.Drawing.Point(119, 165);
            this.lblDate.Name = "lblDate";
            this.lblDate.SetLocation = true;
            this.lblDate.Size = new System.Drawing.Size(0, 17);
            this.lblDate.TabIndex = 9;
            this.lblDate.Click += new System.EventHandler(this.About_Click);
            // 
            // ppsLabel2
            // 
            this.ppsLabel2.AutoSize = true;
            this.ppsLabel2.BackColor = System.Drawing.Color.Transparent;
            this.ppsLabel2.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ppsLabel2.ForeColor = System.Drawing.Color.White;
            this.ppsLabel2.HelpKey = null;
            this.ppsLabel2.LanguageKey = null;
            this.ppsLabel2.Location = new System.Drawing.Point(24, 84);
            this.ppsLabel2.Name = "ppsLabel2";
            this.ppsLabel2.SetLocation = true;
            this.ppsLabel2.Size = new System.Drawing.Size(364, 17);
            this.ppsLabel2.TabIndex = 5;
            this.ppsLabel2.Text = "Copyright 2018 Raldafen Co., Ltd     All rights reserved.";
            this.ppsLabel2.Click += new System.EventHandler(this.About_Click);
            // 
            // labDate
            // 
            this.labDate.AutoSize = true;
            this.labDate.BackColor = System.Drawing.Color.Transparent;
            this.labDate.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labDate.ForeColor = System.Drawing.Color.White;
            this.labDate.HelpKey = null;
            this.labDate.LanguageKey = null;
            this.labDate.Location = new System.Drawing.Point(24, 165);
            this.labDate.Name = "labDate";
            this.labDate.SetLocation = true;
            this.labDate.Size = new System.Drawing.Size(79, 17);
            this.labDate.TabIndex = 8;
            this.labDate.Text = "Build Date:";
            this.labDate.Click += new System.EventHandler(this.About_Click);
            // 
            // labMainVersion
            // 
            this.labMainVersion.AutoSize = true;
            this.labMainVersion.BackColor = System.Drawing.Color.Transparent;
            this.labMainVersion.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labMainVersion.ForeColor = System.Drawing.Color.White;
            this.labMainVersion.HelpKey = null;
            this.labMainVersion.LanguageKey = null;
            this.labMainVersion.Location = new System.Drawing.Point(24, 109);
            this.labMainVersion.Name = "labMainVersion";
            this.labMainVersion.SetLocation = true;
            this.labMainVersion.Size = new System.Drawing.Size(94, 17);
            this.labMainVersion.TabIndex = 6;
            this.labMainVersion.Text = "Main Version:";
            this.labMainVersion.Click += new System.EventHandler(this.About_Click);
            // 
            // lblMainVersion
            // 
            this.lblMainVersion.AutoSize = true;
            this.lblMainVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblMainVersion.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblMainVersion.ForeColor = System.Drawing.Color.White;
            this.lblMainVersion.HelpKey = null;
            this.lblMainVersion.LanguageKey = null;
            this.lblMainVersion.Location = new System.Drawing.Point(119, 109);
            this.lblMainVersion.Name = "lblMainVersion";
            this.lblMainVersion.SetLocation = true;
            this.lblMainVersion.Size = new System.Drawing.Size(0, 17);
            this.lblMainVersion.TabIndex = 7;
            this.lblMainVersion.Click += new System.EventHandler(this.About_Click);
            // 
            // labSubVesion
            // 
            this.labSubVesion.AutoSize = true;
            this.labSubVesion.BackColor = System.Drawing.Color.Transparent;
            this.labSubVesion.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labSubVesion.ForeColor = System.Drawing.Color.White;
            this.labSubVesion.HelpKey = null;
            this.labSubVesion.LanguageKey = null;
            this.labSubVesion.Location = new System.Drawing.Point(24, 136);
            this.labSubVesion.Name = "labSubVesion";
            this.labSubVesion.SetLocation = true;
            this.labSubVesion.Size = new System.Drawing.Size(90, 17);
            this.labSubVesion.TabIndex = 10;
            this.labSubVesion.Text = "Sub Version:";
            this.labSubVesion.Click += new System.EventHandler(this.About_Click);
            // 
            // linkLabel_releaseNote
            // 
            this.linkLabel_releaseNote.AutoSize = true;
            this.linkLabel_releaseNote.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_releaseNote.Location = new System.Drawing.Point(323, 170);
            this.linkLabel_releaseNote.Name = "linkLabel_releaseNote";
            this.linkLabel_releaseNote.Size = new System.Drawing.Size(65, 12);
            this.linkLabel_releaseNote.TabIndex = 12;
            this.linkLabel_releaseNote.TabStop = true;
            this.linkLabel_releaseNote.Text = "Release Note";
            this.linkLabel_releaseNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_releaseNote_LinkClicked);
            // 
            // About
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(414, 208);
            this.Controls.Add(this.linkLabel_releaseNote);
            this.Controls.Add(this.labSubVesion);
            this.Controls.Add(this.lblSubVersion);
            this.Controls.Add(this.ppsLabel2);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblMainVersion);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.labMainVersion);
            this.Controls.Add(this.labDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.Click += new System.EventHandler(this.About_Click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
