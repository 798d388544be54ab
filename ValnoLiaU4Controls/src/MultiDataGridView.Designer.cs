namespace ValnoLia.U4.Controls
{
    partial class MultiDataGridView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.selDgv = new PPSDataGridView();
            this.btnMoveOut = new PPSButton();
            this.btnMoveIn = new PPSButton();
            this.srcDgv = new PPSDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.selDgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcDgv)).BeginInit();
            this.SuspendLayout();
            // 
            // selDgv
            // 
            this.selDgv.AllowUserToAddRows = false;
            this.selDgv.AllowUserToDeleteRows = false;
            this.selDgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.selDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.selDgv.ColumnHeadersHeight = 25;
            this.selDgv.Dock = System.Windows.Forms.DockStyle.Right;
            this.selDgv.LanguageKey = null;
            this.selDgv.Location = new System.Drawing.Point(352, 5);
            this.selDgv.Name = "selDgv";
            this.selDgv.ReadOnly = true;
            this.selDgv.RowHeadersVisible = false;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Red;
            this.selDgv.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.selDgv.RowTemplate.Height = 23;
            this.selDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.selDgv.SetLocation = false;
            this.selDgv.Size = new System.Drawing.Size(240, 198);
            this.selDgv.TabIndex = 2;
            // 
            // btnMoveOut
            // 
            this.btnMoveOut.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveOut.BorderColor = System.Drawing.Color.FromArgb(115, 155, 30);
            this.btnMoveOut.DeepColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnMoveOut.Enabled = false;
            this.btnMoveOut.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, System.Drawing.FontStyle.Bold);
            this.btnMoveOut.HightColor = System.Drawing.Color.White;
            this.btnMoveOut.LanguageKey = null;
            this.btnMoveOut.LightColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.btnMoveOut.Location = new System.Drawing.Point(266, 113);
            this.btnMoveOut.MiddleColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.btnMoveOut.Name = "btnMoveOut";
            this.btnMoveOut.SetLocation = false;
            this.btnMoveOut.Size = new System.Drawing.Size(64, 33);
            this.btnMoveOut.TabIndex = 1;
            this.btnMoveOut.Text = "<<---";
            this.btnMoveOut.Click -= new System.EventHandler(this.btnMoveOut_Click);
            this.btnMoveOut.Click += new System.EventHandler(this.btnMoveOut_Click);
            // 
            // btnMoveIn
            // 
            this.btnMoveIn.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveIn.BorderColor = System.Drawing.Color.FromArgb(115, 155, 30);
            this.btnMoveIn.DeepColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnMoveIn.Enabled = false;
            this.btnMoveIn.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, System.Drawing.FontStyle.Bold);
            this.btnMoveIn.HightColor = System.Drawing.Color.White;
            this.btnMoveIn.LanguageKey = null;
            this.btnMoveIn.LightColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.btnMoveIn.Location = new System.Drawing.Point(265, 55);
            this.btnMoveIn.MiddleColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.btnMoveIn.Name = "btnMoveIn";
            this.btnMoveIn.SetLocation = false;
            this.btnMoveIn.Size = new System.Drawing.Size(64, 33);
            this.btnMoveIn.TabIndex = 1;
            this.btnMoveIn.Text = "--->>";
            this.btnMoveIn.Click -= new System.EventHandler(this.btnMoveIn_Click);
            this.btnMoveIn.Click += new System.EventHandler(this.btnMoveIn_Click);
            // 
            // srcDgv
            // 
            this.srcDgv.AllowUserToAddRows = false;
            this.srcDgv.AllowUserToDeleteRows = false;
            this.srcDgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.srcDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.srcDgv.ColumnHeadersHeight = 25;
            this.srcDgv.Dock = System.Windows.Forms.DockStyle.Left;
            this.srcDgv.LanguageKey = null;
            this.srcDgv.Location = new System.Drawing.Point(5, 5);
            this.srcDgv.Name = "srcDgv";
            this.srcDgv.ReadOnly = true;
            this.srcDgv.RowHeadersVisible = false;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Red;
            this.srcDgv.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.srcDgv.RowTemplate.Height = 23;
            this.srcDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.srcDgv.SetLocation = false;
            this.srcDgv.Size = new System.Drawing.Size(240, 198);
            this.srcDgv.TabIndex = 0;
            // 
            // MultiDataGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.selDgv);
            this.Controls.Add(this.btnMoveOut);
            this.Controls.Add(this.btnMoveIn);
            this.Controls.Add(this.srcDgv);
            this.Name = "MultiDataGridView";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(597, 208);
            ((System.ComponentModel.ISupportInitialize)(this.selDgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcDgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PPSDataGridView srcDgv;
        private PPSButton btnMoveIn;
        private PPSButton btnMoveOut;
        private PPSDataGridView selDgv;
    }
}
