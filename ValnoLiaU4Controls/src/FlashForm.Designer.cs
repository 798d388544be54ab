namespace ValnoLia.U4.Controls {
  partial class FlashForm {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private PPSLabel ppsLabel1;
    private System.Windows.Forms.Timer timer1;
    private PPSPictureBox pbIcon;


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.ppsLabel1 = new PPSLabel();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.pbIcon = new PPSPictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
      this.SuspendLayout();
      // 
      // ppsLabel1
      // 
      this.ppsLabel1.Font = new System.Drawing.Font("Trebuchet MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.ppsLabel1.HelpKey = null;
      this.ppsLabel1.LanguageKey = null;
      this.ppsLabel1.Location = new System.Drawing.Point(83, 77);
      this.ppsLabel1.Name = "ppsLabel1";
      this.ppsLabel1.SetLocation = true;
      this.ppsLabel1.Size = new System.Drawing.Size(272, 48);
      this.ppsLabel1.TabIndex = 10;
      this.ppsLabel1.Text = "ppsLabel1";
      this.ppsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // pbIcon
      // 
      this.pbIcon.Image = ((System.Drawing.Bitmap)(ValnoLia.U4.Controls.Properties.Resources.OK_48x48));
      this.pbIcon.Location = new System.Drawing.Point(27, 77);
      this.pbIcon.Name = "pbIcon";
      this.pbIcon.SetLocation = false;
      this.pbIcon.Size = new System.Drawing.Size(48, 48);
      this.pbIcon.TabIndex = 11;
      this.pbIcon.TabStop = false;
      // 
      // FlashForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(363, 190);
      this.ClosedBox = false;
      this.Controls.Add(this.pbIcon);
      this.Controls.Add(this.ppsLabel1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FlashForm";
      this.Text = "FlashForm";
      ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

  }
}
