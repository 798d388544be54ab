/*
 * Menu dialog that lets the user pick how voice records to attach are chosen: OK opens the by-date
 * or the manual-check dialog modally according to the radio buttons and then closes this menu,
 * while Cancel only closes it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ValnoLia.U4.Controls;

namespace View
{
    public class AttachSelectedRecordMenuForm : BaseForm
    {
        private IContainer components;
        private Label label_description;
        private Panel panel_selection;
        private RadioButton radioButton_manuallyCheck;
        private RadioButton radioButton_byDate;
        private PPSButton ppsButton_ok;
        private PPSButton ppsButton_cancel;

        /// <summary>
        /// Both child dialogs are created with this menu, before any choice is made.
        /// </summary>
        private AttachSelectedRecordByDateForm m_byDateForm =
            new AttachSelectedRecordByDateForm();

        private AttachSelectedRecordManuallyForm m_byCheckForm =
            new AttachSelectedRecordManuallyForm();

        public AttachSelectedRecordMenuForm()
        {
            InitializeComponent();
        }

        private void ppsButton_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With neither radio button checked, the else branch opens the manual-check dialog.
        /// </summary>
        private void ppsButton_ok_Click(object sender, EventArgs e)
        {
            if (radioButton_byDate.Checked)
                m_byDateForm.ShowDialog();
            else
                m_byCheckForm.ShowDialog();
            Close();
        }

        #region Windows Form Designer generated code
        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_description = new System.Windows.Forms.Label();
            this.panel_selection = new System.Windows.Forms.Panel();
            this.radioButton_byDate = new System.Windows.Forms.RadioButton();
            this.radioButton_manuallyCheck = new System.Windows.Forms.RadioButton();
            this.ppsButton_ok = new ValnoLia.U4.Controls.PPSButton();
            this.ppsButton_cancel = new ValnoLia.U4.Controls.PPSButton();
            this.panel_selection.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_description
            // 
            this.label_description.AutoSize = true;
            this.label_description.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_description.Location = new System.Drawing.Point(16, 46);
            this.label_description.Name = "label_description";
            this.label_description.Size = new System.Drawing.Size(145, 25);
            this.label_description.TabIndex = 0;
            this.label_description.Text = "Choose one:";
            // 
            // panel_selection
            // 
            this.panel_selection.Controls.Add(this.radioButton_manuallyCheck);
            this.panel_selection.Controls.Add(this.radioButton_byDate);
            this.panel_selection.Location = new System.Drawing.Point(19, 76);
            this.panel_selection.Name = "panel_selection";
            this.panel_selection.Size = new System.Drawing.Size(366, 100);
            this.panel_selection.TabIndex = 1;
            // 
            // radioButton_byDate
            // 
            this.radioButton_byDate.AutoSize = true;
            this.radioButton_byDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.radioButton_byDate.Location = new System.Drawing.Point(4, 3);
            this.radioButton_byDate.Name = "radioButton_byDate";
            this.radioButton_byDate.Size = new System.Drawing.Size(272, 21);
            this.radioButton_byDate.TabIndex = 0;
            this.radioButton_byDate.TabStop = true;
            this.radioButton_byDate.Text = "Select uploaded voice records by date.";
            this.radioButton_byDate.UseVisualStyleBackColor = true;
            // 
            // radioButton_manuallyCheck
            // 
            this.radioButton_manuallyCheck.AutoSize = true;
            this.radioButton_manuallyCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.radioButton_manuallyCheck.Location = new System.Drawing.Point(4, 29);
            this.radioButton_manuallyCheck.Name = "radioButton_manuallyCheck";
            this.radioButton_manuallyCheck.Size = new System.Drawing.Size(275, 21);
            this.radioButton_manuallyCheck.TabIndex = 1;
            this.radioButton_manuallyCheck.TabStop = true;
            this.radioButton_manuallyCheck.Text = "Manually check uploaded voice records";
            this.radioButton_manuallyCheck.UseVisualStyleBackColor = true;
            // 
            // ppsButton_ok
            // 
            this.ppsButton_ok.BackColor = System.Drawing.Color.Transparent;
            this.ppsButton_ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(155)))), ((int)(((byte)(30)))));
            this.ppsButton_ok.DeepColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ppsButton_ok.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, System.Drawing.FontStyle.Bold);
            this.ppsButton_ok.HightColor = System.Drawing.Color.White;
            this.ppsButton_ok.LanguageKey = null;
            this.ppsButton_ok.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.ppsButton_ok.Location = new System.Drawing.Point(100, 200);
            this.ppsButton_ok.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.ppsButton_ok.Name = "ppsButton_ok";
            this.ppsButton_ok.SetLocation = false;
            this.ppsButton_ok.Size = new System.Drawing.Size(70, 36);
            this.ppsButton_ok.TabIndex = 2;
            this.ppsButton_ok.Text = "OK";
            this.ppsButton_ok.Click += new System.EventHandler(this.ppsButton_ok_Click);
            // 
            // ppsButton_cancel
            // 
            this.ppsButton_cancel.BackColor = System.Drawing.Color.Transparent;
            this.ppsButton_cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(155)))), ((int)(((byte)(30)))));
            this.ppsButton_cancel.DeepColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ppsButton_cancel.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, System.Drawing.FontStyle.Bold);
            this.ppsButton_cancel.HightColor = System.Drawing.Color.White;
            this.ppsButton_cancel.LanguageKey = null;
            this.ppsButton_cancel.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.ppsButton_cancel.Location = new System.Drawing.Point(230, 200);
            this.ppsButton_cancel.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.ppsButton_cancel.Name = "ppsButton_cancel";
            this.ppsButton_cancel.SetLocation = false;
            this.ppsButton_cancel.Size = new System.Drawing.Size(70, 36);
            this.ppsButton_cancel.TabIndex = 3;
            this.ppsButton_cancel.Text = "Cancel";
            this.ppsButton_cancel.Click += new System.EventHandler(this.ppsButton_cancel_Click);
            // 
            // AttachSelectedRecordForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this.ppsButton_cancel);
            this.Controls.Add(this.ppsButton_ok);
            this.Controls.Add(this.panel_selection);
            this.Controls.Add(this.label_description);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttachSelectedRecordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Attach voice record files";
            this.panel_selection.ResumeLayout(false);
            this.panel_selection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
