namespace ValnoLia.U4.Controls
{
    partial class RadioDeviceTypeControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.ppsLabel1 = new ValnoLia.U4.Controls.PPSLabel();
            this.ppsLabel2 = new ValnoLia.U4.Controls.PPSLabel();
            this.ppsComboBox1 = new ValnoLia.U4.Controls.PPSComboBox();
            this.ppsComboBox2 = new ValnoLia.U4.Controls.PPSComboBox();
            this.ppsLabel3 = new ValnoLia.U4.Controls.PPSLabel();
            this.ppsLabel4 = new ValnoLia.U4.Controls.PPSLabel();
            this.ppsTextBox1 = new ValnoLia.U4.Controls.PPSTextBox();
            this.SuspendLayout();
            // 
            // ppsLabel1
            // 
            this.ppsLabel1.AutoSize = true;
            this.ppsLabel1.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, System.Drawing.FontStyle.Bold);
            this.ppsLabel1.LanguageKey = null;
            this.ppsLabel1.Location = new System.Drawing.Point(8, 6);
            this.ppsLabel1.Name = "ppsLabel1";
            this.ppsLabel1.SetLocation = false;
            this.ppsLabel1.Size = new System.Drawing.Size(98, 18);
            this.ppsLabel1.TabIndex = 0;
            this.ppsLabel1.Text = "机子类型一：";
            // 
            // ppsLabel2
            // 
            this.ppsLabel2.AutoSize = true;
            this.ppsLabel2.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, System.Drawing.FontStyle.Bold);
            this.ppsLabel2.LanguageKey = null;
            this.ppsLabel2.Location = new System.Drawing.Point(37, 33);
            this.ppsLabel2.Name = "ppsLabel2";
            this.ppsLabel2.SetLocation = false;
            this.ppsLabel2.Size = new System.Drawing.Size(53, 18);
            this.ppsLabel2.TabIndex = 1;
            this.ppsLabel2.Text = "厂牌：";
            // 
            // ppsComboBox1
            // 
            this.ppsComboBox1.FormattingEnabled = true;
            this.ppsComboBox1.Items.AddRange(new object[] {
            "Norvo",
            "非Norvo品牌"});
            this.ppsComboBox1.LanguageKey = null;
            this.ppsComboBox1.Location = new System.Drawing.Point(81, 33);
            this.ppsComboBox1.Name = "ppsComboBox1";
            this.ppsComboBox1.SetLocation = false;
            this.ppsComboBox1.Size = new System.Drawing.Size(121, 20);
            this.ppsComboBox1.TabIndex = 2;
            // 
            // ppsComboBox2
            // 
            this.ppsComboBox2.FormattingEnabled = true;
            this.ppsComboBox2.Items.AddRange(new object[] {
            "Norvo",
            "非Norvo品牌"});
            this.ppsComboBox2.LanguageKey = null;
            this.ppsComboBox2.Location = new System.Drawing.Point(263, 33);
            this.ppsComboBox2.Name = "ppsComboBox2";
            this.ppsComboBox2.SetLocation = false;
            this.ppsComboBox2.Size = new System.Drawing.Size(121, 20);
            this.ppsComboBox2.TabIndex = 4;
            // 
            // ppsLabel3
            // 
            this.ppsLabel3.AutoSize = true;
            this.ppsLabel3.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, System.Drawing.FontStyle.Bold);
            this.ppsLabel3.LanguageKey = null;
            this.ppsLabel3.Location = new System.Drawing.Point(219, 33);
            this.ppsLabel3.Name = "ppsLabel3";
            this.ppsLabel3.SetLocation = false;
            this.ppsLabel3.Size = new System.Drawing.Size(53, 18);
            this.ppsLabel3.TabIndex = 3;
            this.ppsLabel3.Text = "型号：";
            // 
            // ppsLabel4
            // 
            this.ppsLabel4.AutoSize = true;
            this.ppsLabel4.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, System.Drawing.FontStyle.Bold);
            this.ppsLabel4.LanguageKey = null;
            this.ppsLabel4.Location = new System.Drawing.Point(395, 33);
            this.ppsLabel4.Name = "ppsLabel4";
            this.ppsLabel4.SetLocation = false;
            this.ppsLabel4.Size = new System.Drawing.Size(53, 18);
            this.ppsLabel4.TabIndex = 5;
            this.ppsLabel4.Text = "数量：";
            // 
            // ppsTextBox1
            // 
            this.ppsTextBox1.Location = new System.Drawing.Point(443, 33);
            this.ppsTextBox1.Name = "ppsTextBox1";
            this.ppsTextBox1.SetLocation = false;
            this.ppsTextBox1.Size = new System.Drawing.Size(100, 21);
            this.ppsTextBox1.TabIndex = 6;
            // 
            // RadioDeviceTypeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ppsTextBox1);
            this.Controls.Add(this.ppsLabel4);
            this.Controls.Add(this.ppsComboBox2);
            this.Controls.Add(this.ppsLabel3);
            this.Controls.Add(this.ppsComboBox1);
            this.Controls.Add(this.ppsLabel2);
            this.Controls.Add(this.ppsLabel1);
            this.Name = "RadioDeviceTypeControl";
            this.Size = new System.Drawing.Size(571, 61);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PPSLabel ppsLabel1;
        private PPSLabel ppsLabel2;
        private PPSComboBox ppsComboBox1;
        private PPSComboBox ppsComboBox2;
        private PPSLabel ppsLabel3;
        private PPSLabel ppsLabel4;
        private PPSTextBox ppsTextBox1;
    }
}
