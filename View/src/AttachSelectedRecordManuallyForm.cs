/*
 * Dialog that reloads its records from the base form's LoadDbData each time it becomes visible,
 * listing each row as its formatted time and recipient name. The row ids go into m_lstID at the
 * same index as their list items, so FilterData, the base hook, can turn checked positions into
 * ids for FilterDataByID. On OK, GetData runs and the dialog closes. The layout is built in code,
 * and both buttons come from NewButton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace View
{
    /// <summary>
    /// Lists the uploaded voice records of the connected device each time it is shown; the records
    /// the user checks are extracted on OK.
    /// </summary>
    public class AttachSelectedRecordManuallyForm : AttachSelectedRecordBaseForm
    {
        private IContainer components;
        private Label label_description;
        private CheckedListBox checkedListBox_records;
        private ValnoLia.U4.Controls.PPSButton ppsButton_ok;
        private ValnoLia.U4.Controls.PPSButton ppsButton_cancel;

        /// <summary>
        /// Ids of the listed records, in the order of the list.
        /// </summary>
        private List<String> m_lstID = new List<String>();

        public AttachSelectedRecordManuallyForm()
        {
            this.InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding also raises this event; returning here leaves the last list in place until
            // the next showing.
            if (!this.Visible)
                return;
            // Both lists are cleared together so that their indexes stay aligned and showing the
            // dialog again does not add duplicates.
            this.checkedListBox_records.Items.Clear();
            this.m_lstID.Clear();
            // If loading fails, the dialog shows an empty list, since both lists were already
            // cleared.
            if (!base.LoadDbData(new List<int> { 1 }))
                return;
            foreach (DataRow row in this.Record_Data_Table.Rows)
            {
                this.m_lstID.Add(row[(Int32)DataColumn.COLUMN_ID].ToString());
                // Each item is the row's timestamp converted with its time shift, formatted to the
                // second, then two spaces and the TONAME column.
                this.checkedListBox_records.Items.Add(String.Format("{0}  {1}",
                    ConvertTimestampToDateTime(row[(Int32)DataColumn.COLUMN_TIMESTAMP].ToString(), row[(Int32)DataColumn.COLUMN_TIMESHIFT].ToString()).ToString("yyyy-MM-dd HH:mm:ss"),
                    row[(Int32)DataColumn.COLUMN_TONAME]));
            }
        }

        private void ppsButton_ok_Click(object sender, EventArgs e)
        {
            // GetData does nothing when the list could not be loaded.
            this.GetData();
            // The dialog closes whether or not any record was checked.
            this.Close();
        }

        private void ppsButton_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool FilterData()
        {
            List<String> lstChecked = new List<String>();
            foreach (int index in this.checkedListBox_records.CheckedIndices)
            {
                // A checked index is a list position, and m_lstID holds the id at that same
                // position because both were filled in the same loop.
                lstChecked.Add(this.m_lstID[index]);
            }
            return base.FilterDataByID(lstChecked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// A button of the dialogs' bottom row, styled as the other record dialogs style theirs.
        /// </summary>
        private static ValnoLia.U4.Controls.PPSButton NewButton(String name, String text, int left, int tabIndex, EventHandler click)
        {
            ValnoLia.U4.Controls.PPSButton button = new ValnoLia.U4.Controls.PPSButton();
            button.BackColor = Color.Transparent;
            button.BorderColor = Color.FromArgb(115, 155, 30);
            button.DeepColor = Color.FromArgb(200, 200, 200);
            button.Font = new Font("Trebuchet MS", 10.5F, FontStyle.Bold);
            button.HightColor = Color.White;
            button.LightColor = Color.FromArgb(253, 253, 253);
            button.MiddleColor = Color.FromArgb(214, 214, 214);
            // Both buttons sit at y 200, below the list, which ends at 72 + 116 = 188.
            button.Location = new Point(left, 200);
            button.Name = name;
            button.SetLocation = false;
            button.Size = new Size(70, 36);
            button.TabIndex = tabIndex;
            button.Text = text;
            button.Click += click;
            return button;
        }

        private void InitializeComponent()
        {
            this.label_description = new Label();
            this.checkedListBox_records = new CheckedListBox();
            this.SuspendLayout();

            this.label_description.AutoSize = true;
            this.label_description.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(134)));
            this.label_description.Location = new Point(16, 46);
            this.label_description.Name = "label_description";
            this.label_description.TabIndex = 0;
            this.label_description.Text = "Check the voice records to attach:";

            this.checkedListBox_records.CheckOnClick = true;
            this.checkedListBox_records.Location = new Point(20, 72);
            this.checkedListBox_records.Name = "checkedListBox_records";
            this.checkedListBox_records.Size = new Size(360, 116);
            this.checkedListBox_records.TabIndex = 1;

            this.ppsButton_ok = NewButton("ppsButton_ok", "OK", 100, 2, this.ppsButton_ok_Click);
            this.ppsButton_cancel = NewButton("ppsButton_cancel", "Cancel", 230, 3, this.ppsButton_cancel_Click);

            this.ClientSize = new Size(400, 250);
            this.Controls.Add(this.ppsButton_cancel);
            this.Controls.Add(this.ppsButton_ok);
            this.Controls.Add(this.checkedListBox_records);
            this.Controls.Add(this.label_description);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttachSelectedRecordManuallyForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Manually check uploaded voice records";

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
