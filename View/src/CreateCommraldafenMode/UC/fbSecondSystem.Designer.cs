namespace View.CreateCommraldafenMode.UC
{
    partial class fbSecondSystem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fbSecondSystem));
            this.pnlAllSecondBar = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.btn_UserPwd = new ValnoLia.U4.Controls.ImageButton();
            this.btn_Path = new ValnoLia.U4.Controls.ImageButton();
            this.pnlAllSecondBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAllSecondBar
            // 
            this.pnlAllSecondBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(215)))), ((int)(((byte)(162)))));
            this.pnlAllSecondBar.Controls.Add(this.btn_UserPwd);
            this.pnlAllSecondBar.Controls.Add(this.btn_Path);
            resources.ApplyResources(this.pnlAllSecondBar, "pnlAllSecondBar");
            this.pnlAllSecondBar.Name = "pnlAllSecondBar";
            // 
            // btn_UserPwd
            // 
            this.btn_UserPwd.ActivedForeColor = System.Drawing.Color.White;
            this.btn_UserPwd.ActiveImage = global::View.Properties.Resources.HighLight_B_B1;
            this.btn_UserPwd.BackColor = System.Drawing.Color.Transparent;
            this.btn_UserPwd.BackgroundImage = global::View.Properties.Resources.Noraml_B_B1;
            resources.ApplyResources(this.btn_UserPwd, "btn_UserPwd");
            this.btn_UserPwd.LanguageKey = null;
            this.btn_UserPwd.Name = "btn_UserPwd";
            this.btn_UserPwd.NormalImage = global::View.Properties.Resources.Noraml_B_B1;
            this.btn_UserPwd.SetLocation = false;
            this.btn_UserPwd.Tag = "1";
            this.btn_UserPwd.TextLeft = 46;
            this.btn_UserPwd.TextRightGap = 3;
            this.btn_UserPwd.ButtonStatusChanged += new System.EventHandler(this.btn_UserPwd_ButtonStatusChanged);
            // 
            // btn_Path
            // 
            this.btn_Path.ActivedForeColor = System.Drawing.Color.White;
            this.btn_Path.ActiveImage = global::View.Properties.Resources.HighLight_B_B2;
            this.btn_Path.BackColor = System.Drawing.Color.Transparent;
            this.btn_Path.BackgroundImage = global::View.Properties.Resources.Noraml_B_B2;
            resources.ApplyResources(this.btn_Path, "btn_Path");
            this.btn_Path.LanguageKey = null;
            this.btn_Path.Name = "btn_Path";
            this.btn_Path.NormalImage = global::View.Properties.Resources.Noraml_B_B2;
            this.btn_Path.SetLocation = false;
            this.btn_Path.Tag = "2";
            this.btn_Path.TextLeft = 46;
            this.btn_Path.TextRightGap = 3;
            this.btn_Path.ButtonStatusChanged += new System.EventHandler(this.btn_Path_ButtonStatusChanged);
            // 
            // fbSecondSystem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAllSecondBar);
            this.Name = "fbSecondSystem";
            this.pnlAllSecondBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public ValnoLia.U4.Controls.ImageButton btn_UserPwd;
        public ValnoLia.U4.Controls.DoubleBufferedPanel pnlAllSecondBar;
        public ValnoLia.U4.Controls.ImageButton btn_Path;
    }
}
