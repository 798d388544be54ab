namespace View.UI.fbarSecond
{
    partial class fbImprotExport
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fbImprotExport));
            this.pnlAllSecondBar = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.btnImport = new ValnoLia.U4.Controls.FunctionButton();
            this.btnExport = new ValnoLia.U4.Controls.FunctionButton();
            this.pnlAllSecondBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAllSecondBar
            // 
            resources.ApplyResources(this.pnlAllSecondBar, "pnlAllSecondBar");
            this.pnlAllSecondBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(215)))), ((int)(((byte)(162)))));
            this.pnlAllSecondBar.Controls.Add(this.btnImport);
            this.pnlAllSecondBar.Controls.Add(this.btnExport);
            this.pnlAllSecondBar.Name = "pnlAllSecondBar";
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.ActivedForeColor = System.Drawing.Color.White;
            this.btnImport.ActiveImage = global::View.Properties.Resources.Highlight_G2;
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImport.LanguageKey = null;
            this.btnImport.Name = "btnImport";
            this.btnImport.NormalImage = global::View.Properties.Resources.Normal_G2;
            this.btnImport.SetLocation = false;
            this.btnImport.Tag = "2";
            this.btnImport.TextLeft = 46;
            this.btnImport.TextRightGap = 3;
            this.btnImport.ButtonStatusChanged += new System.EventHandler(this.btnImport_ButtonStatusChanged);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.ActivedForeColor = System.Drawing.Color.White;
            this.btnExport.ActiveImage = global::View.Properties.Resources.Highlight_G1;
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.LanguageKey = null;
            this.btnExport.Name = "btnExport";
            this.btnExport.NormalImage = global::View.Properties.Resources.Normal_G1;
            this.btnExport.SetLocation = false;
            this.btnExport.Tag = "1";
            this.btnExport.TextLeft = 46;
            this.btnExport.TextRightGap = 3;
            this.btnExport.ButtonStatusChanged += new System.EventHandler(this.btnExport_ButtonStatusChanged);
            // 
            // fbImprotExport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAllSecondBar);
            this.Name = "fbImprotExport";
            this.pnlAllSecondBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public ValnoLia.U4.Controls.DoubleBufferedPanel pnlAllSecondBar;
        public ValnoLia.U4.Controls.FunctionButton btnImport;
        public ValnoLia.U4.Controls.FunctionButton btnExport;
    }
}
