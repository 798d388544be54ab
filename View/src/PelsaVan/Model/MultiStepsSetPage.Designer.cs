namespace PelsaVan.Model
{
    partial class MultiStepsSetPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiStepsSetPage));
            this.pnlHelp = new ValnoLia.U4.Controls.TitlePanel();
            this.wbr_Help = new System.Windows.Forms.WebBrowser();
            this.ppsPictureBox2 = new ValnoLia.U4.Controls.PPSPictureBox();
            this.btnSaveParam = new ValnoLia.U4.Controls.ToolBarImageButton();
            this.btnBackDetail = new ValnoLia.U4.Controls.ToolBarImageButton();
            this.btnCancel = new ValnoLia.U4.Controls.ToolBarImageButton();
            this.btnNext = new ValnoLia.U4.Controls.ToolBarImageButton();
            this.btnBack = new ValnoLia.U4.Controls.ToolBarImageButton();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.topBar.SuspendLayout();
            this.pnlHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppsPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(248, 241, 218);
            this.pnlMain.Controls.Add(this.pnlHelp);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Resize += new System.EventHandler(this.pnlMain_Resize);
            this.pnlMain.Controls.SetChildIndex(this.pnlHelp, 0);
            this.pnlMain.Controls.SetChildIndex(this.printArea, 0);
            // 
            // printArea
            // 
            resources.ApplyResources(this.printArea, "printArea");
            // 
            // pnlBottom
            // 
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            // 
            // topBar
            // 
            this.topBar.BackgroundImage = View.Properties.Resources.Toolbar_bg;
            this.topBar.Controls.Add(this.btnBackDetail);
            this.topBar.Controls.Add(this.btnCancel);
            this.topBar.Controls.Add(this.btnNext);
            this.topBar.Controls.Add(this.btnBack);
            this.topBar.Controls.Add(this.btnSaveParam);
            resources.ApplyResources(this.topBar, "topBar");
            // 
            // pnlHelp
            // 
            this.pnlHelp.BackColor = System.Drawing.Color.White;
            this.pnlHelp.BorderColor = System.Drawing.Color.FromArgb(136, 173, 0);
            this.pnlHelp.Controls.Add(this.wbr_Help);
            this.pnlHelp.Controls.Add(this.ppsPictureBox2);
            resources.ApplyResources(this.pnlHelp, "pnlHelp");
            this.pnlHelp.ForeColor = System.Drawing.Color.White;
            this.pnlHelp.LanguageKey = null;
            this.pnlHelp.Name = "pnlHelp";
            this.pnlHelp.TitleBackColor = System.Drawing.Color.FromArgb(136, 173, 0);
            this.pnlHelp.TitleHeight = 28;
            // 
            // wbr_Help
            // 
            resources.ApplyResources(this.wbr_Help, "wbr_Help");
            this.wbr_Help.Name = "wbr_Help";
            // 
            // ppsPictureBox2
            // 
            this.ppsPictureBox2.BackColor = System.Drawing.Color.FromArgb(136, 173, 0);
            this.ppsPictureBox2.Image = View.Properties.Resources.WhiteTriangle;
            resources.ApplyResources(this.ppsPictureBox2, "ppsPictureBox2");
            this.ppsPictureBox2.Name = "ppsPictureBox2";
            this.ppsPictureBox2.SetLocation = false;
            this.ppsPictureBox2.TabStop = false;
            // 
            // btnSaveParam
            // 
            this.btnSaveParam.ActivedForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveParam.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveParam.BackgroundImage = View.Properties.Resources.NewSave;
            this.btnSaveParam.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnSaveParam, "btnSaveParam");
            this.btnSaveParam.LanguageKey = null;
            this.btnSaveParam.Name = "btnSaveParam";
            this.btnSaveParam.SetLocation = false;
            this.btnSaveParam.TextLeft = 37;
            this.btnSaveParam.TextRightGap = 0;
            // 
            // btnBackDetail
            // 
            this.btnBackDetail.ActivedForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBackDetail.BackColor = System.Drawing.Color.Transparent;
            this.btnBackDetail.BackgroundImage = View.Properties.Resources.NewBack;
            this.btnBackDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnBackDetail, "btnBackDetail");
            this.btnBackDetail.LanguageKey = null;
            this.btnBackDetail.Name = "btnBackDetail";
            this.btnBackDetail.SetLocation = false;
            this.btnBackDetail.TextLeft = 37;
            this.btnBackDetail.TextRightGap = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.ActivedForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = View.Properties.Resources.NewExit;
            this.btnCancel.ButtonStatus = (ValnoLia.U4.Controls.ButtonStatus)1;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisableImage = View.Properties.Resources.NewExit_Disabled;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.LanguageKey = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.SetLocation = false;
            this.btnCancel.TextLeft = 37;
            this.btnCancel.TextRightGap = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.ActivedForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.BackgroundImage = View.Properties.Resources.NewNext;
            this.btnNext.ButtonStatus = (ValnoLia.U4.Controls.ButtonStatus)1;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DisableImage = View.Properties.Resources.NewNext_Disabled;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.LanguageKey = null;
            this.btnNext.Name = "btnNext";
            this.btnNext.SetLocation = false;
            this.btnNext.TextLeft = 37;
            this.btnNext.TextRightGap = 0;
            // 
            // btnBack
            // 
            this.btnBack.ActivedForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.BackgroundImage = View.Properties.Resources.NewBack;
            this.btnBack.ButtonStatus = (ValnoLia.U4.Controls.ButtonStatus)1;
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.DisableImage = View.Properties.Resources.NewBack_Disabled;
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.LanguageKey = null;
            this.btnBack.Name = "btnBack";
            this.btnBack.SetLocation = false;
            this.btnBack.TextLeft = 37;
            this.btnBack.TextRightGap = 0;
            // 
            // MultiStepsSetPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "MultiStepsSetPage";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.MultiStepsSetPage_Resize);
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.topBar.ResumeLayout(false);
            this.pnlHelp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ppsPictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

        public ValnoLia.U4.Controls.ToolBarImageButton btnNext;
        public ValnoLia.U4.Controls.ToolBarImageButton btnCancel;
        public ValnoLia.U4.Controls.ToolBarImageButton btnBack;
        private ValnoLia.U4.Controls.PPSPictureBox ppsPictureBox2;
        public ValnoLia.U4.Controls.TitlePanel pnlHelp;
        private System.Windows.Forms.WebBrowser wbr_Help;
        public ValnoLia.U4.Controls.ToolBarImageButton btnBackDetail;
        public ValnoLia.U4.Controls.ToolBarImageButton btnSaveParam;
    }
}
