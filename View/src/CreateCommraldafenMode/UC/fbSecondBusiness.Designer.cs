namespace View.CreateCommraldafenMode.UC
{
    partial class fbSecondBusiness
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fbSecondBusiness));
            this.pnlAllSecondBar = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.btn_S1 = new ValnoLia.U4.Controls.ImageButton();
            this.btn_S3 = new ValnoLia.U4.Controls.ImageButton();
            this.btn_S2 = new ValnoLia.U4.Controls.ImageButton();
            this.pnlAllSecondBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAllSecondBar
            // 
            this.pnlAllSecondBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(215)))), ((int)(((byte)(162)))));
            this.pnlAllSecondBar.Controls.Add(this.btn_S1);
            this.pnlAllSecondBar.Controls.Add(this.btn_S3);
            this.pnlAllSecondBar.Controls.Add(this.btn_S2);
            this.pnlAllSecondBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAllSecondBar.Location = new System.Drawing.Point(0, 0);
            this.pnlAllSecondBar.Name = "pnlAllSecondBar";
            this.pnlAllSecondBar.Size = new System.Drawing.Size(140, 746);
            this.pnlAllSecondBar.TabIndex = 8;
            // 
            // btn_S1
            // 
            this.btn_S1.ActivedForeColor = System.Drawing.Color.White;
            this.btn_S1.ActiveImage = global::View.Properties.Resources.Highlight_Ca;
            this.btn_S1.BackColor = System.Drawing.Color.Transparent;
            this.btn_S1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_S1.BackgroundImage")));
            this.btn_S1.Font = new System.Drawing.Font("Trebuchet MS", 8.75F);
            this.btn_S1.LanguageKey = null;
            this.btn_S1.Location = new System.Drawing.Point(0, 0);
            this.btn_S1.Name = "btn_S1";
            this.btn_S1.SetLocation = false;
            this.btn_S1.Size = new System.Drawing.Size(140, 49);
            this.btn_S1.TabIndex = 0;
            this.btn_S1.Tag = "1";
            this.btn_S1.Text = "Business Setting";
            this.btn_S1.TextLeft = 44;
            this.btn_S1.TextRightGap = 0;
            this.btn_S1.ButtonStatusChanged += new System.EventHandler(this.btn_S1_ButtonStatusChanged);
            // 
            // btn_S3
            // 
            this.btn_S3.ActivedForeColor = System.Drawing.Color.White;
            this.btn_S3.ActiveImage = global::View.Properties.Resources.Highlight_Cc;
            this.btn_S3.BackColor = System.Drawing.Color.Transparent;
            this.btn_S3.BackgroundImage = global::View.Properties.Resources.Normal_Cc;
            this.btn_S3.Font = new System.Drawing.Font("Trebuchet MS", 8.75F);
            this.btn_S3.LanguageKey = null;
            this.btn_S3.Location = new System.Drawing.Point(0, 108);
            this.btn_S3.Name = "btn_S3";
            this.btn_S3.SetLocation = false;
            this.btn_S3.Size = new System.Drawing.Size(140, 49);
            this.btn_S3.TabIndex = 4;
            this.btn_S3.Tag = "3";
            this.btn_S3.Text = "Production GSM / GPRS";
            this.btn_S3.TextLeft = 44;
            this.btn_S3.TextRightGap = 0;
            this.btn_S3.ButtonStatusChanged += new System.EventHandler(this.btn_S3_ButtonStatusChanged);
            // 
            // btn_S2
            // 
            this.btn_S2.ActivedForeColor = System.Drawing.Color.White;
            this.btn_S2.ActiveImage = global::View.Properties.Resources.Highlight_Cb;
            this.btn_S2.BackColor = System.Drawing.Color.Transparent;
            this.btn_S2.BackgroundImage = global::View.Properties.Resources.Normal_Cb;
            this.btn_S2.Font = new System.Drawing.Font("Trebuchet MS", 8.75F);
            this.btn_S2.LanguageKey = null;
            this.btn_S2.Location = new System.Drawing.Point(0, 53);
            this.btn_S2.Name = "btn_S2";
            this.btn_S2.SetLocation = false;
            this.btn_S2.Size = new System.Drawing.Size(140, 49);
            this.btn_S2.TabIndex = 5;
            this.btn_S2.Tag = "2";
            this.btn_S2.Text = "Production Operation";
            this.btn_S2.TextLeft = 44;
            this.btn_S2.TextRightGap = 0;
            this.btn_S2.ButtonStatusChanged += new System.EventHandler(this.btn_S2_ButtonStatusChanged);
            // 
            // fbSecondBusiness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAllSecondBar);
            this.Name = "fbSecondBusiness";
            this.Size = new System.Drawing.Size(140, 746);
            this.pnlAllSecondBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public ValnoLia.U4.Controls.DoubleBufferedPanel pnlAllSecondBar;
        public ValnoLia.U4.Controls.ImageButton btn_S1;
        public ValnoLia.U4.Controls.ImageButton btn_S3;
        public ValnoLia.U4.Controls.ImageButton btn_S2;
    }
}
