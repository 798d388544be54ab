namespace View.UI {
    partial class fbSecondB {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fbSecondB));
            this.pnlFirstBar2 = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.functionButton1 = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnA = new ValnoLia.U4.Controls.FunctionButton();
            this.pnlFirstBar2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFirstBar2
            // 
            resources.ApplyResources(this.pnlFirstBar2, "pnlFirstBar2");
            this.pnlFirstBar2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(215)))), ((int)(((byte)(162)))));
            this.pnlFirstBar2.Controls.Add(this.functionButton1);
            this.pnlFirstBar2.Controls.Add(this.fbnA);
            this.pnlFirstBar2.Name = "pnlFirstBar2";
            // 
            // functionButton1
            // 
            resources.ApplyResources(this.functionButton1, "functionButton1");
            this.functionButton1.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton1.ActiveImage = global::View.Properties.Resources.HighLight_B_B2;
            this.functionButton1.BackColor = System.Drawing.Color.Transparent;
            this.functionButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton1.LanguageKey = null;
            this.functionButton1.Name = "functionButton1";
            this.functionButton1.NormalImage = global::View.Properties.Resources.Noraml_B_B2;
            this.functionButton1.SetLocation = false;
            this.functionButton1.Tag = "2";
            this.functionButton1.TextLeft = 46;
            this.functionButton1.TextRightGap = 3;
            // 
            // fbnA
            // 
            resources.ApplyResources(this.fbnA, "fbnA");
            this.fbnA.ActivedForeColor = System.Drawing.Color.White;
            this.fbnA.ActiveImage = global::View.Properties.Resources.HighLight_B_B1;
            this.fbnA.BackColor = System.Drawing.Color.Transparent;
            this.fbnA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fbnA.LanguageKey = null;
            this.fbnA.Name = "fbnA";
            this.fbnA.NormalImage = global::View.Properties.Resources.Noraml_B_B1;
            this.fbnA.SetLocation = false;
            this.fbnA.Tag = "1";
            this.fbnA.TextLeft = 46;
            this.fbnA.TextRightGap = 3;
            // 
            // fbSecondB
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFirstBar2);
            this.Name = "fbSecondB";
            this.pnlFirstBar2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public ValnoLia.U4.Controls.DoubleBufferedPanel pnlFirstBar2;
        private ValnoLia.U4.Controls.FunctionButton fbnA;
        private ValnoLia.U4.Controls.FunctionButton functionButton1;
    }
}
