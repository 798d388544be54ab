namespace View.UI
{
    partial class fbFirst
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fbFirst));
            this.pnlFirstBar2 = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.fbnD = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnC = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnB = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnA = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnE = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnN = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnM = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnH = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnL = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnK = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnJ = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnI = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnF = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnG = new ValnoLia.U4.Controls.FunctionButton();
            this.pnlFirstBar2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFirstBar2
            // 
            this.pnlFirstBar2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(183)))), ((int)(((byte)(118)))));
            this.pnlFirstBar2.Controls.Add(this.fbnD);
            this.pnlFirstBar2.Controls.Add(this.fbnC);
            this.pnlFirstBar2.Controls.Add(this.fbnB);
            this.pnlFirstBar2.Controls.Add(this.fbnA);
            this.pnlFirstBar2.Controls.Add(this.fbnE);
            this.pnlFirstBar2.Controls.Add(this.fbnN);
            this.pnlFirstBar2.Controls.Add(this.fbnM);
            this.pnlFirstBar2.Controls.Add(this.fbnH);
            this.pnlFirstBar2.Controls.Add(this.fbnL);
            this.pnlFirstBar2.Controls.Add(this.fbnK);
            this.pnlFirstBar2.Controls.Add(this.fbnJ);
            this.pnlFirstBar2.Controls.Add(this.fbnI);
            this.pnlFirstBar2.Controls.Add(this.fbnF);
            this.pnlFirstBar2.Controls.Add(this.fbnG);
            resources.ApplyResources(this.pnlFirstBar2, "pnlFirstBar2");
            this.pnlFirstBar2.Name = "pnlFirstBar2";
            // 
            // fbnD
            // 
            this.fbnD.ActivedForeColor = System.Drawing.Color.White;
            this.fbnD.ActiveImage = global::View.Properties.Resources.Highlight_D;
            this.fbnD.BackColor = System.Drawing.Color.Transparent;
            this.fbnD.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnD, "fbnD");
            this.fbnD.LanguageKey = null;
            this.fbnD.Name = "fbnD";
            this.fbnD.NormalImage = global::View.Properties.Resources.Normal_D;
            this.fbnD.SetLocation = false;
            this.fbnD.TabStop = false;
            this.fbnD.Tag = "4";
            this.fbnD.TextLeft = 46;
            this.fbnD.TextRightGap = 3;
            // 
            // fbnC
            // 
            this.fbnC.ActivedForeColor = System.Drawing.Color.White;
            this.fbnC.ActiveImage = global::View.Properties.Resources.Highlight_C;
            this.fbnC.BackColor = System.Drawing.Color.Transparent;
            this.fbnC.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnC, "fbnC");
            this.fbnC.LanguageKey = null;
            this.fbnC.Name = "fbnC";
            this.fbnC.NormalImage = global::View.Properties.Resources.Normal_C;
            this.fbnC.SetLocation = false;
            this.fbnC.TabStop = false;
            this.fbnC.Tag = "3";
            this.fbnC.TextLeft = 46;
            this.fbnC.TextRightGap = 3;
            // 
            // fbnB
            // 
            this.fbnB.ActivedForeColor = System.Drawing.Color.White;
            this.fbnB.ActiveImage = global::View.Properties.Resources.Highlight_B;
            this.fbnB.BackColor = System.Drawing.Color.Transparent;
            this.fbnB.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnB, "fbnB");
            this.fbnB.LanguageKey = null;
            this.fbnB.Name = "fbnB";
            this.fbnB.NormalImage = global::View.Properties.Resources.Normal_B;
            this.fbnB.SetLocation = false;
            this.fbnB.TabStop = false;
            this.fbnB.Tag = "2";
            this.fbnB.TextLeft = 46;
            this.fbnB.TextRightGap = 3;
            // 
            // fbnA
            // 
            this.fbnA.ActivedForeColor = System.Drawing.Color.White;
            this.fbnA.ActiveImage = global::View.Properties.Resources.Highlight_A;
            this.fbnA.BackColor = System.Drawing.Color.Transparent;
            this.fbnA.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnA, "fbnA");
            this.fbnA.LanguageKey = null;
            this.fbnA.Name = "fbnA";
            this.fbnA.NormalImage = global::View.Properties.Resources.Normal_A;
            this.fbnA.SetLocation = false;
            this.fbnA.Tag = "1";
            this.fbnA.TextLeft = 46;
            this.fbnA.TextRightGap = 3;
            // 
            // fbnE
            // 
            this.fbnE.ActivedForeColor = System.Drawing.Color.White;
            this.fbnE.ActiveImage = global::View.Properties.Resources.Highlight_E;
            this.fbnE.BackColor = System.Drawing.Color.Transparent;
            this.fbnE.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnE, "fbnE");
            this.fbnE.LanguageKey = null;
            this.fbnE.Name = "fbnE";
            this.fbnE.NormalImage = global::View.Properties.Resources.Normal_E;
            this.fbnE.SetLocation = false;
            this.fbnE.TabStop = false;
            this.fbnE.Tag = "5";
            this.fbnE.TextLeft = 46;
            this.fbnE.TextRightGap = 3;
            // 
            // fbnN
            // 
            this.fbnN.ActivedForeColor = System.Drawing.Color.White;
            this.fbnN.ActiveImage = ((System.Drawing.Image)(resources.GetObject("fbnN.ActiveImage")));
            this.fbnN.BackColor = System.Drawing.Color.Transparent;
            this.fbnN.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnN, "fbnN");
            this.fbnN.LanguageKey = null;
            this.fbnN.Name = "fbnN";
            this.fbnN.NormalImage = global::View.Properties.Resources.Normal_N;
            this.fbnN.SetLocation = false;
            this.fbnN.Tag = "14";
            this.fbnN.TextLeft = 46;
            this.fbnN.TextRightGap = 3;
            // 
            // fbnM
            // 
            this.fbnM.ActivedForeColor = System.Drawing.Color.White;
            this.fbnM.ActiveImage = ((System.Drawing.Image)(resources.GetObject("fbnM.ActiveImage")));
            this.fbnM.BackColor = System.Drawing.Color.Transparent;
            this.fbnM.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnM, "fbnM");
            this.fbnM.LanguageKey = null;
            this.fbnM.Name = "fbnM";
            this.fbnM.NormalImage = global::View.Properties.Resources.Normal_M;
            this.fbnM.SetLocation = false;
            this.fbnM.Tag = "13";
            this.fbnM.TextLeft = 46;
            this.fbnM.TextRightGap = 3;
            // 
            // fbnH
            // 
            this.fbnH.ActivedForeColor = System.Drawing.Color.White;
            this.fbnH.ActiveImage = global::View.Properties.Resources.Highlight_H;
            this.fbnH.BackColor = System.Drawing.Color.Transparent;
            this.fbnH.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnH, "fbnH");
            this.fbnH.LanguageKey = null;
            this.fbnH.Name = "fbnH";
            this.fbnH.NormalImage = global::View.Properties.Resources.Normal_H;
            this.fbnH.SetLocation = false;
            this.fbnH.Tag = "8";
            this.fbnH.TextLeft = 46;
            this.fbnH.TextRightGap = 3;
            // 
            // fbnL
            // 
            this.fbnL.ActivedForeColor = System.Drawing.Color.White;
            this.fbnL.ActiveImage = ((System.Drawing.Image)(resources.GetObject("fbnL.ActiveImage")));
            this.fbnL.BackColor = System.Drawing.Color.Transparent;
            this.fbnL.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnL, "fbnL");
            this.fbnL.LanguageKey = null;
            this.fbnL.Name = "fbnL";
            this.fbnL.NormalImage = global::View.Properties.Resources.Normal_L;
            this.fbnL.SetLocation = false;
            this.fbnL.Tag = "12";
            this.fbnL.TextLeft = 46;
            this.fbnL.TextRightGap = 3;
            // 
            // fbnK
            // 
            this.fbnK.ActivedForeColor = System.Drawing.Color.White;
            this.fbnK.ActiveImage = ((System.Drawing.Image)(resources.GetObject("fbnK.ActiveImage")));
            this.fbnK.BackColor = System.Drawing.Color.Transparent;
            this.fbnK.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnK, "fbnK");
            this.fbnK.LanguageKey = null;
            this.fbnK.Name = "fbnK";
            this.fbnK.NormalImage = global::View.Properties.Resources.Normal_K;
            this.fbnK.SetLocation = false;
            this.fbnK.Tag = "11";
            this.fbnK.TextLeft = 46;
            this.fbnK.TextRightGap = 3;
            // 
            // fbnJ
            // 
            this.fbnJ.ActivedForeColor = System.Drawing.Color.White;
            this.fbnJ.ActiveImage = global::View.Properties.Resources.Highlight_J;
            this.fbnJ.BackColor = System.Drawing.Color.Transparent;
            this.fbnJ.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnJ, "fbnJ");
            this.fbnJ.LanguageKey = null;
            this.fbnJ.Name = "fbnJ";
            this.fbnJ.NormalImage = global::View.Properties.Resources.Normal_J;
            this.fbnJ.SetLocation = false;
            this.fbnJ.Tag = "10";
            this.fbnJ.TextLeft = 46;
            this.fbnJ.TextRightGap = 3;
            // 
            // fbnI
            // 
            this.fbnI.ActivedForeColor = System.Drawing.Color.White;
            this.fbnI.ActiveImage = global::View.Properties.Resources.Highlight_I;
            this.fbnI.BackColor = System.Drawing.Color.Transparent;
            this.fbnI.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnI, "fbnI");
            this.fbnI.LanguageKey = null;
            this.fbnI.Name = "fbnI";
            this.fbnI.NormalImage = global::View.Properties.Resources.Normal_I;
            this.fbnI.SetLocation = false;
            this.fbnI.Tag = "9";
            this.fbnI.TextLeft = 46;
            this.fbnI.TextRightGap = 3;
            // 
            // fbnF
            // 
            this.fbnF.ActivedForeColor = System.Drawing.Color.White;
            this.fbnF.ActiveImage = global::View.Properties.Resources.Highlight_F;
            this.fbnF.BackColor = System.Drawing.Color.Transparent;
            this.fbnF.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnF, "fbnF");
            this.fbnF.LanguageKey = null;
            this.fbnF.Name = "fbnF";
            this.fbnF.NormalImage = global::View.Properties.Resources.Normal_F;
            this.fbnF.SetLocation = false;
            this.fbnF.Tag = "6";
            this.fbnF.TextLeft = 46;
            this.fbnF.TextRightGap = 3;
            // 
            // fbnG
            // 
            this.fbnG.ActivedForeColor = System.Drawing.Color.White;
            this.fbnG.ActiveImage = global::View.Properties.Resources.Highlight_G;
            this.fbnG.BackColor = System.Drawing.Color.Transparent;
            this.fbnG.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnG, "fbnG");
            this.fbnG.LanguageKey = null;
            this.fbnG.Name = "fbnG";
            this.fbnG.NormalImage = global::View.Properties.Resources.Normal_G;
            this.fbnG.SetLocation = false;
            this.fbnG.Tag = "7";
            this.fbnG.TextLeft = 46;
            this.fbnG.TextRightGap = 3;
            // 
            // fbFirst
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFirstBar2);
            this.Name = "fbFirst";
            this.pnlFirstBar2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ValnoLia.U4.Controls.FunctionButton fbnF;
        private ValnoLia.U4.Controls.FunctionButton fbnG;
        private ValnoLia.U4.Controls.FunctionButton fbnJ;
        private ValnoLia.U4.Controls.FunctionButton fbnI;
        public ValnoLia.U4.Controls.DoubleBufferedPanel pnlFirstBar2;
        private ValnoLia.U4.Controls.FunctionButton fbnL;
        private ValnoLia.U4.Controls.FunctionButton fbnK;
        private ValnoLia.U4.Controls.FunctionButton fbnH;
        private ValnoLia.U4.Controls.FunctionButton fbnM;
        private ValnoLia.U4.Controls.FunctionButton fbnN;
        private ValnoLia.U4.Controls.FunctionButton fbnD;
        private ValnoLia.U4.Controls.FunctionButton fbnC;
        private ValnoLia.U4.Controls.FunctionButton fbnB;
        private ValnoLia.U4.Controls.FunctionButton fbnA;
        private ValnoLia.U4.Controls.FunctionButton fbnE;
    }
}
