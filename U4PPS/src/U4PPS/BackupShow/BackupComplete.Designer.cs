namespace U4PPS.BackupShow
{
    partial class BackupComplete
    {
        private ValnoLia.U4.Controls.PPSLabel lblText;
        private ValnoLia.U4.Controls.PPSButton btnOpenFolder;
        private ValnoLia.U4.Controls.PPSButton btnClose;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupComplete));
            this.lblText = new ValnoLia.U4.Controls.PPSLabel();
            this.btnOpenFolder = new ValnoLia.U4.Controls.PPSButton();
            this.btnClose = new ValnoLia.U4.Controls.PPSButton();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AccessibleDescription = null;
            this.lblText.AccessibleName = null;
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.HelpKey = null;
            this.lblText.LanguageKey = null;
            this.lblText.Name = "lblText";
            this.lblText.SetLocation = true;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.AccessibleDescription = null;
            this.btnOpenFolder.AccessibleName = null;
            resources.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
            this.btnOpenFolder.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenFolder.BackgroundImage = null;
            this.btnOpenFolder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(155)))), ((int)(((byte)(30)))));
            this.btnOpenFolder.DeepColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnOpenFolder.HightColor = System.Drawing.Color.White;
            this.btnOpenFolder.LanguageKey = null;
            this.btnOpenFolder.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.btnOpenFolder.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.SetLocation = false;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = null;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(155)))), ((int)(((byte)(30)))));
            this.btnClose.DeepColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnClose.HightColor = System.Drawing.Color.White;
            this.btnClose.LanguageKey = null;
            this.btnClose.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.btnClose.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btnClose.Name = "btnClose";
            this.btnClose.SetLocation = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // BackupComplete
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ClosedBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.lblText);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupComplete";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
