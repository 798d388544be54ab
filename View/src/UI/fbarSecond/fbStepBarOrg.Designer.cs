using ValnoLia.U4.Controls;

namespace View.UI.fbarSecond
{
    partial class fbStepBarOrg
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；otherwise false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fbStepBarOrg));
            this.pnlBar = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.functionButton17 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton16 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton15 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton14 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton13 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton11 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton10 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton9 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton8 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton7 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton6 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton5 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton4 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton3 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton2 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton1 = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnA = new ValnoLia.U4.Controls.FunctionButton();
            this.pnlBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBar
            // 
            resources.ApplyResources(this.pnlBar, "pnlBar");
            this.pnlBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(215)))), ((int)(((byte)(162)))));
            this.pnlBar.Controls.Add(this.functionButton17);
            this.pnlBar.Controls.Add(this.functionButton16);
            this.pnlBar.Controls.Add(this.functionButton15);
            this.pnlBar.Controls.Add(this.functionButton14);
            this.pnlBar.Controls.Add(this.functionButton13);
            this.pnlBar.Controls.Add(this.functionButton11);
            this.pnlBar.Controls.Add(this.functionButton10);
            this.pnlBar.Controls.Add(this.functionButton9);
            this.pnlBar.Controls.Add(this.functionButton8);
            this.pnlBar.Controls.Add(this.functionButton7);
            this.pnlBar.Controls.Add(this.functionButton6);
            this.pnlBar.Controls.Add(this.functionButton5);
            this.pnlBar.Controls.Add(this.functionButton4);
            this.pnlBar.Controls.Add(this.functionButton3);
            this.pnlBar.Controls.Add(this.functionButton2);
            this.pnlBar.Controls.Add(this.functionButton1);
            this.pnlBar.Controls.Add(this.fbnA);
            this.pnlBar.Name = "pnlBar";
            // 
            // functionButton17
            // 
            resources.ApplyResources(this.functionButton17, "functionButton17");
            this.functionButton17.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton17.ActiveImage = global::View.Properties.Resources.Highlight_Cq;
            this.functionButton17.BackColor = System.Drawing.Color.Beige;
            this.functionButton17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton17.LanguageKey = null;
            this.functionButton17.Name = "functionButton17";
            this.functionButton17.NormalImage = global::View.Properties.Resources.Normal_Cq;
            this.functionButton17.SetLocation = false;
            this.functionButton17.Tag = "17";
            this.functionButton17.TextLeft = 50;
            this.functionButton17.TextRightGap = 3;
            // 
            // functionButton16
            // 
            resources.ApplyResources(this.functionButton16, "functionButton16");
            this.functionButton16.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton16.ActiveImage = global::View.Properties.Resources.Highlight_Cp;
            this.functionButton16.BackColor = System.Drawing.Color.Beige;
            this.functionButton16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton16.LanguageKey = null;
            this.functionButton16.Name = "functionButton16";
            this.functionButton16.NormalImage = global::View.Properties.Resources.Normal_Cp;
            this.functionButton16.SetLocation = false;
            this.functionButton16.Tag = "16";
            this.functionButton16.TextLeft = 50;
            this.functionButton16.TextRightGap = 3;
            // 
            // functionButton15
            // 
            resources.ApplyResources(this.functionButton15, "functionButton15");
            this.functionButton15.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton15.ActiveImage = global::View.Properties.Resources.Step_Hightlight_15;
            this.functionButton15.BackColor = System.Drawing.Color.Beige;
            this.functionButton15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton15.LanguageKey = null;
            this.functionButton15.Name = "functionButton15";
            this.functionButton15.NormalImage = global::View.Properties.Resources.Step_Normal_15;
            this.functionButton15.SetLocation = false;
            this.functionButton15.Tag = "15";
            this.functionButton15.TextLeft = 50;
            this.functionButton15.TextRightGap = 3;
            // 
            // functionButton14
            // 
            resources.ApplyResources(this.functionButton14, "functionButton14");
            this.functionButton14.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton14.ActiveImage = global::View.Properties.Resources.Step_Hightlight_14;
            this.functionButton14.BackColor = System.Drawing.Color.Beige;
            this.functionButton14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton14.LanguageKey = null;
            this.functionButton14.Name = "functionButton14";
            this.functionButton14.NormalImage = global::View.Properties.Resources.Step_Normal_14;
            this.functionButton14.SetLocation = false;
            this.functionButton14.Tag = "14";
            this.functionButton14.TextLeft = 50;
            this.functionButton14.TextRightGap = 3;
            // 
            // functionButton13
            // 
            resources.ApplyResources(this.functionButton13, "functionButton13");
            this.functionButton13.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton13.ActiveImage = global::View.Properties.Resources.Step_Hightlight_13;
            this.functionButton13.BackColor = System.Drawing.Color.Beige;
            this.functionButton13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton13.LanguageKey = null;
            this.functionButton13.Name = "functionButton13";
            this.functionButton13.NormalImage = global::View.Properties.Resources.Step_Normal_13;
            this.functionButton13.SetLocation = false;
            this.functionButton13.Tag = "13";
            this.functionButton13.TextLeft = 50;
            this.functionButton13.TextRightGap = 3;
            // 
            // functionButton11
            // 
            resources.ApplyResources(this.functionButton11, "functionButton11");
            this.functionButton11.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton11.ActiveImage = global::View.Properties.Resources.Step_Hightlight_12;
            this.functionButton11.BackColor = System.Drawing.Color.Beige;
            this.functionButton11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton11.LanguageKey = null;
            this.functionButton11.Name = "functionButton11";
            this.functionButton11.NormalImage = global::View.Properties.Resources.Step_Normal_12;
            this.functionButton11.SetLocation = false;
            this.functionButton11.Tag = "12";
            this.functionButton11.TextLeft = 50;
            this.functionButton11.TextRightGap = 3;
            // 
            // functionButton10
            // 
            resources.ApplyResources(this.functionButton10, "functionButton10");
            this.functionButton10.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton10.ActiveImage = global::View.Properties.Resources.Step_Hightlight_11;
            this.functionButton10.BackColor = System.Drawing.Color.Beige;
            this.functionButton10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton10.LanguageKey = null;
            this.functionButton10.Name = "functionButton10";
            this.functionButton10.NormalImage = global::View.Properties.Resources.Step_Normal_11;
            this.functionButton10.SetLocation = false;
            this.functionButton10.Tag = "11";
            this.functionButton10.TextLeft = 50;
            this.functionButton10.TextRightGap = 3;
            // 
            // functionButton9
            // 
            resources.ApplyResources(this.functionButton9, "functionButton9");
            this.functionButton9.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton9.ActiveImage = global::View.Properties.Resources.Step_Hightlight_10;
            this.functionButton9.BackColor = System.Drawing.Color.Beige;
            this.functionButton9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton9.LanguageKey = null;
            this.functionButton9.Name = "functionButton9";
            this.functionButton9.NormalImage = global::View.Properties.Resources.Step_Normal_10;
            this.functionButton9.SetLocation = false;
            this.functionButton9.Tag = "10";
            this.functionButton9.TextLeft = 50;
            this.functionButton9.TextRightGap = 3;
            // 
            // functionButton8
            // 
            resources.ApplyResources(this.functionButton8, "functionButton8");
            this.functionButton8.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton8.ActiveImage = global::View.Properties.Resources.Step_Hightlight_9;
            this.functionButton8.BackColor = System.Drawing.Color.Beige;
            this.functionButton8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton8.LanguageKey = null;
            this.functionButton8.Name = "functionButton8";
            this.functionButton8.NormalImage = global::View.Properties.Resources.Step_Normal_9;
            this.functionButton8.SetLocation = false;
            this.functionButton8.Tag = "9";
            this.functionButton8.TextLeft = 50;
            this.functionButton8.TextRightGap = 3;
            // 
            // functionButton7
            // 
            resources.ApplyResources(this.functionButton7, "functionButton7");
            this.functionButton7.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton7.ActiveImage = global::View.Properties.Resources.Step_Hightlight_8;
            this.functionButton7.BackColor = System.Drawing.Color.Beige;
            this.functionButton7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton7.LanguageKey = null;
            this.functionButton7.Name = "functionButton7";
            this.functionButton7.NormalImage = global::View.Properties.Resources.Step_Normal_8;
            this.functionButton7.SetLocation = false;
            this.functionButton7.Tag = "8";
            this.functionButton7.TextLeft = 50;
            this.functionButton7.TextRightGap = 3;
            // 
            // functionButton6
            // 
            resources.ApplyResources(this.functionButton6, "functionButton6");
            this.functionButton6.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton6.ActiveImage = global::View.Properties.Resources.Step_Hightlight_7;
            this.functionButton6.BackColor = System.Drawing.Color.Beige;
            this.functionButton6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton6.LanguageKey = null;
            this.functionButton6.Name = "functionButton6";
            this.functionButton6.NormalImage = global::View.Properties.Resources.Step_Normal_7;
            this.functionButton6.SetLocation = false;
            this.functionButton6.Tag = "7";
            this.functionButton6.TextLeft = 50;
            this.functionButton6.TextRightGap = 3;
            // 
            // functionButton5
            // 
            resources.ApplyResources(this.functionButton5, "functionButton5");
            this.functionButton5.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton5.ActiveImage = global::View.Properties.Resources.Step_Hightlight_6;
            this.functionButton5.BackColor = System.Drawing.Color.Beige;
            this.functionButton5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton5.LanguageKey = null;
            this.functionButton5.Name = "functionButton5";
            this.functionButton5.NormalImage = global::View.Properties.Resources.Step_Normal_6;
            this.functionButton5.SetLocation = false;
            this.functionButton5.Tag = "6";
            this.functionButton5.TextLeft = 50;
            this.functionButton5.TextRightGap = 3;
            // 
            // functionButton4
            // 
            resources.ApplyResources(this.functionButton4, "functionButton4");
            this.functionButton4.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton4.ActiveImage = global::View.Properties.Resources.Step_Hightlight_5;
            this.functionButton4.BackColor = System.Drawing.Color.Beige;
            this.functionButton4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton4.LanguageKey = null;
            this.functionButton4.Name = "functionButton4";
            this.functionButton4.NormalImage = global::View.Properties.Resources.Step_Normal_5;
            this.functionButton4.SetLocation = false;
            this.functionButton4.Tag = "5";
            this.functionButton4.TextLeft = 50;
            this.functionButton4.TextRightGap = 3;
            // 
            // functionButton3
            // 
            resources.ApplyResources(this.functionButton3, "functionButton3");
            this.functionButton3.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton3.ActiveImage = global::View.Properties.Resources.Step_Hightlight_4;
            this.functionButton3.BackColor = System.Drawing.Color.Beige;
            this.functionButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton3.LanguageKey = null;
            this.functionButton3.Name = "functionButton3";
            this.functionButton3.NormalImage = global::View.Properties.Resources.Step_Normal_4;
            this.functionButton3.SetLocation = false;
            this.functionButton3.Tag = "4";
            this.functionButton3.TextLeft = 50;
            this.functionButton3.TextRightGap = 3;
            // 
            // functionButton2
            // 
            resources.ApplyResources(this.functionButton2, "functionButton2");
            this.functionButton2.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton2.ActiveImage = global::View.Properties.Resources.Step_Hightlight_3;
            this.functionButton2.BackColor = System.Drawing.Color.Beige;
            this.functionButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton2.LanguageKey = null;
            this.functionButton2.Name = "functionButton2";
            this.functionButton2.NormalImage = global::View.Properties.Resources.Step_Normal_3;
            this.functionButton2.SetLocation = false;
            this.functionButton2.Tag = "3";
            this.functionButton2.TextLeft = 50;
            this.functionButton2.TextRightGap = 3;
            // 
            // functionButton1
            // 
            resources.ApplyResources(this.functionButton1, "functionButton1");
            this.functionButton1.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton1.ActiveImage = global::View.Properties.Resources.Step_Hightlight_2;
            this.functionButton1.BackColor = System.Drawing.Color.Beige;
            this.functionButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton1.LanguageKey = null;
            this.functionButton1.Name = "functionButton1";
            this.functionButton1.NormalImage = global::View.Properties.Resources.Step_Normal_2;
            this.functionButton1.SetLocation = false;
            this.functionButton1.Tag = "2";
            this.functionButton1.TextLeft = 50;
            this.functionButton1.TextRightGap = 3;
            // 
            // fbnA
            // 
            resources.ApplyResources(this.fbnA, "fbnA");
            this.fbnA.ActivedForeColor = System.Drawing.Color.White;
            this.fbnA.ActiveImage = global::View.Properties.Resources.Step_Hightlight_1;
            this.fbnA.BackColor = System.Drawing.Color.Beige;
            this.fbnA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fbnA.LanguageKey = null;
            this.fbnA.Name = "fbnA";
            this.fbnA.NormalImage = global::View.Properties.Resources.Step_Normal_1;
            this.fbnA.SetLocation = false;
            this.fbnA.Tag = "1";
            this.fbnA.TextLeft = 50;
            this.fbnA.TextRightGap = 3;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBar);
            this.Name = "fbStepBarOrg";
            this.pnlBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public DoubleBufferedPanel pnlBar;
        private FunctionButton functionButton5;
        private FunctionButton functionButton4;
        private FunctionButton functionButton3;
        private FunctionButton functionButton2;
        private FunctionButton functionButton1;
        private FunctionButton fbnA;
        private FunctionButton functionButton9;
        private FunctionButton functionButton8;
        private FunctionButton functionButton7;
        private FunctionButton functionButton6;
        private FunctionButton functionButton10;
        private FunctionButton functionButton13;
        private FunctionButton functionButton11;
        private FunctionButton functionButton14;
        private FunctionButton functionButton17;
        private FunctionButton functionButton16;
        private FunctionButton functionButton15;
    }
}
