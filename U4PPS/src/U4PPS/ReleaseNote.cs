/*
 * Shows a small, centered, read-only-styled form whose one rich text box holds the contents of a
 * file named UpdateNote, resolved against the current working directory.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValnoLia.U4.Controls;

namespace U4PPS
{
    public class ReleaseNote : BaseForm
    {
        private IContainer components = null;

        private RichTextBox richTextBox_releaseNote;

        public ReleaseNote()
        {
            this.InitializeComponent();

            string path = "UpdateNote";
            // A missing file leaves the box empty instead of throwing, and the file is read once,
            // when the form is built.
            if (File.Exists(path))
            {
                this.richTextBox_releaseNote.Text = File.ReadAllText(path);
            }
            else
            {
                this.richTextBox_releaseNote.Text = "";
            }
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
            this.richTextBox_releaseNote = new RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox_releaseNote
            // 
            this.richTextBox_releaseNote.BackColor = SystemColors.ControlLight;
            this.richTextBox_releaseNote.Location = new Point(16, 46);
            this.richTextBox_releaseNote.Name = "richTextBox_releaseNote";
            this.richTextBox_releaseNote.Size = new Size(253, 201);
            this.richTextBox_releaseNote.TabIndex = 0;
            this.richTextBox_releaseNote.Text = "";
            // 
            // ReleaseNote
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(284, 262);
            this.Controls.Add(this.richTextBox_releaseNote);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReleaseNote";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Release Note";
            this.ResumeLayout(false);

        }
    }
}
