using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Borderless form of the program's windows and dialogs. It paints its own caption with the
    /// form's Text and its own minimise, maximise and close boxes (MinizeBox), shown as
    /// MinimizeBox, MaximizeBox and ClosedBox say.
    /// </summary>
    public class BaseForm : Form
    {
        private const int CaptionHeight = 40;
        private readonly Color captionColor = Color.FromArgb(136, 173, 0);
        private readonly MinizeBox minBox = new MinizeBox(0, 10);
        private readonly MinizeBox maxBox = new MinizeBox(0, 10) { BoxStyle = BoxStyle.Maximize };
        private readonly MinizeBox closeBox = new MinizeBox(0, 10) { BoxStyle = BoxStyle.Close };
        private Control centerParent;

        public BaseForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            minBox.Parent = this;
            maxBox.Parent = this;
            closeBox.Parent = this;
        }

        /// <summary>
        /// Whether the close box is shown.
        /// </summary>
        [DefaultValue(true)]
        public bool ClosedBox
        {
            get { return closeBox.Visible; }
            set { closeBox.Visible = value; }
        }

        /// <summary>
        /// The control the form is centred on when it is loaded, whatever size it has by then.
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        public Control CenterParent
        {
            get { return centerParent; }
            set { centerParent = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (centerParent != null)
            {
                Rectangle rec = centerParent.RectangleToScreen(centerParent.ClientRectangle);
                Location = new Point(rec.Left + (rec.Width - Width) / 2, rec.Top + (rec.Height - Height) / 2);
            }
            LayoutBoxes();
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutBoxes();
        }

        /// <summary>
        /// The shown boxes stand in a row at the caption's right end: close, maximise, minimise.
        /// </summary>
        private void LayoutBoxes()
        {
            minBox.Visible = MinimizeBox;
            maxBox.Visible = MaximizeBox;
            int left = Width - 8;
            foreach (MinizeBox box in new MinizeBox[] { closeBox, maxBox, minBox })
            {
                if (box.Visible)
                {
                    left -= box.Width + 4;
                    box.Left = left;
                }
            }
        }

        /// <summary>
        /// The caption is painted before the base raises Paint, where the boxes paint themselves.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush sb = new SolidBrush(captionColor))
            {
                e.Graphics.FillRectangle(sb, 0, 0, Width, CaptionHeight);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(12, 0, Width - 12, CaptionHeight), Color.White,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnPaint(e);
        }
    }
}
