namespace View.UI.fbarSecond {
    partial class fbSecondD {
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
            this.pnlFirstBar2 = new ValnoLia.U4.Controls.DoubleBufferedPanel();
            this.functionButton2 = new ValnoLia.U4.Controls.FunctionButton();
            this.functionButton1 = new ValnoLia.U4.Controls.FunctionButton();
            this.fbnA = new ValnoLia.U4.Controls.FunctionButton();
            this.pnlFirstBar2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFirstBar2
            // 
            this.pnlFirstBar2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(183)))), ((int)(((byte)(118)))));
            this.pnlFirstBar2.Controls.Add(this.functionButton2);
            this.pnlFirstBar2.Controls.Add(this.functionButton1);
            this.pnlFirstBar2.Controls.Add(this.fbnA);
            this.pnlFirstBar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFirstBar2.Location = new System.Drawing.Point(0, 0);
            this.pnlFirstBar2.Name = "pnlFirstBar2";
            this.pnlFirstBar2.Size = new System.Drawing.Size(173, 1200);
            this.pnlFirstBar2.TabIndex = 2;
            // 
            // functionButton2
            // 
            this.functionButton2.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton2.ActiveImage = global::View.Properties.Resources.Highlight_C3;
            this.functionButton2.BackColor = System.Drawing.Color.Transparent;
            this.functionButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.functionButton2.LanguageKey = null;
            this.functionButton2.Location = new System.Drawing.Point(18, 198);
            this.functionButton2.Name = "functionButton2";
            this.functionButton2.NormalImage = global::View.Properties.Resources.Normal_C3;
            this.functionButton2.SetLocation = false;
            this.functionButton2.Size = new System.Drawing.Size(140, 70);
            this.functionButton2.TabIndex = 22;
            this.functionButton2.Tag = "3";
            this.functionButton2.Text = "c3";
            this.functionButton2.TextLeft = 46;
            this.functionButton2.TextRightGap = 3;
            // 
            // functionButton1
            // 
            this.functionButton1.ActivedForeColor = System.Drawing.Color.White;
            this.functionButton1.ActiveImage = global::View.Properties.Resources.Highlight_C2;
            this.functionButton1.BackColor = System.Drawing.Color.Transparent;
            this.functionButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.functionButton1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.functionButton1.LanguageKey = null;
            this.functionButton1.Location = new System.Drawing.Point(18, 107);
            this.functionButton1.Name = "functionButton1";
            this.functionButton1.NormalImage = global::View.Properties.Resources.Normal_C2;
            this.functionButton1.SetLocation = false;
            this.functionButton1.Size = new System.Drawing.Size(140, 70);
            this.functionButton1.TabIndex = 21;
            this.functionButton1.Tag = "2";
            this.functionButton1.Text = "c2";
            this.functionButton1.TextLeft = 46;
            this.functionButton1.TextRightGap = 3;
            // 
            // fbnA
            // 
            this.fbnA.ActivedForeColor = System.Drawing.Color.White;
            this.fbnA.ActiveImage = global::View.Properties.Resources.Highlight_C1;
            this.fbnA.BackColor = System.Drawing.Color.Transparent;
            this.fbnA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fbnA.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.fbnA.LanguageKey = null;
            this.fbnA.Location = new System.Drawing.Point(18, 17);
            this.fbnA.Name = "fbnA";
            this.fbnA.NormalImage = global::View.Properties.Resources.Normal_C1;
            this.fbnA.SetLocation = false;
            this.fbnA.Size = new System.Drawing.Size(140, 70);
            this.fbnA.TabIndex = 20;
            this.fbnA.Tag = "1";
            this.fbnA.Text = "c1";
            this.fbnA.TextLeft = 46;
            this.fbnA.TextRightGap = 3;
            // 
            // fbSecondD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFirstBar2);
            this.Name = "fbSecondD";
            this.Size = new System.Drawing.Size(173, 1200);
            this.pnlFirstBar2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public ValnoLia.U4.Controls.DoubleBufferedPanel pnlFirstBar2;
        private ValnoLia.U4.Controls.FunctionButton functionButton2;
        private ValnoLia.U4.Controls.FunctionButton functionButton1;
        private ValnoLia.U4.Controls.FunctionButton fbnA;
    }
}
