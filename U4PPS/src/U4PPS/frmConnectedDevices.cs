/*
 * Lists the devices held by the shared U3DeviceList instance in a read-only grid, with their count
 * in a label and a button that closes the form. The constructor copies each device's product ID,
 * serial number and radio number into a DataTable. Its column names match the grid columns'
 * DataPropertyName values, and the table is then bound as the grid's data source. The ID column is
 * bound but hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ValnoLia.U3.BussinessLayer;
using ValnoLia.U4.Controls;

namespace U4PPS
{
    public class frmConnectedDevices : BaseForm
    {
        private IContainer components = null;

        private PPSLabel lblConnectedDevices;

        private PPSLabel lblDeviceCount;

        private PPSDataGridView dgvDevice;

        private PPSButton btnClose;

        private DataGridViewTextBoxColumn RowNo;

        private DataGridViewTextBoxColumn ID;

        private DataGridViewTextBoxColumn MSN;

        private DataGridViewTextBoxColumn RadioNo;

        public frmConnectedDevices()
        {
            this.InitializeComponent();

            this.lblDeviceCount.Text = ValnoLia.U3.BussinessLayer.U3DeviceList.Instance.Devices.Count.ToString();

            // The counter is pre-incremented, so rows are numbered from 1; with three devices
            // RowNo gets 1, 2, 3.
            int int_rowCount = 0;
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("RowNo");
            dataTable.Columns.Add("ID");
            dataTable.Columns.Add("MSN");
            dataTable.Columns.Add("RadioNo");

            if (ValnoLia.U3.BussinessLayer.U3DeviceList.Instance.Devices != null &&
                    ValnoLia.U3.BussinessLayer.U3DeviceList.Instance.Devices.Count > 0)
            {
                foreach (ValnoLia.U3.BussinessLayer.U3Device device in
                    ValnoLia.U3.BussinessLayer.U3DeviceList.Instance.Devices)
                {
                    DataRow newRow = dataTable.NewRow();
                    newRow["RowNo"] = ++int_rowCount;
                    newRow["ID"] = device.DeviceInfo.ProductID;
                    newRow["MSN"] = device.DeviceInfo.SerialNO;
                    newRow["RadioNo"] = device.DeviceInfo.RadioNo;
                    dataTable.Rows.Add(newRow);
                }
            }

            // The grid's columns are defined in InitializeComponent and bind to this table by
            // name, so renaming a column on either side breaks that mapping.
            this.dgvDevice.DataSource = dataTable;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.lblConnectedDevices = new PPSLabel();
            this.lblDeviceCount = new PPSLabel();
            this.dgvDevice = new PPSDataGridView();
            this.RowNo = new DataGridViewTextBoxColumn();
            this.ID = new DataGridViewTextBoxColumn();
            this.MSN = new DataGridViewTextBoxColumn();
            this.RadioNo = new DataGridViewTextBoxColumn();
            this.btnClose = new PPSButton();
            ((System.ComponentModel.ISupportInitialize)this.dgvDevice).BeginInit();
            this.SuspendLayout();
            // 
            // lblConnectedDevices
            // 
            this.lblConnectedDevices.AutoSize = true;
            this.lblConnectedDevices.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblConnectedDevices.HelpKey = null;
            this.lblConnectedDevices.LanguageKey = null;
            this.lblConnectedDevices.Location = new Point(9, 47);
            this.lblConnectedDevices.Name = "lblConnectedDevices";
            this.lblConnectedDevices.SetLocation = true;
            this.lblConnectedDevices.Size = new Size(135, 18);
            this.lblConnectedDevices.TabIndex = 0;
            this.lblConnectedDevices.Text = "Connected Devices:";
            // 
            // lblDeviceCount
            // 
            this.lblDeviceCount.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblDeviceCount.HelpKey = null;
            this.lblDeviceCount.LanguageKey = null;
            this.lblDeviceCount.Location = new Point(146, 46);
            this.lblDeviceCount.Name = "lblDeviceCount";
            this.lblDeviceCount.SetLocation = true;
            this.lblDeviceCount.Size = new Size(70, 18);
            this.lblDeviceCount.TabIndex = 1;
            this.lblDeviceCount.Text = "0";
            // 
            // dgvDevice
            // 
            this.dgvDevice.AllowUserToAddRows = false;
            this.dgvDevice.AllowUserToDeleteRows = false;
            this.dgvDevice.AllowUserToResizeColumns = false;
            this.dgvDevice.AllowUserToResizeRows = false;
            this.dgvDevice.BackgroundColor = Color.FromArgb(248, 241, 218);
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = SystemColors.Control;
            dataGridViewCellStyle.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvDevice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.dgvDevice.ColumnHeadersHeight = 30;
            this.dgvDevice.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDevice.Columns.AddRange(this.RowNo, this.ID, this.MSN, this.RadioNo);
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvDevice.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDevice.LanguageKey = null;
            this.dgvDevice.Location = new Point(12, 81);
            this.dgvDevice.MultiSelect = false;
            this.dgvDevice.Name = "dgvDevice";
            this.dgvDevice.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvDevice.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDevice.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("Arial", 10.5F);
            dataGridViewCellStyle4.ForeColor = Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(252, 227, 229);
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            this.dgvDevice.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDevice.RowTemplate.Height = 46;
            this.dgvDevice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDevice.SetLocation = false;
            this.dgvDevice.Size = new Size(431, 184);
            this.dgvDevice.TabIndex = 3;
            // 
            // RowNo
            // 
            this.RowNo.DataPropertyName = "RowNo";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.RowNo.DefaultCellStyle = dataGridViewCellStyle5;
            this.RowNo.FillWeight = 22.27577F;
            this.RowNo.HeaderText = "#";
            this.RowNo.Name = "RowNo";
            this.RowNo.ReadOnly = true;
            this.RowNo.Resizable = DataGridViewTriState.False;
            this.RowNo.Width = 30;
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Resizable = DataGridViewTriState.False;
            this.ID.Visible = false;
            // 
            // MSN
            // 
            this.MSN.DataPropertyName = "MSN";
            this.MSN.FillWeight = 103.105F;
            this.MSN.HeaderText = "MSN";
            this.MSN.Name = "MSN";
            this.MSN.ReadOnly = true;
            this.MSN.Resizable = DataGridViewTriState.False;
            this.MSN.Width = 280;
            // 
            // RadioNo
            // 
            this.RadioNo.DataPropertyName = "RadioNo";
            this.RadioNo.HeaderText = "Pager ID";
            this.RadioNo.Name = "RadioNo";
            this.RadioNo.ReadOnly = true;
            this.RadioNo.Width = 110;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.BorderColor = Color.FromArgb(115, 155, 30);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.DeepColor = Color.FromArgb(200, 200, 200);
            this.btnClose.Font = new Font("Trebuchet MS", 10.5F, FontStyle.Bold);
            this.btnClose.ForeColor = Color.Black;
            this.btnClose.HightColor = Color.White;
            this.btnClose.LanguageKey = null;
            this.btnClose.LightColor = Color.FromArgb(253, 253, 253);
            this.btnClose.Location = new Point(187, 271);
            this.btnClose.MiddleColor = Color.FromArgb(214, 214, 214);
            this.btnClose.Name = "btnClose";
            this.btnClose.SetLocation = false;
            this.btnClose.Size = new Size(70, 26);
            this.btnClose.TabIndex = 62;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // frmConnectedDevices
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(454, 309);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvDevice);
            this.Controls.Add(this.lblDeviceCount);
            this.Controls.Add(this.lblConnectedDevices); 
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnectedDevices";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Connected Devices";
            ((System.ComponentModel.ISupportInitialize)this.dgvDevice).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
