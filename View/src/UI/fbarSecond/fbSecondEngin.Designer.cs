namespace View.UI.fbarSecond
{
    partial class fbSecondEngin
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fbSecondEngin));
            this.pnlAllSecondBar = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.btn_M1 = new ValnoLia.U4.Controls.ImageButton();
            this.btn_M4 = new ValnoLia.U4.Controls.ImageButton();
            this.btn_M3 = new ValnoLia.U4.Controls.ImageButton();
            this.btn_M2 = new ValnoLia.U4.Controls.ImageButton();
            this.pnlAllSecondBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAllSecondBar
            // 
            this.pnlAllSecondBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(215)))), ((int)(((byte)(162)))));
            this.pnlAllSecondBar.Controls.Add(this.btn_M1);
            this.pnlAllSecondBar.Controls.Add(this.btn_M4);
            this.pnlAllSecondBar.Controls.Add(this.btn_M3);
            this.pnlAllSecondBar.Controls.Add(this.btn_M2);
            this.pnlAllSecondBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAllSecondBar.Location = new System.Drawing.Point(0, 0);
            this.pnlAllSecondBar.Name = "pnlAllSecondBar";
            this.pnlAllSecondBar.Size = new System.Drawing.Size(140, 746);
            this.pnlAllSecondBar.TabIndex = 8;
            // 
            // btn_M1
            // 
            this.btn_M1.ActivedForeColor = System.Drawing.Color.White;
            this.btn_M1.ActiveImage = global::View.Properties.Resources.Highlight_Ca;
            this.btn_M1.BackColor = System.Drawing.Color.Transparent;
            this.btn_M1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_M1.BackgroundImage")));
            this.btn_M1.Font = new System.Drawing.Font("Trebuchet MS", 8.75F);
            this.btn_M1.LanguageKey = null;
            this.btn_M1.Location = new System.Drawing.Point(0, 0);
            this.btn_M1.Name = "btn_M1";
            this.btn_M1.SetLocation = false;
            this.btn_M1.Size = new System.Drawing.Size(140, 49);
            this.btn_M1.TabIndex = 0;
            this.btn_M1.Tag = "1";
            this.btn_M1.Text = "Engineering Setting";
            this.btn_M1.TextLeft = 44;
            this.btn_M1.TextRightGap = 0;
            this.btn_M1.ButtonStatusChanged += new System.EventHandler(this.btn_M1_ButtonStatusChanged);
            // 
            // btn_M4
            // 
            this.btn_M4.ActivedForeColor = System.Drawing.Color.White;
            this.btn_M4.ActiveImage = global::View.Properties.Resources.Highlight_Cb;
            this.btn_M4.BackColor = System.Drawing.Color.Transparent;
            this.btn_M4.BackgroundImage = global::View.Properties.Resources.Normal_Cb;
            this.btn_M4.Font = new System.Drawing.Font("Trebuchet MS", 8.75F);
            this.btn_M4.LanguageKey = null;
            this.btn_M4.Location = new System.Drawing.Point(0, 55);
            this.btn_M4.Name = "btn_M4";
            this.btn_M4.SetLocation = false;
            this.btn_M4.Size = new System.Drawing.Size(140, 49);
            this.btn_M4.TabIndex = 3;
            this.btn_M4.Tag = "4";
            this.btn_M4.Text = "整機出貨";
            this.btn_M4.TextLeft = 44;
            this.btn_M4.TextRightGap = 0;
            this.btn_M4.Visible = false;
            this.btn_M4.ButtonStatusChanged += new System.EventHandler(this.btn_M4_ButtonStatusChanged);
            // 
            // btn_M3
            // 
            this.btn_M3.ActivedForeColor = System.Drawing.Color.White;
            this.btn_M3.ActiveImage = global::View.Properties.Resources.Highlight_Cc;
            this.btn_M3.BackColor = System.Drawing.Color.Transparent;
            this.btn_M3.BackgroundImage = global::View.Properties.Resources.Normal_Cc;
            this.btn_M3.Font = new System.Drawing.Font("Trebuchet MS", 8.75F);
            this.btn_M3.LanguageKey = null;
            this.btn_M3.Location = new System.Drawing.Point(0, 110);
            this.btn_M3.Name = "btn_M3";
            this.btn_M3.SetLocation = false;
            this.btn_M3.Size = new System.Drawing.Size(140, 49);
            this.btn_M3.TabIndex = 4;
            this.btn_M3.Tag = "3";
            this.btn_M3.Text = "整機Auto Tuning";
            this.btn_M3.TextLeft = 44;
            this.btn_M3.TextRightGap = 0;
            this.btn_M3.Visible = false;
            this.btn_M3.ButtonStatusChanged += new System.EventHandler(this.btn_M3_ButtonStatusChanged);
            // 
            // btn_M2
            // 
            this.btn_M2.ActivedForeColor = System.Drawing.Color.White;
            this.btn_M2.ActiveImage = global::View.Properties.Resources.Highlight_Cd;
            this.btn_M2.BackColor = System.Drawing.Color.Transparent;
            this.btn_M2.BackgroundImage = global::View.Properties.Resources.Normal_Cd;
            this.btn_M2.Font = new System.Drawing.Font("Trebuchet MS", 8.75F);
            this.btn_M2.LanguageKey = null;
            this.btn_M2.Location = new System.Drawing.Point(0, 166);
            this.btn_M2.Name = "btn_M2";
            this.btn_M2.SetLocation = false;
            this.btn_M2.Size = new System.Drawing.Size(140, 49);
            this.btn_M2.TabIndex = 5;
            this.btn_M2.Tag = "2";
            this.btn_M2.Text = "整機組裝";
            this.btn_M2.TextLeft = 44;
            this.btn_M2.TextRightGap = 0;
            this.btn_M2.Visible = false;
            this.btn_M2.ButtonStatusChanged += new System.EventHandler(this.btn_M2_ButtonStatusChanged);
            // 
            // fbSecondEngin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAllSecondBar);
            this.Name = "fbSecondEngin";
            this.Size = new System.Drawing.Size(140, 746);
            this.pnlAllSecondBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public ValnoLia.U4.Controls.DoubleBufferedPanel pnlAllSecondBar;
        public ValnoLia.U4.Controls.ImageButton btn_M1;
        public ValnoLia.U4.Controls.ImageButton btn_M4;
        public ValnoLia.U4.Controls.ImageButton btn_M3;
        public ValnoLia.U4.Controls.ImageButton btn_M2;




    }
}
