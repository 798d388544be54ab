/*
 * A dialog for picking a start and end date within the last 30 days. On OK it loads database data
 * through the base form and, only if that load succeeds, calls GetData, then closes either way.
 * FilterData overrides a base hook, turning the two picked values into a range of whole seconds
 * since 1970-01-01.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace View
{
    public class AttachSelectedRecordByDateForm : AttachSelectedRecordBaseForm
    {
        private IContainer components;
        private Label label_description;
        private Label label_startDate;
        private Label label_endDate;
        private DateTimePicker dateTimePicker_start;
        private DateTimePicker dateTimePicker_end;
        private ValnoLia.U4.Controls.PPSButton ppsButton_ok;
        private ValnoLia.U4.Controls.PPSButton ppsButton_cancel;

        public AttachSelectedRecordByDateForm()
        {
            this.InitializeComponent();

            // Both pickers share bounds from thirty days ago through today, so no future date can
            // be chosen.
            this.dateTimePicker_start.MinDate = this.dateTimePicker_end.MinDate = DateTime.Today.AddDays(-30);
            this.dateTimePicker_start.MaxDate = this.dateTimePicker_end.MaxDate = DateTime.Today;
        }

        private void ppsButton_ok_Click(object sender, EventArgs e)
        {
            // The form closes even when the load fails, so GetData is skipped without any message.
            if (base.LoadDbData(new List<int> { 1 }))
            {
                this.GetData();
            }
            
            this.Close();
        }

        private void ppsButton_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool FilterData()
        {
            int startTimestamp, endTimestamp;
            startTimestamp = (int)(this.dateTimePicker_start.Value - new DateTime(1970, 1, 1)).TotalSeconds;
            // One day is added to the end value so the range covers the whole day after it; an end
            // value of 1970-01-02 00:00 gives 172800.
            endTimestamp = (int)(this.dateTimePicker_end.Value.AddDays(1) - new DateTime(1970, 1, 1)).TotalSeconds;

            return base.FilterDataByTimestamp(startTimestamp, endTimestamp);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_description = new Label();
            this.label_startDate = new Label();
            this.label_endDate = new Label();
            this.dateTimePicker_start = new DateTimePicker();
            this.dateTimePicker_end = new DateTimePicker();
            this.ppsButton_ok = new ValnoLia.U4.Controls.PPSButton();
            this.ppsButton_cancel = new ValnoLia.U4.Controls.PPSButton();
            this.SuspendLayout();

            this.label_description.AutoSize = true;
            this.label_description.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(134)));
            this.label_description.Location = new Point(16, 46);
            this.label_description.Name = "label_description";
            this.label_description.Size = new Size(193, 20);
            this.label_description.TabIndex = 0;
            this.label_description.Text = "Select start,  end date:";

            this.label_startDate.AutoSize = true;
            this.label_startDate.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label_startDate.Location = new Point(20, 70);
            this.label_startDate.Name = "label_startDate";
            this.label_startDate.Size = new Size(74, 17);
            this.label_startDate.TabIndex = 1;
            this.label_startDate.Text = "Start date:";

            this.label_endDate.AutoSize = true;
            this.label_endDate.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.label_endDate.Location = new Point(20, 97);
            this.label_endDate.Name = "label_endDate";
            this.label_endDate.Size = new Size(69, 17);
            this.label_endDate.TabIndex = 2;
            this.label_endDate.Text = "End date:";

            this.dateTimePicker_start.Location = new Point(101, 70);
            this.dateTimePicker_start.Name = "dateTimePicker_start";
            this.dateTimePicker_start.Size = new Size(200, 21);
            this.dateTimePicker_start.TabIndex = 3;

            this.dateTimePicker_end.Location = new Point(101, 98);
            this.dateTimePicker_end.Name = "dateTimePicker_end";
            this.dateTimePicker_end.Size = new Size(200, 21);
            this.dateTimePicker_end.TabIndex = 4;

            this.ppsButton_ok.BackColor = Color.Transparent;
            this.ppsButton_ok.BorderColor = Color.FromArgb(115, 155, 30);
            this.ppsButton_ok.DeepColor = Color.FromArgb(200, 200, 200);
            this.ppsButton_ok.Font = new Font("Trebuchet MS", 10.5F, FontStyle.Bold);
            this.ppsButton_ok.HightColor = Color.White;
            this.ppsButton_ok.LanguageKey = null;
            this.ppsButton_ok.LightColor = Color.FromArgb(253, 253, 253);
            this.ppsButton_ok.Location = new Point(100, 200);
            this.ppsButton_ok.MiddleColor = Color.FromArgb(214, 214, 214);
            this.ppsButton_ok.Name = "ppsButton_ok";
            this.ppsButton_ok.SetLocation = false;
            this.ppsButton_ok.Size = new Size(70, 36);
            this.ppsButton_ok.TabIndex = 5;
            this.ppsButton_ok.Text = "OK";
            this.ppsButton_ok.Click += new EventHandler(this.ppsButton_ok_Click);

            this.ppsButton_cancel.BackColor = Color.Transparent;
            this.ppsButton_cancel.BorderColor = Color.FromArgb(115, 155, 30);
            this.ppsButton_cancel.DeepColor = Color.FromArgb(200, 200, 200);
            this.ppsButton_cancel.Font = new Font("Trebuchet MS", 10.5F, FontStyle.Bold);
            this.ppsButton_cancel.HightColor = Color.White;
            this.ppsButton_cancel.LanguageKey = null;
            this.ppsButton_cancel.LightColor = Color.FromArgb(253, 253, 253);
            this.ppsButton_cancel.Location = new Point(230, 200);
            this.ppsButton_cancel.MiddleColor = Color.FromArgb(214, 214, 214);
            this.ppsButton_cancel.Name = "ppsButton_cancel";
            this.ppsButton_cancel.SetLocation = false;
            this.ppsButton_cancel.Size = new Size(70, 36);
            this.ppsButton_cancel.TabIndex = 6;
            this.ppsButton_cancel.Text = "Cancel";
            this.ppsButton_cancel.Click += new EventHandler(this.ppsButton_cancel_Click);

            this.ClientSize = new Size(400, 250);
            this.Controls.Add(this.ppsButton_cancel);
            this.Controls.Add(this.ppsButton_ok);
            this.Controls.Add(this.dateTimePicker_end);
            this.Controls.Add(this.dateTimePicker_start);
            this.Controls.Add(this.label_endDate);
            this.Controls.Add(this.label_startDate);
            this.Controls.Add(this.label_description);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttachSelectedRecordByDateForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select uploaded voice records by date";

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
