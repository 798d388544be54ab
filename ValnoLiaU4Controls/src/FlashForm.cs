/*
 * Shows a caption and message in a small white form centred on the owner control, and disposes the
 * form on the first timer tick, 600 milliseconds after construction.
 */
using System;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls {
  public partial class FlashForm : BaseForm {
    public FlashForm( string caption, string message, Control owner ) {
      this.InitializeComponent();

      this.CenterParent = owner;

      this.ppsLabel1.Text = message;
      this.Text = caption;

      this.timer1.Interval = 600;
      this.timer1.Start();
    }

    private void timer1_Tick( object sender, EventArgs e ) {
      base.Dispose();
      this.timer1.Stop();
    }
  }
}
