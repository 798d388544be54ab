using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using RenleVik;
namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// In the base type VirtualButton,we can define the background and the font of the button.
    /// </summary>
    public class VirtualImageButton : VirtualButton
    {
        /// <summary>
        /// Define the cursor used when the button is painted on the Parent control
        /// </summary>
        private Cursor cursor = Cursors.Arrow;
        /// <summary>
        /// Applied to the parent while the pointer is over or pressing the button. The parent goes
        /// back to Cursors.Arrow when the state returns to Out.
        /// </summary>
        public Cursor Cursor
        {
            get { return cursor; }
            set
            {
                if (cursor != value)
                {
                    cursor = value;
                }
            }
        }
        /// <summary>
        /// Define the background image in the normal status
        /// </summary>
        [DefaultValue(null)]
        [Category("ImageButton"), Description("Define the background image in the normal status")]
        public Image NormalImage
        {
            get { return normalImage; }
            set { if (normalImage != value) { normalImage = value; Refresh(); } }
        }
        [DefaultValue(null)]
        [Category("ImageButton"), Description("Define the background image when the mouse entrance")]
        public Image EnabledImage
        {
            get { return enabledImage; }
            set { if (enabledImage != value) { enabledImage = value; Refresh(); } }
        }
        /// <summary>
        /// Define the background image in the active status
        /// </summary>
        [DefaultValue(null)]
        [Category("ImageButton"), Description("Define the background image in the active status")]
        public Image ActiveImage
        {
            get { return activeImage; }
            set { if (activeImage != value) { activeImage = value; Refresh(); } }
        }
        /// <summary>
        /// Define the current status of the button
        /// </summary>
        [DefaultValue(typeof(ButtonStatus), "Normal")]
        [Category("ImageButton"), Description("Define the current status of the button")]
        public ButtonStatus ButtonStatus
        {
            // Handlers of BeforeButtonStatusChanged can veto the change. When they do, the value,
            // the paint and ButtonStatusChanged are all left untouched.
            get { return buttonStatus; }
            set
            {
                if (buttonStatus != value)
                {
                    CancelEventArgs e = new CancelEventArgs(false);
                    OnBeforeButtonStatusChanged(e);
                    if (e.Cancel)
                        return;

                    buttonStatus = value;
                    Refresh();
                    OnButtonStatusChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Gets or sets a value that determines the current mouse status.
        /// </summary>
        protected override MouseStatus MouseStatus
        {
            // The setter changes the parent's cursor on each transition. This assumes buttons
            // sharing a parent do not fight over it.
            get
            {
                return base.MouseStatus;
            }
            set
            {
                if (base.MouseStatus != value)
                {
                    base.MouseStatus = value;
                    if (Parent != null)
                    {
                        Parent.Cursor = (base.MouseStatus == MouseStatus.Out) ? Cursors.Arrow : Cursor;
                    }
                }
            }
        }
        /// <summary>
        /// Define the left coordinate of the text in the control
        /// </summary>
        [DefaultValue(35)]
        [Category("ImageButton"), Description("Define the left coordinate of the text in the control")]
        public int TextLeft
        {
            get { return textLeft; }
            set
            {
                // Values that are negative or would leave no room before TextRightGap are dropped
                // silently. Example: Width 100 with gap 20 accepts 0 to 79.
                if (textLeft != value && (value >= 0) && (value < Width - TextRightGap))
                {
                    textLeft = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Define the gap between the text and the right side of the control
        /// </summary>
        [DefaultValue(20)]
        [Category("ImageButton"), Description("Define the gap between the text and the right side of the control")]
        public int TextRightGap
        {
            get { return textRightGap; }
            set
            {
                // The mirror of the TextLeft rule. TextLeft + TextRightGap must stay below Width,
                // and out-of-range values are ignored without an error.
                if (textRightGap != value && (value >= 0) && (value < Width - TextLeft))
                {
                    textRightGap = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Gets or sets the text of the button.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // base.Text already repaints on change, so a change here repaints twice.
                if (base.Text != value)
                {
                    base.Text = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Define the fore color of the text when the button status is actived
        /// </summary>
        [Category("ImageButton"), Description("Define the fore color of the text when the button status is actived")]
        public Color ActivedForeColor
        {
            get { return activedForeColor; }
            set
            {
                if (activedForeColor != value)
                {
                    activedForeColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Whether the background image is reverse by the language property
        /// </summary>
        [Category("ImageButton"), Description("Whether the background image is reverse by the language property"), DefaultValue(true)]
        public bool AutoReverse
        {
            get { return autoReverse; }
            set
            {
                if (autoReverse != value)
                {
                    autoReverse = value;
                    Refresh();
                }
            }
        }
        protected VirtualImageButton()
        {
        }
        public VirtualImageButton(int left, int top, int width, int height, int radius)
            : base(left, top, width, height, radius)
        {
        }

        #region Properties

        /// <summary>
        /// This image is displayed in the upper left corner of the button
        /// when the button status is normal.
        /// </summary>
        private Image normalImage = null;
        /// <summary>
        /// When the mouse pointer move to the button client,
        /// button would display this image
        /// </summary>
        private Image enabledImage = null;
        /// <summary>
        /// This image is displayed in the upper left corner of the button
        /// when the button status is active
        /// </summary>
        private Image activeImage = null;
        /// <summary>
        /// The current status of the button.
        /// when the button's mouse status is Down, User can change the Button Status.
        /// </summary>
        private ButtonStatus buttonStatus = ButtonStatus.Normal;
        /// <summary>
        /// The left coordinate of the text displayed in the button(relative to the button)
        /// </summary>
        private int textLeft = 35;
        /// <summary>
        /// The gap between the text displayed in the button and the button's right
        /// </summary>
        private int textRightGap = 20;
        /// <summary>
        /// the foreground color of the text displayed in the button when the button status is Active
        /// </summary>
        private Color activedForeColor = Color.White;
        /// <summary>
        /// Whether the background image is reverse by the language property
        /// </summary>
        private bool autoReverse = true;

        #endregion

        #region Override Functions

        /// <summary>
        /// The image replaces the gradient face. When there is no image for the current state,
        /// DrawImageAndText falls back to the base gradient painting.
        /// </summary>
        public override void OnPaint(Graphics g)
        {
            if (!Visible)
            {
                return;
            }

            DrawBackground(g);

            if (!Enabled)
            {
                DrawInvalidStatus(g);
            }
            else if (MouseStatus == MouseStatus.In && EnabledImage != null && buttonStatus == ButtonStatus.Normal)
            {
                // The hover image is used only while ButtonStatus is Normal. An Active button
                // keeps ActiveImage even while hovered.
                DrawImageAndText(g, EnabledImage, ForeColor);
            }
            else
            {
                DrawImageAndText(g, (ButtonStatus == ButtonStatus.Normal) ? NormalImage : ActiveImage
                    , (ButtonStatus == ButtonStatus.Normal) ? ForeColor : ActivedForeColor);
            }
        }
        /// <summary>
        /// A hook for subclasses. It is painted before the image and text, and does nothing here.
        /// </summary>
        protected virtual void DrawBackground(Graphics g)
        {
        }
        /// <summary>
        /// Paint the button when the button is invalid.
        /// </summary>
        /// <param name="g">the graphics object to which the button paint on</param>
        private void DrawInvalidStatus(Graphics g)
        {
            // Without a NormalImage, the disabled look comes from the base class, which paints
            // with the invalid colors.
            if (NormalImage == null)
            {
                base.OnPaint(g);
                return;
            }

            // A copy is greyed so the caller's NormalImage is never changed. The 125-alpha light
            // grey wash gives the disabled look.
            Image tempImage = new Bitmap(NormalImage);
            Graphics imageG = Graphics.FromImage(tempImage);

            using (SolidBrush b = new SolidBrush(Color.FromArgb(125, Color.LightGray)))
            {
                imageG.FillRectangle(b, 0, 0, tempImage.Width, tempImage.Height);
            }
            imageG.Flush();
            imageG.Dispose();
            DrawImageAndText(g, tempImage, ForeColor);
            tempImage.Dispose();
        }
        /// <summary>
        /// draw the background image and the text.
        /// </summary>
        /// <param name="g">the graphics object to which the button paint on</param>
        /// <param name="img">the background image</param>
        /// <param name="fontColor">the foreground color of the text</param>
        private void DrawImageAndText(Graphics g, Image img, Color fontColor)
        {
            LanguageFeatures lf = LanguageConfig.GetCurrentLanguageFeatures();
            if (img != null)
            {
                int imageX;
                int imageY;
                int boundW;//the width of the image bound
                int boundH;//the height of the image bound
                {
                    imageX = Left;
                    imageY = Top;
                    // The image is drawn from the top-left corner, not centred, and is cut down to
                    // the button size on each axis.
                    boundW = img.Width > Width ? Width : img.Width;
                    boundH = img.Height > Height ? Height : img.Height;
                }
                // The image is mirrored only in right-to-left layouts and only while AutoReverse
                // is set. Text placement follows the layout mode either way.
                if (lf != null && lf.LayoutMode == LayoutMode.RightToLeft && AutoReverse)
                {
                    Bitmap bmp = new Bitmap(img);
                    bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    g.DrawImage(bmp, imageX, imageY, boundW, boundH);
                    bmp.Dispose();
                }
                else
                {
                    g.DrawImage(img, imageX, imageY, boundW, boundH);
                }
            }
            else
            {
                // Falling back to the base painting also draws its own text and image. The return
                // skips the text block below so the text is not drawn twice.
                base.OnPaint(g);
                return;
            }

            if (!string.IsNullOrEmpty(Text))
            {
                using (SolidBrush b = new SolidBrush(fontColor))
                {
                    // Text sits one pixel lower in every state except enabled hover. Hover draws
                    // it flush with the top.
                    int divert = 1;
                    if (Enabled && MouseStatus == MouseStatus.In)
                    {
                        divert = 0;
                    }
                    //use (0,0) as the standard coordinate system point to draw the client rectangle
                    Rectangle rec = new Rectangle(TextLeft + Left, divert + Top, Width - TextLeft - TextRightGap, Height - 2);
                    StringFormat str = new StringFormat();
                    if (lf != null && lf.LayoutMode == LayoutMode.RightToLeft)//from right to left
                    {
                        // Right-to-left swaps the margins. TextRightGap becomes the left inset,
                        // and the text is aligned to the far edge.
                        rec = new Rectangle(TextRightGap + Left, divert + Top, Width - TextLeft - TextRightGap, Height - 2);
                        str.Alignment = StringAlignment.Far;
                    }
                    else
                    {
                        str.Alignment = StringAlignment.Near;
                    }
                    str.LineAlignment = StringAlignment.Center;
                    g.DrawString(Text, Font, b, rec, str);
                }
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Occurs when the button status changed
        /// </summary>
        public event EventHandler ButtonStatusChanged;
        /// <summary>
        /// Raises the ButtonStatusChanged event
        /// </summary>
        /// <param name="e">Specified event argument</param>
        protected virtual void OnButtonStatusChanged(EventArgs e)
        {
            if (ButtonStatusChanged != null)
            {
                ButtonStatusChanged(this, e);
            }
        }
        /// <summary>
        /// Occurs before the button status changed
        /// </summary>
        public event CancelEventHandler BeforeButtonStatusChanged;
        /// <summary>
        /// Raises the BeforeButtonStatusChanged event
        /// </summary>
        /// <param name="e">Specified event argument</param>
        protected virtual void OnBeforeButtonStatusChanged(CancelEventArgs e)
        {
            if (BeforeButtonStatusChanged != null)
            {
                BeforeButtonStatusChanged(this, e);
            }
        }
        #endregion

        #region internal Functions

        /// <summary>
        /// Set the button status to the specified status exactly
        /// </summary>
        /// <param name="status">the button status</param>
        internal void SetStatusUnChanged(ButtonStatus status)
        {
            // The field is set directly, so BeforeButtonStatusChanged cannot veto it and
            // ButtonStatusChanged is not raised. Only a repaint happens.
            buttonStatus = status;
            Refresh();
        }

        #endregion
    }
}
