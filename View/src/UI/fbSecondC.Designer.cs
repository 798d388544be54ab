namespace View.UI {
    partial class fbSecondC {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fbSecondC));
            this.pnlFirstBar2 = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.functionButton3 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton2 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton1 = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnA = new ValnoLia.U4.Controls.FunctionButton();
            this.pnlFirstBar2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFirstBar2
            // 
            this.pnlFirstBar2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(183)))), ((int)(((byte)(118)))));
            this.pnlFirstBar2.Controls.Add(this.functionButton3);
            this.pnlFirstBar2.Controls.Add(this.functionButton2);
            this.pnlFirstBar2.Controls.Add(this.functionButton1);
            this.pnlFirstBar2.Controls.Add(this.fbnA);
            resources.ApplyResources(this.pnlFirstBar2, "pnlFirstBar2");
            this.pnlFirstBar2.Name = "pnlFirstBar2";
            // 
            // functionButton3
            // 
            this.functionButton3.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton3.ActiveImage = global::View.Properties.Resources.Highlight_C4;
            this.functionButton3.BackColor = System.Drawing.Color.Transparent;
            this.functionButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.functionButton3, "functionButton3");
            this.functionButton3.LanguageKey = null;
            this.functionButton3.Name = "functionButton3";
            this.functionButton3.NormalImage = global::View.Properties.Resources.Normal_C4;
            this.functionButton3.SetLocation = false;
            this.functionButton3.Tag = "4";
            this.functionButton3.TextLeft = 46;
            this.functionButton3.TextRightGap = 3;
            // 
            // functionButton2
            // 
            this.functionButton2.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton2.ActiveImage = global::View.Properties.Resources.Highlight_C3;
            this.functionButton2.BackColor = System.Drawing.Color.Transparent;
            this.functionButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.functionButton2, "functionButton2");
            this.functionButton2.LanguageKey = null;
            this.functionButton2.Name = "functionButton2";
            this.functionButton2.NormalImage = global::View.Properties.Resources.Normal_C3;
            this.functionButton2.SetLocation = false;
            this.functionButton2.Tag = "3";
            this.functionButton2.TextLeft = 46;
            this.functionButton2.TextRightGap = 3;
            // 
            // functionButton1
            // 
            this.functionButton1.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton1.ActiveImage = global::View.Properties.Resources.Highlight_C2;
            this.functionButton1.BackColor = System.Drawing.Color.Transparent;
            this.functionButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.functionButton1, "functionButton1");
            this.functionButton1.LanguageKey = null;
            this.functionButton1.Name = "functionButton1";
            this.functionButton1.NormalImage = global::View.Properties.Resources.Normal_C2;
            this.functionButton1.SetLocation = false;
            this.functionButton1.Tag = "2";
            this.functionButton1.TextLeft = 46;
            this.functionButton1.TextRightGap = 3;
            // 
            // fbnA
            // 
            this.fbnA.ActivedForeColor = System.Drawing.Color.White;
            this.fbnA.ActiveImage = global::View.Properties.Resources.Highlight_C1;
            this.fbnA.BackColor = System.Drawing.Color.Transparent;
            this.fbnA.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.fbnA, "fbnA");
            this.fbnA.LanguageKey = null;
            this.fbnA.Name = "fbnA";
            this.fbnA.NormalImage = global::View.Properties.Resources.Normal_C1;
            this.fbnA.SetLocation = false;
            this.fbnA.Tag = "1";
            this.fbnA.TextLeft = 46;
            this.fbnA.TextRightGap = 3;
            // 
            // fbSecondC
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFirstBar2);
            this.Name = "fbSecondC";
            this.pnlFirstBar2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public ValnoLia.U4.Controls.DoubleBufferedPanel pnlFirstBar2;
        private ValnoLia.U4.Controls.FunctionButton fbnA;
        private ValnoLia.U4.Controls.FunctionButton functionButton1;
        private ValnoLia.U4.Controls.FunctionButton functionButton2;
        private ValnoLia.U4.Controls.FunctionButton functionButton3;
    }
}
