namespace U4PPS
{
    partial class U4PPSLayoutForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(U4PPSLayoutForm));
            this.pnlFunction = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.pnlSecond = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.pnlSecondBottom = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.pnlSecondMain = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.fbSecondBar = new ValnoLia.U4.Controls.FunctionBar();
            this.pnlSecondTop = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.pnlFirst = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.pnlFirstPageDown = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.pnlFbarFirst = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.fbFirstBar = new ValnoLia.U4.Controls.FunctionBar();
            this.pnlFirstPageUp = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.pnlwork = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.MainContentArea = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.doubleBufferedPanel2 = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.StepFunBar = new ValnoLia.U4.Controls.FunctionBar();
            this.pnlStepDown = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.pnlStepUp = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.doubleBufferedPanel3 = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.fbtnDetailReportAndProgram = new ValnoLia.U4.Controls.FunctionButton();
            this.pnlMainTitle = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.tpTop = new ValnoLia.U4.Controls.TitlePanel();
            this.lblText = new ValnoLia.U4.Controls.PPSLabel();
            this.ppsPictureBox3 = new ValnoLia.U4.Controls.PPSPictureBox();
            this.fbBarSecond = new ValnoLia.U4.Controls.FunctionBar();
            this.functionButton9 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton3 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton17 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton18 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton19 = new ValnoLia.U4.Controls.FunctionButton();
            this.doubleBufferedPanel1 = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.StatusBar = new ValnoLia.U4.Controls.TopBar();
            this.imgAbout = new ValnoLia.U4.Controls.ImageButton();
            this.pnlCustomer = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.pnlCustomerTxt = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.lblEmailTxt = new ValnoLia.U4.Controls.PPSLabel();
            this.lblFaxTxt = new ValnoLia.U4.Controls.PPSLabel();
            this.lblTelTxt = new ValnoLia.U4.Controls.PPSLabel();
            this.lblFax = new ValnoLia.U4.Controls.PPSLabel();
            this.lblEmail = new ValnoLia.U4.Controls.PPSLabel();
            this.lblTel = new ValnoLia.U4.Controls.PPSLabel();
            this.lblCustomerTitle = new ValnoLia.U4.Controls.PPSLabel();
            this.pnlDevice = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.imgbtnDetail = new ValnoLia.U4.Controls.ImageButton();
            this.btnDetail = new ValnoLia.U4.Controls.PPSButton();
            this.lblDeviceCount = new ValnoLia.U4.Controls.PPSLabel();
            this.lblDeviceTitle = new ValnoLia.U4.Controls.PPSLabel();
            this.pnlUser = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.lblUserTxt = new ValnoLia.U4.Controls.PPSLabel();
            this.lblUserTitle = new ValnoLia.U4.Controls.PPSLabel();
            this.pnlVersion = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.lblVersionTxt = new ValnoLia.U4.Controls.PPSLabel();
            this.lblVersionTitle = new ValnoLia.U4.Controls.PPSLabel();
            this.pnlPPS = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.lblCompanyLink = new ValnoLia.U4.Controls.PPSLabel();
            this.imgProductName = new ValnoLia.U4.Controls.ImageButton();
            this.imgLogo = new ValnoLia.U4.Controls.ImageButton();
            this.ppsPictureBox1 = new ValnoLia.U4.Controls.PPSPictureBox();
            this.pnlFunction.SuspendLayout();
            this.pnlSecond.SuspendLayout();
            this.pnlSecondMain.SuspendLayout();
            this.pnlFirst.SuspendLayout();
            this.pnlFbarFirst.SuspendLayout();
            this.pnlwork.SuspendLayout();
            this.doubleBufferedPanel2.SuspendLayout();
            this.doubleBufferedPanel3.SuspendLayout();
            this.pnlMainTitle.SuspendLayout();
            this.tpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppsPictureBox3)).BeginInit();
            this.fbBarSecond.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.pnlCustomer.SuspendLayout();
            this.pnlCustomerTxt.SuspendLayout();
            this.pnlDevice.SuspendLayout();
            this.pnlUser.SuspendLayout();
            this.pnlVersion.SuspendLayout();
            this.pnlPPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppsPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFunction
            // 
            resources.ApplyResources(this.pnlFunction, "pnlFunction");
            this.pnlFunction.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlFunction.Controls.Add(this.pnlSecond);
            this.pnlFunction.Controls.Add(this.pnlFirst);
            this.pnlFunction.Name = "pnlFunction";
            // 
            // pnlSecond
            // 
            resources.ApplyResources(this.pnlSecond, "pnlSecond");
            this.pnlSecond.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlSecond.BackgroundImage = global::U4PPS.Properties.Resources.Menu2Bg;
            this.pnlSecond.Controls.Add(this.pnlSecondBottom);
            this.pnlSecond.Controls.Add(this.pnlSecondMain);
            this.pnlSecond.Controls.Add(this.pnlSecondTop);
            this.pnlSecond.Name = "pnlSecond";
            // 
            // pnlSecondBottom
            // 
            resources.ApplyResources(this.pnlSecondBottom, "pnlSecondBottom");
            this.pnlSecondBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlSecondBottom.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlSecondBottom.Name = "pnlSecondBottom";
            // 
            // pnlSecondMain
            // 
            resources.ApplyResources(this.pnlSecondMain, "pnlSecondMain");
            this.pnlSecondMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlSecondMain.Controls.Add(this.fbSecondBar);
            this.pnlSecondMain.Name = "pnlSecondMain";
            // 
            // fbSecondBar
            // 
            resources.ApplyResources(this.fbSecondBar, "fbSecondBar");
            this.fbSecondBar.BackColor = System.Drawing.Color.Transparent;
            this.fbSecondBar.ForeColor = System.Drawing.Color.Black;
            this.fbSecondBar.Name = "fbSecondBar";
            // 
            // pnlSecondTop
            // 
            resources.ApplyResources(this.pnlSecondTop, "pnlSecondTop");
            this.pnlSecondTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlSecondTop.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlSecondTop.Name = "pnlSecondTop";
            // 
            // pnlFirst
            // 
            resources.ApplyResources(this.pnlFirst, "pnlFirst");
            this.pnlFirst.BackgroundImage = global::U4PPS.Properties.Resources.Menu1Bg;
            this.pnlFirst.Controls.Add(this.pnlFirstPageDown);
            this.pnlFirst.Controls.Add(this.pnlFbarFirst);
            this.pnlFirst.Controls.Add(this.pnlFirstPageUp);
            this.pnlFirst.Name = "pnlFirst";
            // 
            // pnlFirstPageDown
            // 
            resources.ApplyResources(this.pnlFirstPageDown, "pnlFirstPageDown");
            this.pnlFirstPageDown.BackColor = System.Drawing.Color.Transparent;
            this.pnlFirstPageDown.BackgroundImage = global::U4PPS.Properties.Resources.Down;
            this.pnlFirstPageDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlFirstPageDown.Name = "pnlFirstPageDown";
            // 
            // pnlFbarFirst
            // 
            resources.ApplyResources(this.pnlFbarFirst, "pnlFbarFirst");
            this.pnlFbarFirst.BackColor = System.Drawing.Color.Transparent;
            this.pnlFbarFirst.Controls.Add(this.fbFirstBar);
            this.pnlFbarFirst.Name = "pnlFbarFirst";
            // 
            // fbFirstBar
            // 
            resources.ApplyResources(this.fbFirstBar, "fbFirstBar");
            this.fbFirstBar.BackColor = System.Drawing.Color.Transparent;
            this.fbFirstBar.ForeColor = System.Drawing.Color.Black;
            this.fbFirstBar.Name = "fbFirstBar";
            // 
            // pnlFirstPageUp
            // 
            resources.ApplyResources(this.pnlFirstPageUp, "pnlFirstPageUp");
            this.pnlFirstPageUp.BackColor = System.Drawing.Color.Transparent;
            this.pnlFirstPageUp.BackgroundImage = global::U4PPS.Properties.Resources.Up;
            this.pnlFirstPageUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlFirstPageUp.Name = "pnlFirstPageUp";
            // 
            // pnlwork
            // 
            resources.ApplyResources(this.pnlwork, "pnlwork");
            this.pnlwork.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.pnlwork.Controls.Add(this.MainContentArea);
            this.pnlwork.Controls.Add(this.doubleBufferedPanel2);
            this.pnlwork.Controls.Add(this.pnlMainTitle);
            this.pnlwork.Name = "pnlwork";
            // 
            // MainContentArea
            // 
            resources.ApplyResources(this.MainContentArea, "MainContentArea");
            this.MainContentArea.Name = "MainContentArea";
            // 
            // doubleBufferedPanel2
            // 
            resources.ApplyResources(this.doubleBufferedPanel2, "doubleBufferedPanel2");
            this.doubleBufferedPanel2.Controls.Add(this.StepFunBar);
            this.doubleBufferedPanel2.Controls.Add(this.pnlStepDown);
            this.doubleBufferedPanel2.Controls.Add(this.pnlStepUp);
            this.doubleBufferedPanel2.Controls.Add(this.doubleBufferedPanel3);
            this.doubleBufferedPanel2.Name = "doubleBufferedPanel2";
            // 
            // StepFunBar
            // 
            resources.ApplyResources(this.StepFunBar, "StepFunBar");
            this.StepFunBar.BackColor = System.Drawing.Color.Beige;
            this.StepFunBar.Name = "StepFunBar";
            // 
            // pnlStepDown
            // 
            resources.ApplyResources(this.pnlStepDown, "pnlStepDown");
            this.pnlStepDown.BackColor = System.Drawing.Color.Beige;
            this.pnlStepDown.BackgroundImage = global::U4PPS.Properties.Resources.Down;
            this.pnlStepDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlStepDown.Name = "pnlStepDown";
            // 
            // pnlStepUp
            // 
            resources.ApplyResources(this.pnlStepUp, "pnlStepUp");
            this.pnlStepUp.BackColor = System.Drawing.Color.Beige;
            this.pnlStepUp.BackgroundImage = global::U4PPS.Properties.Resources.Up;
            this.pnlStepUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlStepUp.Name = "pnlStepUp";
            // 
            // doubleBufferedPanel3
            // 
            resources.ApplyResources(this.doubleBufferedPanel3, "doubleBufferedPanel3");
            this.doubleBufferedPanel3.BackColor = System.Drawing.Color.Beige;
            this.doubleBufferedPanel3.Controls.Add(this.fbtnDetailReportAndProgram);
            this.doubleBufferedPanel3.Name = "doubleBufferedPanel3";
            // 
            // fbtnDetailReportAndProgram
            // 
            resources.ApplyResources(this.fbtnDetailReportAndProgram, "fbtnDetailReportAndProgram");
            this.fbtnDetailReportAndProgram.ActivedForeColor = System.Drawing.Color.White;
            this.fbtnDetailReportAndProgram.ActiveImage = global::U4PPS.Properties.Resources.Btn_DetailReport_Hightlight;
            this.fbtnDetailReportAndProgram.BackColor = System.Drawing.Color.Beige;
            this.fbtnDetailReportAndProgram.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fbtnDetailReportAndProgram.LanguageKey = null;
            this.fbtnDetailReportAndProgram.Name = "fbtnDetailReportAndProgram";
            this.fbtnDetailReportAndProgram.NormalImage = global::U4PPS.Properties.Resources.Btn_DetailReport_Normal;
            this.fbtnDetailReportAndProgram.SetLocation = false;
            this.fbtnDetailReportAndProgram.TextLeft = 45;
            this.fbtnDetailReportAndProgram.TextRightGap = 0;
            // 
            // pnlMainTitle
            // 
            resources.ApplyResources(this.pnlMainTitle, "pnlMainTitle");
            this.pnlMainTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainTitle.Controls.Add(this.tpTop);
            this.pnlMainTitle.Name = "pnlMainTitle";
            // 
            // tpTop
            // 
            resources.ApplyResources(this.tpTop, "tpTop");
            this.tpTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(222)))), ((int)(((byte)(205)))));
            this.tpTop.BorderColor = System.Drawing.Color.Transparent;
            this.tpTop.Controls.Add(this.lblText);
            this.tpTop.Controls.Add(this.ppsPictureBox3);
            this.tpTop.ForeColor = System.Drawing.Color.Black;
            this.tpTop.LanguageKey = null;
            this.tpTop.Name = "tpTop";
            this.tpTop.Radius = 10;
            this.tpTop.TitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(222)))), ((int)(((byte)(205)))));
            this.tpTop.TitleHeight = 15;
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.HelpKey = null;
            this.lblText.LanguageKey = null;
            this.lblText.Name = "lblText";
            this.lblText.SetLocation = true;
            // 
            // ppsPictureBox3
            // 
            resources.ApplyResources(this.ppsPictureBox3, "ppsPictureBox3");
            this.ppsPictureBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(245)))), ((int)(((byte)(209)))));
            this.ppsPictureBox3.Image = global::U4PPS.Properties.Resources.BlackBlock;
            this.ppsPictureBox3.Name = "ppsPictureBox3";
            this.ppsPictureBox3.SetLocation = false;
            this.ppsPictureBox3.TabStop = false;
            // 
            // fbBarSecond
            // 
            resources.ApplyResources(this.fbBarSecond, "fbBarSecond");
            this.fbBarSecond.BackColor = System.Drawing.Color.Red;
            this.fbBarSecond.Controls.Add(this.functionButton9);
            this.fbBarSecond.Controls.Add(this.functionButton3);
            this.fbBarSecond.Controls.Add(this.functionButton17);
            this.fbBarSecond.Controls.Add(this.functionButton18);
            this.fbBarSecond.Controls.Add(this.functionButton19);
            this.fbBarSecond.ForeColor = System.Drawing.Color.Red;
            this.fbBarSecond.Name = "fbBarSecond";
            // 
            // functionButton9
            // 
            resources.ApplyResources(this.functionButton9, "functionButton9");
            this.functionButton9.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton9.ActiveImage = global::U4PPS.Properties.Resources.Programming_Actived;
            this.functionButton9.BackColor = System.Drawing.Color.Black;
            this.functionButton9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton9.LanguageKey = null;
            this.functionButton9.MouseEntryImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton9.Name = "functionButton9";
            this.functionButton9.NormalImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton9.SetLocation = false;
            this.functionButton9.TextRightGap = 10;
            // 
            // functionButton3
            // 
            resources.ApplyResources(this.functionButton3, "functionButton3");
            this.functionButton3.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton3.ActiveImage = global::U4PPS.Properties.Resources.Programming_Actived;
            this.functionButton3.BackColor = System.Drawing.Color.Black;
            this.functionButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton3.LanguageKey = null;
            this.functionButton3.MouseEntryImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton3.Name = "functionButton3";
            this.functionButton3.NormalImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton3.SetLocation = false;
            this.functionButton3.TextRightGap = 10;
            // 
            // functionButton17
            // 
            resources.ApplyResources(this.functionButton17, "functionButton17");
            this.functionButton17.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton17.ActiveImage = global::U4PPS.Properties.Resources.Programming_Actived;
            this.functionButton17.BackColor = System.Drawing.Color.Black;
            this.functionButton17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton17.LanguageKey = "A_Main_CreateRepeater";
            this.functionButton17.MouseEntryImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton17.Name = "functionButton17";
            this.functionButton17.NormalImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton17.SetLocation = false;
            this.functionButton17.TextRightGap = 10;
            // 
            // functionButton18
            // 
            resources.ApplyResources(this.functionButton18, "functionButton18");
            this.functionButton18.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton18.ActiveImage = global::U4PPS.Properties.Resources.Programming_Actived;
            this.functionButton18.BackColor = System.Drawing.Color.Black;
            this.functionButton18.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton18.LanguageKey = null;
            this.functionButton18.MouseEntryImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton18.Name = "functionButton18";
            this.functionButton18.NormalImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton18.SetLocation = false;
            this.functionButton18.TextRightGap = 10;
            // 
            // functionButton19
            // 
            resources.ApplyResources(this.functionButton19, "functionButton19");
            this.functionButton19.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton19.ActiveImage = global::U4PPS.Properties.Resources.Programming_Actived;
            this.functionButton19.BackColor = System.Drawing.Color.Black;
            this.functionButton19.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton19.LanguageKey = "A_Main_CreateRepeater";
            this.functionButton19.MouseEntryImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton19.Name = "functionButton19";
            this.functionButton19.NormalImage = global::U4PPS.Properties.Resources.Programming_Normal;
            this.functionButton19.SetLocation = false;
            this.functionButton19.TextRightGap = 10;
            // 
            // doubleBufferedPanel1
            // 
            resources.ApplyResources(this.doubleBufferedPanel1, "doubleBufferedPanel1");
            this.doubleBufferedPanel1.Name = "doubleBufferedPanel1";
            // 
            // StatusBar
            // 
            resources.ApplyResources(this.StatusBar, "StatusBar");
            this.StatusBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(170)))), ((int)(((byte)(60)))));
            this.StatusBar.Controls.Add(this.imgAbout);
            this.StatusBar.Controls.Add(this.pnlCustomer);
            this.StatusBar.Controls.Add(this.pnlDevice);
            this.StatusBar.Controls.Add(this.pnlUser);
            this.StatusBar.Controls.Add(this.pnlVersion);
            this.StatusBar.Controls.Add(this.pnlPPS);
            this.StatusBar.Controls.Add(this.imgLogo);
            this.StatusBar.LanguageKey = null;
            this.StatusBar.Name = "StatusBar";
            // 
            // imgAbout
            // 
            resources.ApplyResources(this.imgAbout, "imgAbout");
            this.imgAbout.ActivedForeColor = System.Drawing.Color.White;
            this.imgAbout.ActiveImage = global::U4PPS.Properties.Resources.about;
            this.imgAbout.BackColor = System.Drawing.Color.Transparent;
            this.imgAbout.BackgroundImage = global::U4PPS.Properties.Resources.about;
            this.imgAbout.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
            this.imgAbout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgAbout.LanguageKey = null;
            this.imgAbout.Name = "imgAbout";
            this.imgAbout.SetLocation = false;
            this.imgAbout.Click += new System.EventHandler(this.imgAbout_Click);
            // 
            // pnlCustomer
            // 
            resources.ApplyResources(this.pnlCustomer, "pnlCustomer");
            this.pnlCustomer.BackColor = System.Drawing.Color.Transparent;
            this.pnlCustomer.BackgroundImage = global::U4PPS.Properties.Resources.CustomerSupport;
            this.pnlCustomer.Controls.Add(this.pnlCustomerTxt);
            this.pnlCustomer.Controls.Add(this.lblCustomerTitle);
            this.pnlCustomer.Name = "pnlCustomer";
            // 
            // pnlCustomerTxt
            // 
            resources.ApplyResources(this.pnlCustomerTxt, "pnlCustomerTxt");
            this.pnlCustomerTxt.BackColor = System.Drawing.Color.Transparent;
            this.pnlCustomerTxt.Controls.Add(this.lblEmailTxt);
            this.pnlCustomerTxt.Controls.Add(this.lblFaxTxt);
            this.pnlCustomerTxt.Controls.Add(this.lblTelTxt);
            this.pnlCustomerTxt.Controls.Add(this.lblFax);
            this.pnlCustomerTxt.Controls.Add(this.lblEmail);
            this.pnlCustomerTxt.Controls.Add(this.lblTel);
            this.pnlCustomerTxt.Name = "pnlCustomerTxt";
            // 
            // lblEmailTxt
            // 
            resources.ApplyResources(this.lblEmailTxt, "lblEmailTxt");
            this.lblEmailTxt.HelpKey = null;
            this.lblEmailTxt.LanguageKey = null;
            this.lblEmailTxt.Name = "lblEmailTxt";
            this.lblEmailTxt.SetLocation = true;
            // 
            // lblFaxTxt
            // 
            resources.ApplyResources(this.lblFaxTxt, "lblFaxTxt");
            this.lblFaxTxt.HelpKey = null;
            this.lblFaxTxt.LanguageKey = null;
            this.lblFaxTxt.Name = "lblFaxTxt";
            this.lblFaxTxt.SetLocation = true;
            // 
            // lblTelTxt
            // 
            resources.ApplyResources(this.lblTelTxt, "lblTelTxt");
            this.lblTelTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblTelTxt.HelpKey = null;
            this.lblTelTxt.LanguageKey = null;
            this.lblTelTxt.Name = "lblTelTxt";
            this.lblTelTxt.SetLocation = true;
            // 
            // lblFax
            // 
            resources.ApplyResources(this.lblFax, "lblFax");
            this.lblFax.HelpKey = null;
            this.lblFax.LanguageKey = null;
            this.lblFax.Name = "lblFax";
            this.lblFax.SetLocation = true;
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.HelpKey = null;
            this.lblEmail.LanguageKey = null;
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.SetLocation = true;
            // 
            // lblTel
            // 
            resources.ApplyResources(this.lblTel, "lblTel");
            this.lblTel.BackColor = System.Drawing.Color.Transparent;
            this.lblTel.HelpKey = null;
            this.lblTel.LanguageKey = null;
            this.lblTel.Name = "lblTel";
            this.lblTel.SetLocation = true;
            // 
            // lblCustomerTitle
            // 
            resources.ApplyResources(this.lblCustomerTitle, "lblCustomerTitle");
            this.lblCustomerTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblCustomerTitle.ForeColor = System.Drawing.Color.White;
            this.lblCustomerTitle.HelpKey = null;
            this.lblCustomerTitle.LanguageKey = null;
            this.lblCustomerTitle.Name = "lblCustomerTitle";
            this.lblCustomerTitle.SetLocation = true;
            // 
            // pnlDevice
            // 
            resources.ApplyResources(this.pnlDevice, "pnlDevice");
            this.pnlDevice.BackColor = System.Drawing.Color.Transparent;
            this.pnlDevice.BackgroundImage = global::U4PPS.Properties.Resources.ConnectedDevices;
            this.pnlDevice.Controls.Add(this.imgbtnDetail);
            this.pnlDevice.Controls.Add(this.btnDetail);
            this.pnlDevice.Controls.Add(this.lblDeviceCount);
            this.pnlDevice.Controls.Add(this.lblDeviceTitle);
            this.pnlDevice.Name = "pnlDevice";
            // 
            // imgbtnDetail
            // 
            resources.ApplyResources(this.imgbtnDetail, "imgbtnDetail");
            this.imgbtnDetail.ActivedForeColor = System.Drawing.Color.Black;
            this.imgbtnDetail.BackColor = System.Drawing.Color.Transparent;
            this.imgbtnDetail.BackgroundImage = global::U4PPS.Properties.Resources.Titlebar_Btn;
            this.imgbtnDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgbtnDetail.ForeColor = System.Drawing.Color.Black;
            this.imgbtnDetail.LanguageKey = null;
            this.imgbtnDetail.Name = "imgbtnDetail";
            this.imgbtnDetail.SetLocation = false;
            this.imgbtnDetail.TextLeft = 19;
            this.imgbtnDetail.TextRightGap = 0;
            this.imgbtnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnDetail
            // 
            resources.ApplyResources(this.btnDetail, "btnDetail");
            this.btnDetail.BackColor = System.Drawing.Color.Transparent;
            this.btnDetail.BackgroundImage = global::U4PPS.Properties.Resources.Titlebar_Btn;
            this.btnDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(155)))), ((int)(((byte)(30)))));
            this.btnDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDetail.DeepColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnDetail.HightColor = System.Drawing.Color.White;
            this.btnDetail.LanguageKey = null;
            this.btnDetail.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.btnDetail.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.SetLocation = false;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // lblDeviceCount
            // 
            resources.ApplyResources(this.lblDeviceCount, "lblDeviceCount");
            this.lblDeviceCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(113)))), ((int)(((byte)(0)))));
            this.lblDeviceCount.HelpKey = null;
            this.lblDeviceCount.LanguageKey = null;
            this.lblDeviceCount.Name = "lblDeviceCount";
            this.lblDeviceCount.SetLocation = true;
            // 
            // lblDeviceTitle
            // 
            resources.ApplyResources(this.lblDeviceTitle, "lblDeviceTitle");
            this.lblDeviceTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceTitle.ForeColor = System.Drawing.Color.White;
            this.lblDeviceTitle.HelpKey = null;
            this.lblDeviceTitle.LanguageKey = null;
            this.lblDeviceTitle.Name = "lblDeviceTitle";
            this.lblDeviceTitle.SetLocation = true;
            // 
            // pnlUser
            // 
            resources.ApplyResources(this.pnlUser, "pnlUser");
            this.pnlUser.BackColor = System.Drawing.Color.Transparent;
            this.pnlUser.BackgroundImage = global::U4PPS.Properties.Resources.VersionAndUser;
            this.pnlUser.Controls.Add(this.lblUserTxt);
            this.pnlUser.Controls.Add(this.lblUserTitle);
            this.pnlUser.Name = "pnlUser";
            // 
            // lblUserTxt
            // 
            resources.ApplyResources(this.lblUserTxt, "lblUserTxt");
            this.lblUserTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblUserTxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(113)))), ((int)(((byte)(0)))));
            this.lblUserTxt.HelpKey = null;
            this.lblUserTxt.LanguageKey = null;
            this.lblUserTxt.Name = "lblUserTxt";
            this.lblUserTxt.SetLocation = true;
            // 
            // lblUserTitle
            // 
            resources.ApplyResources(this.lblUserTitle, "lblUserTitle");
            this.lblUserTitle.ForeColor = System.Drawing.Color.White;
            this.lblUserTitle.HelpKey = null;
            this.lblUserTitle.LanguageKey = null;
            this.lblUserTitle.Name = "lblUserTitle";
            this.lblUserTitle.SetLocation = true;
            // 
            // pnlVersion
            // 
            resources.ApplyResources(this.pnlVersion, "pnlVersion");
            this.pnlVersion.BackColor = System.Drawing.Color.Transparent;
            this.pnlVersion.BackgroundImage = global::U4PPS.Properties.Resources.VersionAndUser;
            this.pnlVersion.Controls.Add(this.lblVersionTxt);
            this.pnlVersion.Controls.Add(this.lblVersionTitle);
            this.pnlVersion.Name = "pnlVersion";
            // 
            // lblVersionTxt
            // 
            resources.ApplyResources(this.lblVersionTxt, "lblVersionTxt");
            this.lblVersionTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionTxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(113)))), ((int)(((byte)(0)))));
            this.lblVersionTxt.HelpKey = null;
            this.lblVersionTxt.LanguageKey = null;
            this.lblVersionTxt.Name = "lblVersionTxt";
            this.lblVersionTxt.SetLocation = true;
            // 
            // lblVersionTitle
            // 
            resources.ApplyResources(this.lblVersionTitle, "lblVersionTitle");
            this.lblVersionTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionTitle.ForeColor = System.Drawing.Color.White;
            this.lblVersionTitle.HelpKey = null;
            this.lblVersionTitle.LanguageKey = null;
            this.lblVersionTitle.Name = "lblVersionTitle";
            this.lblVersionTitle.SetLocation = true;
            // 
            // pnlPPS
            // 
            resources.ApplyResources(this.pnlPPS, "pnlPPS");
            this.pnlPPS.BackColor = System.Drawing.Color.Transparent;
            this.pnlPPS.Controls.Add(this.lblCompanyLink);
            this.pnlPPS.Controls.Add(this.imgProductName);
            this.pnlPPS.Name = "pnlPPS";
            // 
            // lblCompanyLink
            // 
            resources.ApplyResources(this.lblCompanyLink, "lblCompanyLink");
            this.lblCompanyLink.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCompanyLink.ForeColor = System.Drawing.Color.White;
            this.lblCompanyLink.HelpKey = null;
            this.lblCompanyLink.LanguageKey = null;
            this.lblCompanyLink.Name = "lblCompanyLink";
            this.lblCompanyLink.SetLocation = true;
            this.lblCompanyLink.Click += new System.EventHandler(this.lblCompanyLink_Click);
            // 
            // imgProductName
            // 
            resources.ApplyResources(this.imgProductName, "imgProductName");
            this.imgProductName.ActivedForeColor = System.Drawing.Color.White;
            this.imgProductName.BackColor = System.Drawing.Color.Transparent;
            this.imgProductName.LanguageKey = null;
            this.imgProductName.Name = "imgProductName";
            this.imgProductName.SetLocation = false;
            // 
            // imgLogo
            // 
            resources.ApplyResources(this.imgLogo, "imgLogo");
            this.imgLogo.ActivedForeColor = System.Drawing.Color.White;
            this.imgLogo.BackColor = System.Drawing.Color.Transparent;
            this.imgLogo.LanguageKey = null;
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.SetLocation = false;
            // 
            // ppsPictureBox1
            // 
            resources.ApplyResources(this.ppsPictureBox1, "ppsPictureBox1");
            this.ppsPictureBox1.Name = "ppsPictureBox1";
            this.ppsPictureBox1.SetLocation = false;
            this.ppsPictureBox1.TabStop = false;
            // 
            // U4PPSLayoutForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlwork);
            this.Controls.Add(this.pnlFunction);
            this.Controls.Add(this.StatusBar);
            this.KeyPreview = true;
            this.Name = "U4PPSLayoutForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.U4PPSLayoutForm_FormClosing);
            this.Load += new System.EventHandler(this.U4PPSLayoutForm_Load);
            this.Resize += new System.EventHandler(this.U4PPSLayoutForm_Resize);
            this.pnlFunction.ResumeLayout(false);
            this.pnlSecond.ResumeLayout(false);
            this.pnlSecondMain.ResumeLayout(false);
            this.pnlFirst.ResumeLayout(false);
            this.pnlFbarFirst.ResumeLayout(false);
            this.pnlwork.ResumeLayout(false);
            this.doubleBufferedPanel2.ResumeLayout(false);
            this.doubleBufferedPanel3.ResumeLayout(false);
            this.pnlMainTitle.ResumeLayout(false);
            this.tpTop.ResumeLayout(false);
            this.tpTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppsPictureBox3)).EndInit();
            this.fbBarSecond.ResumeLayout(false);
            this.StatusBar.ResumeLayout(false);
            this.pnlCustomer.ResumeLayout(false);
            this.pnlCustomerTxt.ResumeLayout(false);
            this.pnlDevice.ResumeLayout(false);
            this.pnlUser.ResumeLayout(false);
            this.pnlVersion.ResumeLayout(false);
            this.pnlPPS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ppsPictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ValnoLia.U4.Controls.TopBar StatusBar;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlFunction;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlwork;
        private ValnoLia.U4.Controls.FunctionBar fbFirstBar;
        private ValnoLia.U4.Controls.FunctionBar fbBarSecond;
        private ValnoLia.U4.Controls.FunctionButton functionButton17;
        private ValnoLia.U4.Controls.FunctionButton functionButton18;
        private ValnoLia.U4.Controls.FunctionButton functionButton19;
        private ValnoLia.U4.Controls.FunctionButton functionButton9;
        private ValnoLia.U4.Controls.FunctionButton functionButton3;
        private ValnoLia.U4.Controls.PPSPictureBox ppsPictureBox1;
        private ValnoLia.U4.Controls.DoubleBufferedPanel doubleBufferedPanel1;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlSecond;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlSecondBottom;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlSecondMain;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlSecondTop;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlFirst;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlFirstPageUp;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlFirstPageDown;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlFbarFirst;
        private ValnoLia.U4.Controls.ImageButton imgLogo;
        private ValnoLia.U4.Controls.ImageButton imgAbout;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlCustomer;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlDevice;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlUser;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlVersion;
        private ValnoLia.U4.Controls.PPSLabel lblVersionTxt;
        private ValnoLia.U4.Controls.PPSLabel lblVersionTitle;
        private ValnoLia.U4.Controls.PPSLabel lblTel;
        private ValnoLia.U4.Controls.PPSLabel lblCustomerTitle;
        private ValnoLia.U4.Controls.PPSLabel lblDeviceCount;
        private ValnoLia.U4.Controls.PPSLabel lblDeviceTitle;
        private ValnoLia.U4.Controls.PPSLabel lblUserTxt;
        private ValnoLia.U4.Controls.PPSLabel lblUserTitle;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlCustomerTxt;
        private ValnoLia.U4.Controls.PPSLabel lblEmailTxt;
        private ValnoLia.U4.Controls.PPSLabel lblFaxTxt;
        private ValnoLia.U4.Controls.PPSLabel lblTelTxt;
        private ValnoLia.U4.Controls.PPSLabel lblFax;
        private ValnoLia.U4.Controls.PPSLabel lblEmail;
        private ValnoLia.U4.Controls.PPSLabel lblCompanyLink;
        public ValnoLia.U4.Controls.PPSButton btnDetail;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlPPS;
        private ValnoLia.U4.Controls.ImageButton imgProductName;
        private ValnoLia.U4.Controls.DoubleBufferedPanel MainContentArea;
        private ValnoLia.U4.Controls.FunctionBar StepFunBar;
        public ValnoLia.U4.Controls.DoubleBufferedPanel pnlMainTitle;
        public ValnoLia.U4.Controls.TitlePanel tpTop;
        private ValnoLia.U4.Controls.PPSLabel lblText;
        private ValnoLia.U4.Controls.PPSPictureBox ppsPictureBox3;
        private ValnoLia.U4.Controls.FunctionBar fbSecondBar;
        private ValnoLia.U4.Controls.DoubleBufferedPanel doubleBufferedPanel2;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlStepDown;
        private ValnoLia.U4.Controls.DoubleBufferedPanel pnlStepUp;
        private ValnoLia.U4.Controls.DoubleBufferedPanel doubleBufferedPanel3;
        private ValnoLia.U4.Controls.FunctionButton fbtnDetailReportAndProgram;
        private ValnoLia.U4.Controls.ImageButton imgbtnDetail;
    }
}
