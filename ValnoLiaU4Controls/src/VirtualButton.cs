using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using RenleVik;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Base for buttons painted straight onto a host Control rather than being controls themselves.
    /// Once Parent is set, the button draws itself in the parent's Paint event and works out hover
    /// and press from the parent's mouse events, so several buttons can share one parent.
    /// </summary>
    public abstract class VirtualButton
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="left">x</param>
        /// <param name="top">y</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        /// <param name="radius">the radius of the arc at the corners</param>
        public VirtualButton(int left, int top, int width, int height, int radius)
        {
            // Coordinates are in the parent's client space. Hit tests compare them directly
            // against mouse locations reported by the parent.
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
            this.radius = radius;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        protected VirtualButton()
        {
        }

        #region Properties

        /// <summary>
        /// Each setter below repaints only when the value actually changes. Assigning the same
        /// value again does not trigger a redraw.
        /// </summary>
        private int left, top, width, height;
        /// <summary>
        /// The way the button docks to its container
        /// </summary>
        private DockStyle dock = DockStyle.None;
        /// <summary>
        /// The value is stored and a repaint follows, but nothing shown here uses it for layout.
        /// </summary>
        public DockStyle Dock
        {
            get { return dock; }
            set
            {
                if (dock != value)
                {
                    dock = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The location of the button's x coordinate
        /// </summary>
        public int Left
        {
            get { return left; }
            set
            {
                if (left != value)
                {
                    left = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The location of the button's y coordinate
        /// </summary>
        public int Top
        {
            get { return top; }
            set
            {
                if (top != value)
                {
                    top = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The button's width
        /// </summary>
        public int Width
        {
            get { return width; }
            set
            {
                if (width != value)
                {
                    width = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The button's height
        /// </summary>
        public int Height
        {
            get { return height; }
            set
            {
                if (height != value)
                {
                    height = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// the radius of the arc at the four corners of the circumscribed rectangular of the button.
        /// </summary>
        private int radius = 12;
        /// <summary>
        /// Used both for the corner arcs of ClientBound and to narrow the highlight pie in
        /// DrawBackground.
        /// </summary>
        public int Radius
        {
            get { return radius; }
            set
            {
                if (radius != value)
                {
                    radius = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Define the border size used to paint the border of the button
        /// </summary>
        private int borderSize = 2;
        /// <summary>
        /// The pen width for the border. While the button is pressed the border is drawn one pixel
        /// thicker than this value.
        /// </summary>
        public int BorderSize
        {
            get { return borderSize; }
            set
            {
                if (borderSize != value)
                {
                    borderSize = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The border color of normal status
        /// </summary>
        private Color borderNormalColor = Color.FromArgb(114, 180, 245);
        public Color BorderNormalColor
        {
            get { return borderNormalColor; }
            set
            {
                if (!borderNormalColor.Equals(value))
                {
                    borderNormalColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The border color of active status
        /// </summary>
        private Color borderEnableColor = Color.FromArgb(0, 115, 229);
        public Color BorderEnableColor
        {
            get { return borderEnableColor; }
            set
            {
                if (!borderEnableColor.Equals(value))
                {
                    borderEnableColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The border color of invalid status
        /// </summary>
        private Color borderInvalidColor = Color.FromArgb(201, 202, 202);
        public Color BorderInvalidColor
        {
            get { return borderInvalidColor; }
            set
            {
                if (!borderInvalidColor.Equals(value))
                {
                    borderInvalidColor = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// The deep background color of normal status
        /// </summary>
        private Color normalDeepColor = Color.FromArgb(139, 188, 248);
        public Color NormalDeepColor
        {
            get { return normalDeepColor; }
            set
            {
                if (!normalDeepColor.Equals(value))
                {
                    normalDeepColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The light background color of normal status
        /// </summary>
        private Color normalLightColor = Color.FromArgb(249, 250, 250);
        public Color NormalLightColor
        {
            get { return normalLightColor; }
            set
            {
                if (!normalLightColor.Equals(value))
                {
                    normalLightColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The deep background color of active status
        /// </summary>
        private Color enableDeepColor = Color.FromArgb(47, 93, 195);
        public Color EnableDeepColor
        {
            get { return enableDeepColor; }
            set
            {
                if (!enableDeepColor.Equals(value))
                {
                    enableDeepColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The light background color of active status
        /// </summary>
        private Color enableLightColor = Color.FromArgb(115, 217, 255);
        public Color EnableLightColor
        {
            get { return enableLightColor; }
            set
            {
                if (!enableLightColor.Equals(value))
                {
                    enableLightColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The deep background color of invalid status
        /// </summary>
        private Color invalidDeepColor = Color.FromArgb(204, 204, 204);
        public Color InvalidDeepColor
        {
            get { return invalidDeepColor; }
            set
            {
                if (!invalidDeepColor.Equals(value))
                {
                    invalidDeepColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The light background color of invalid status
        /// </summary>
        private Color invalidLightColor = Color.FromArgb(249, 250, 250);
        public Color InvalidLightColor
        {
            get { return invalidLightColor; }
            set
            {
                if (!invalidLightColor.Equals(value))
                {
                    invalidLightColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The bright color
        /// </summary>
        private Color brightColor = Color.FromArgb(255, 255, 255);
        public Color BrightColor
        {
            get { return brightColor; }
            set
            {
                if (!brightColor.Equals(value))
                {
                    brightColor = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// the image used in the background of the button
        /// </summary>
        private Image image = null;
        /// <summary>
        /// Drawn centred and never scaled up. It only shrinks to the button size on an axis where
        /// it is larger (see GetImageBound).
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            {
                if (image != value)
                {
                    image = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The font used to display the text on the button
        /// </summary>
        private Font font = new Font("SimSun", 9);
        /// <summary>
        /// The shared default is created per instance and is never disposed by this class.
        /// Replacing it does not dispose the old font.
        /// </summary>
        public Font Font
        {
            get { return font; }
            set
            {
                if (font != value)
                {
                    font = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The color used to display the text on the button
        /// </summary>
        private Color foreColor = Color.Black;
        public Color ForeColor
        {
            get { return foreColor; }
            set
            {
                if (!foreColor.Equals(value))
                {
                    foreColor = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The text that is displayed in the button
        /// </summary>
        private string text;
        /// <summary>
        /// string.Compare treats null and null as equal. Setting null over null therefore causes no
        /// repaint.
        /// </summary>
        public virtual string Text
        {
            get { return text; }
            set
            {
                if (string.Compare(text, value) != 0)
                {
                    text = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// One of the StringAlignment values that indicates how the button's caption text should be aligned
        /// </summary>
        private StringAlignment textAlign_Ver = StringAlignment.Center;
        /// <summary>
        /// Despite the name, this value goes to StringFormat.Alignment, which is the horizontal
        /// position in left-to-right text.
        /// </summary>
        public StringAlignment TextAlign_Ver
        {
            get { return textAlign_Ver; }
            set
            {
                if (textAlign_Ver != value)
                {
                    textAlign_Ver = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// One of the StringAlignment values that indicates how the button's caption text should be aligned
        /// </summary>
        private StringAlignment textAlign_Hor = StringAlignment.Center;
        /// <summary>
        /// Despite the name, this value goes to StringFormat.LineAlignment, which is the vertical
        /// position.
        /// </summary>
        public StringAlignment TextAlign_Hor
        {
            get { return textAlign_Hor; }
            set
            {
                if (textAlign_Hor != value)
                {
                    textAlign_Hor = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Whether the button is valid
        /// </summary>
        private bool enabled = true;
        /// <summary>
        /// While false, mouse input is ignored and the face is painted with the invalid colors.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Whether the button is visible
        /// </summary>
        private bool visible = true;
        /// <summary>
        /// While false, painting and mouse handling both return early. Invisible buttons neither
        /// draw nor react.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The current status of mouse
        /// </summary>
        private MouseStatus mouseStatus = MouseStatus.Out;
        /// <summary>
        /// Every change repaints. Subclasses override this to add side effects such as switching
        /// the parent cursor.
        /// </summary>
        protected virtual MouseStatus MouseStatus
        {
            get { return mouseStatus; }
            set
            {
                if (mouseStatus != value)
                {
                    mouseStatus = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// The client rectangle of the button
        /// </summary>
        public virtual Rectangle ClientRectangle
        {
            get
            {
                return new Rectangle(Left, Top, Width, Height);
            }
        }
        /// <summary>
        /// The client boundary of the button
        /// </summary>
        public virtual GraphicsPath ClientBound
        {
            get
            {
                // A new GraphicsPath is built on every call. Callers own the result.
                return ArcRegion.GetArcRegion(new Rectangle(Left, Top, Width, Height), Radius);
            }
        }
        /// <summary>
        /// The control to which the button paints on
        /// </summary>
        private Control parent;
        /// <summary>
        /// Switching parents unhooks all five handlers from the old control before hooking the new
        /// one. The -= ahead of each += keeps a handler from being attached twice, so one event
        /// never runs the button twice.
        /// </summary>
        public virtual Control Parent
        {
            get { return parent; }
            set
            {
                if (parent != value)
                {
                    if (parent != null)
                    {
                        parent.Paint -= new PaintEventHandler(parent_Paint);
                        parent.MouseMove -= new MouseEventHandler(parent_MouseMove);
                        parent.MouseDown -= new MouseEventHandler(parent_MouseDown);
                        parent.MouseUp -= new MouseEventHandler(parent_MouseUp);
                        parent.MouseLeave -= new EventHandler(parent_MouseLeave);
                    }
                    parent = value;
                    // Repaints onto the new parent before the handlers are attached. If the parent
                    // is not created yet, this does nothing.
                    Refresh();
                    if (parent != null)
                    {
                        parent.Paint -= new PaintEventHandler(parent_Paint);
                        parent.Paint += new PaintEventHandler(parent_Paint);
                        parent.MouseMove -= new MouseEventHandler(parent_MouseMove);
                        parent.MouseMove += new MouseEventHandler(parent_MouseMove);
                        parent.MouseDown -= new MouseEventHandler(parent_MouseDown);
                        parent.MouseDown += new MouseEventHandler(parent_MouseDown);
                        parent.MouseUp -= new MouseEventHandler(parent_MouseUp);
                        parent.MouseUp += new MouseEventHandler(parent_MouseUp);
                        parent.MouseLeave -= new EventHandler(parent_MouseLeave);
                        parent.MouseLeave += new EventHandler(parent_MouseLeave);
                    }
                }
            }
        }
        /// <summary>
        /// Any data to associated with the button
        /// </summary>
        private object tag;
        [DefaultValue(null)]
        public virtual object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        #endregion

        #region Virtual Protected Functions

        void parent_Paint(object sender, PaintEventArgs e)
        {
            OnPaint(e.Graphics);
        }
        /// <summary>
        /// Refresh the button
        /// </summary>
        protected virtual void Refresh()
        {
            // CreateGraphics needs a window handle, so nothing happens until the parent is
            // created. Before that, the parent's first Paint event draws the button.
            if (Parent != null && Parent.Created)
            {
                // Invalidate queues a later repaint of the area, while the immediate draw below
                // shows the change at once. The queued Paint event then draws the button a second
                // time.
                Parent.Invalidate(ClientRectangle);
                using (Graphics g = Parent.CreateGraphics())
                {
                    OnPaint(g);
                }
            }
        }
        /// <summary>
        /// Paint the button
        /// </summary>
        /// <param name="g">the graphics object to which the button paints on</param>
        public virtual void OnPaint(Graphics g)
        {
            // Nothing is drawn at all, so whatever the parent painted underneath shows through.
            if (!Visible)
                return;

            g.SmoothingMode = SmoothingMode.HighQuality;
            GraphicsPath gp = ClientBound;
            Rectangle rec = ClientRectangle;

            // The order matters: the fill goes first, then the border over its edge, then the
            // image and text on top.
            DrawBackground(g, gp, rec);
            DrawBorder(g, gp, rec);
            DrawImageAndString(g, gp, rec);
        }
        /// <summary>
        /// Paint the background of the button
        /// </summary>
        /// <param name="g">the graphics object to which the button paints on</param>
        /// <param name="gp">the boundary of the button client</param>
        /// <param name="rec">the rectangle of the button</param>
        protected virtual void DrawBackground(Graphics g, GraphicsPath gp, Rectangle rec)
        {
            // A LinearGradientBrush cannot be built from an empty rectangle. Zero or negative
            // sizes are skipped so the constructor does not throw.
            if (rec.Width <= 0 || rec.Height <= 0)
                return;

            if (!Enabled)
            {
                DrawBackground(g, InvalidDeepColor, InvalidLightColor, gp, rec);
                return;
            }

            switch (MouseStatus)
            {
                case MouseStatus.Out:
                    DrawBackground(g, NormalDeepColor, NormalLightColor, gp, rec);
                    break;
                // Hover and press share the active fill. Only the border width tells them apart.
                case MouseStatus.In:
                case MouseStatus.Down:
                    DrawBackground(g, EnableDeepColor, EnableLightColor, gp, rec);
                    break;
            }
        }
        /// <summary>
        /// Paint the background of the button
        /// </summary>
        /// <param name="g">the graphics object to which the button paints on</param>
        /// <param name="bDeepColor">the deep background color of status</param>
        /// <param name="bLightColor">the light background color of status</param>
        /// <param name="gp">the boundary of the button client</param>
        /// <param name="rec">the rectangle of the button</param>
        private void DrawBackground(Graphics g, Color bDeepColor, Color bLightColor, GraphicsPath gp, Rectangle rec)
        {
            //1. Background
            using (LinearGradientBrush whiteBrush = new LinearGradientBrush(
                    rec, bDeepColor, bLightColor, LinearGradientMode.Vertical))
            {
                g.FillPath(whiteBrush, gp);
            }

            // The gloss pie is narrower than the button by the corner radius plus both borders.
            // Example: width 100, Radius 12, BorderSize 2 gives w = 84, centred with an 8-pixel
            // inset on each side.
            int w = rec.Width - Radius - BorderSize * 2;
            int h = rec.Height / 2;
            if (w <= 0 || h <= 0)
                return;
            // The pie rectangle starts h above the button and is 2h tall. Its lower half, sweep 0
            // to 180 degrees, therefore covers the top half of the face.
            Rectangle pieRec = new Rectangle(rec.X + (rec.Width - w) / 2, rec.Y - h, w, h * 2);
            // The brush rectangle starts one pixel below the pie's centre line. The gloss fades
            // from opaque to transparent over that band.
            using (LinearGradientBrush brightBrush = new LinearGradientBrush(
                new Rectangle(pieRec.X, pieRec.Y + h + 1, w, h),
                Color.FromArgb(255, BrightColor), Color.FromArgb(0, BrightColor), LinearGradientMode.Vertical))
            {
                g.FillPie(brightBrush, pieRec, 0, 180);
            }
        }
        /// <summary>
        /// Draw the border of the button
        /// </summary>
        /// <param name="g">the graphics object to which the button paints on</param>
        /// <param name="gp">the boundary of the button client</param>
        /// <param name="rec">the rectangle of the button</param>
        protected virtual void DrawBorder(Graphics g, GraphicsPath gp, Rectangle rec)
        {
            if (!Enabled)//invalid status
            {
                using (Pen borderPen = new Pen(BorderInvalidColor, borderSize))
                {
                    g.DrawPath(borderPen, gp);
                }
                return;
            }

            switch (MouseStatus)
            {
                case MouseStatus.Out:
                    using (Pen borderPen = new Pen(BorderNormalColor, borderSize))
                    {
                        g.DrawPath(borderPen, gp);
                    }
                    break;
                case MouseStatus.In:
                    using (Pen borderPen = new Pen(BorderEnableColor, borderSize))
                    {
                        g.DrawPath(borderPen, gp);
                    }
                    break;
                case MouseStatus.Down:
                    // The extra pixel of pen width marks the pressed state.
                    using (Pen borderPen = new Pen(BorderEnableColor, borderSize + 1))
                    {
                        g.DrawPath(borderPen, gp);
                    }
                    break;
            }

        }
        /// <summary>
        /// Draw the image and text of the button
        /// </summary>
        /// <param name="g">the graphics object to which the button paints on</param>
        /// <param name="gp">the boundary of the button client</param>
        /// <param name="rec">the rectangle of the button</param>
        protected virtual void DrawImageAndString(Graphics g, GraphicsPath gp, Rectangle rec)
        {
            //draw image
            if (Image != null)
            {
                // Image coordinates are the button's own position, clamped by GetImageBound to the
                // image size.
                g.DrawImage(Image, GetImageBound(Left, Top, Width, Height));
            }

            if (string.IsNullOrEmpty(Text))//draw text
                return;

            // While pressed, the text area is two pixels shorter so centred text moves up by one
            // pixel. The two branches differ only in that height.
            if (MouseStatus == MouseStatus.Down)
            {
                //N50B00008:单击按钮时文字会偏上.
                StringFormat sFormat = new StringFormat();
                sFormat.Alignment = textAlign_Ver;
                sFormat.LineAlignment = textAlign_Hor;
                using (SolidBrush b = new SolidBrush(ForeColor))
                {
                    g.DrawString(Text, Font, b, new Rectangle(rec.X, rec.Y, rec.Width, rec.Height-2), sFormat);
                }
            }
            else
            {
                StringFormat sFormat = new StringFormat();
                sFormat.Alignment = textAlign_Ver;
                sFormat.LineAlignment = textAlign_Hor;
                using (SolidBrush b = new SolidBrush(ForeColor))
                {
                    g.DrawString(Text, Font, b, rec, sFormat);
                }
            }
        }
        /// <summary>
        /// get the bound that the image to be displayed in the button
        /// </summary>
        /// <param name="x">le x coordinate of the button rectangle</param>
        /// <param name="y">le y coordinate of the button rectangle</param>
        /// <param name="w">the width of the button</param>
        /// <param name="h">the height of the button</param>
        /// <returns>the image bound</returns>
        private Rectangle GetImageBound(int x, int y, int w, int h)
        {
            // An axis wider than the image centres the image on it. A narrower axis keeps the
            // button's origin and size, so the image is squeezed. Example: a 100-wide button with
            // a 40-wide image gives x + 30 and width 40.
            if (w > Image.Width)
            {
                x += (w - Image.Width) / 2;
                w = Image.Width;
            }
            if (h > Image.Height)
            {
                y += (h - Image.Height) / 2;
                h = Image.Height;
            }
            return new Rectangle(x, y, w, h);
        }

        void parent_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave();
        }

        void parent_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        void parent_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        void parent_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }
        /// <summary>
        /// This event occurs each time the mouse pointer is moved while it is over the button client.
        /// </summary>
        /// <param name="mevent">the standard mouse event args</param>
        public virtual void OnMouseMove(MouseEventArgs mevent)
        {
            // Disabled or hidden buttons keep their last mouse state until OnMouseLeave or
            // ClearMouseStatus resets it.
            if (!Enabled || !Visible)
            {
                return;
            }

            // The hit test uses the full rectangle, corners included, not the rounded ClientBound
            // path.
            if (ClientRectangle.Contains(mevent.Location))
            {
                if (MouseStatus != MouseStatus.In)
                {
                    MouseStatus = MouseStatus.In;
                }
            }
            else
            {
                if (MouseStatus != MouseStatus.Out)
                {
                    MouseStatus = MouseStatus.Out;
                }
            }
        }
        /// <summary>
        /// This event occurs each time the left mouse button is pressed down while the mouse pointer is over the button client.
        /// </summary>
        /// <param name="mevent">the standard mouse event args</param>
        public virtual void OnMouseDown(MouseEventArgs mevent)
        {
            if (!Enabled || !Visible)
            {
                return;
            }

            if (mevent.Button == MouseButtons.Left && ClientRectangle.Contains(mevent.Location))
            {
                // Click fires on press, not on release. The state is set first, so handlers
                // already see Down.
                MouseStatus = MouseStatus.Down;
                OnClick(EventArgs.Empty);
            }
        }
        /// <summary>
        /// This event occurs each time the left mouse button is released while the mouse pointer is over the client of the button
        /// </summary>
        /// <param name="mevent">the standard mouse event args</param>
        public virtual void OnMouseUp(MouseEventArgs mevent)
        {
            if (!Enabled || !Visible)
            {
                return;
            }

            // A release over the button returns to hover. A release anywhere else returns to Out.
            // No click is raised here.
            if (ClientRectangle.Contains(mevent.Location))
            {
                MouseStatus = MouseStatus.In;
            }
            else
            {
                MouseStatus = MouseStatus.Out;
            }
        }
        /// <summary>
        /// This event occurs each time the mouse pointer moves off the parent control.
        /// </summary>
        public virtual void OnMouseLeave()
        {
            // No Enabled check here, so a disabled button still drops its hover or press state
            // when the pointer leaves the parent.
            if (MouseStatus != MouseStatus.Out)
            {
                MouseStatus = MouseStatus.Out;
            }
        }
        /// <summary>
        /// Clear the current MouseStatus status
        /// </summary>
        /// <param name="refresh">Whether refresh or not</param>
        internal void ClearMouseStatus(bool refresh)
        {
            // With refresh false, the field is written directly. This skips the repaint and any
            // side effects a subclass adds in its MouseStatus override.
            if (refresh)
                MouseStatus = MouseStatus.Out;
            else
                mouseStatus = MouseStatus.Out;
        }

        #endregion

        #region Event

        public event EventHandler Click;
        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }


        #endregion
    }
}
