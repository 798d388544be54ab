/*
 * A custom-drawn button that paints a three-stop vertical gradient, a top highlight band, a border
 * and centred text inside a rounded outline, and adds a translucent grey veil when disabled. Mouse
 * handlers move MouseStatus through Out, In and Down, and the Click event is raised only when the
 * press began as a left-button Down. Text can come from a localisation key through
 * LanguageManager. When the current language uses a right-to-left layout, the button mirrors its
 * first recorded location across its parent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using RenleVik;
namespace ValnoLia.U4.Controls
{
    public class PPSButton : Control,ILocalization,IControlLayout
    {
        public PPSButton()
        {
            // SupportsTransparentBackColor must be enabled before BackColor is set to Transparent
            // below, or WinForms rejects that colour.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.Width = 70;
            this.Height = 36;
            this.Font = new Font("Trebuchet MS", 10.5F, FontStyle.Bold);
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;  
            // Builds the Region and drawing path for the 70x36 default size.
            this.ResetClient();
        }

        #region -- private attributes --
        /// <summary>
        /// Fill colour of the highlight band that DrawBackground paints over the upper part.
        /// </summary>
        private Color hightColor = Color.White;
        private Color lightColor = Color.FromArgb(253,253,253);
        private Color middleColor = Color.FromArgb(214, 214, 214);
        private Color deepColor = Color.FromArgb(200, 200, 200);
        private int radius = 8;
        private GraphicsPath clientBound;
        private int borderWidth = 2;
        private Color borderColor= Color.FromArgb(115,155,30);
        /// <summary>
        /// Starts as Out; only the mouse handlers change it, and each change repaints.
        /// </summary>
        private MouseStatus mouseStatus = MouseStatus.Out;
        #endregion

        #region -- public attributes --
        public Color HightColor
        {
            get { return this.hightColor; }
            set
            {
                if (this.hightColor != value)
                {
                    this.hightColor = value;
                    Invalidate();
                }
            }
        }
        public Color LightColor
        {
            set
            {
                if (!this.lightColor.Equals(value))
                {
                    this.lightColor = value; Invalidate();
                }
            }
            get { return this.lightColor; }
        }
        public Color MiddleColor
        {
            set
            {
                if (!this.middleColor.Equals(value))
                {
                    this.middleColor = value; Invalidate();
                }
            }
            get { return this.middleColor; }
        }
        public Color DeepColor
        {
            set
            {
                if (!this.deepColor.Equals(value))
                {
                    this.deepColor = value; Invalidate();
                }
            }
            get { return this.deepColor; }
        }

        [DefaultValue(8)]
        public int Radius
        {
            get { return this.radius; }
            set
            {
                if (this.radius != value)
                {
                    this.radius = value;
                    this.ResetClient();
                }
            }
        }
        protected GraphicsPath ClientBound
        {
            get { return this.clientBound; }
        }
        [DefaultValue(2)]
        public int BorderWidth
        {
            get { return this.borderWidth; }
            set
            {
                if (this.borderWidth != value)
                {
                    this.borderWidth = value;
                    this.Invalidate();
                }
            }
        }
        public Color BorderColor
        {
            get { return this.borderColor; }
            set
            {
                if (borderColor != value)
                {
                    borderColor = value;
                    this.Invalidate();
                }
            }
        }
        protected MouseStatus MouseStatus
        {
            get { return this.mouseStatus; }
            set
            {
                if (this.mouseStatus != value)
                {
                    this.mouseStatus = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Repaints only when the value differs. Because setting the same looked-up string does
        /// nothing here, the localisation refill in OnTextChanged does not loop.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                if (base.Text != value)
                {
                    base.Text = value;
                    this.Invalidate();
                }
            }
        }

        #endregion

        #region -- protected methods --

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            this.DrawBackground(g);//绘制背景
            this.DrawBorder(g);//绘制边框
            this.DrawText(g);//绘制文本
            // The veil is drawn last with alpha 100 of 255, so all earlier layers show through
            // dimmed.
            if (!this.Enabled)//按钮禁用
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, 144, 144, 144)))
                {
                    g.FillPath(brush, this.ClientBound);
                }
            }
        }

        /// <summary>
        /// Derived classes can override this fill. Gradient stops sit at 0, 0.75 and 1.0 of the
        /// height, so MiddleColor falls at y 27 for the default height of 36.
        /// </summary>
        protected virtual void DrawBackground(Graphics g)
        {
            #region -- 绘制背景渐变 --

            using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, this.LightColor, this.DeepColor, LinearGradientMode.Vertical))
            {
                brush.InterpolationColors = new ColorBlend()
                {
                     Colors = new Color[] { this.LightColor, this.MiddleColor, this.DeepColor },
                    Positions = new float[] { 0.00f, 0.75f, 1.0f }
                };
                g.FillPath(brush, this.ClientBound);
            }
            #endregion

            #region -- 绘制按钮上方的高亮 --
            // For Height 36, height = 36*4/5 = 28 in integer maths, so the band rectangle is
            // 2,2,66,14 for Width 70, and the full 28 is passed to ArcRegion.GetDownArcRegion.
            int height = this.Height * 4 / 5;
            Rectangle rect = new Rectangle(2, 2, this.Width - 4, height / 2);
            GraphicsPath path = ArcRegion.GetDownArcRegion(rect, height);
            using (SolidBrush brush = new SolidBrush(this.HightColor))
            {
                g.FillPath(brush, path);
            }
            #endregion
        }

        protected virtual void DrawBorder(Graphics g)
        {
            using (Pen pen = new Pen(this.BorderColor, this.BorderWidth))
            {
                g.DrawPath(pen, this.ClientBound);
            }
        }

        protected virtual void DrawText(Graphics g)
        {
            // Nothing is drawn for null or empty Text.
            if (string.IsNullOrEmpty(this.Text)) return;
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                // Hovering while enabled lifts the text one pixel (top 1 instead of 2), and a
                // pressed button goes back to 2. The default 70x36 size gives a 4,2,62,34 box.
                int offset = 2;
                if (Enabled && this.MouseStatus == MouseStatus.In) offset = 1;
                Rectangle rect = new Rectangle(4, offset, this.Width - 8, this.Height - 2);
                StringFormat format =new StringFormat(){Alignment=StringAlignment.Center,LineAlignment=StringAlignment.Center};
                g.DrawString(this.Text, Font, brush, rect, format);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // All four mouse handlers do nothing while disabled, so MouseStatus keeps the value it
            // had when the button was disabled.
            if (!this.Enabled) return;
            this.MouseStatus = MouseStatus.In;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!this.Enabled) return;
            this.MouseStatus = MouseStatus.Out;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (!this.Enabled) return;
            // Only the left button sets Down, and OnClick requires Down.
            if (mevent.Button == MouseButtons.Left)
                this.MouseStatus = MouseStatus.Down;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!this.Enabled) return;
            // Releasing inside the bounds returns to In (hover); releasing outside gives Out.
            this.MouseStatus = (ClientRectangle.Contains(e.Location))?MouseStatus.In:MouseStatus.Out;
        }

        /// <summary>
        /// WinForms raises Click before MouseUp, so a left press still reads Down here and the
        /// event is passed on. A right-button click, or any click that did not start with a left
        /// MouseDown, is dropped. Focus is taken in every case.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            this.Focus();
            if (this.MouseStatus == MouseStatus.Down)
                base.OnClick(e);
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.ResetClient();
        }
        #endregion

        #region -- private methods --
        /// <summary>
        /// Full-size path first becomes the Region that clips the control, then a path inset one
        /// pixel per side is kept for painting; this method does not repaint on its own.
        /// </summary>
        private void ResetClient()
        {
            this.clientBound = ArcRegion.GetArcRegion(new Rectangle(0, 0,this.Width,this.Height), this.Radius);
            this.Region = new Region(this.ClientBound);
            this.clientBound = ArcRegion.GetArcRegion(new Rectangle(1, 1, this.Width-2, this.Height-2), this.Radius);
        }
        #endregion

        /// <summary>
        /// Null means no localisation; any non-null key, even an empty one, triggers a lookup on
        /// each text change.
        /// </summary>
        string m_languagekey;
        [Description("扢离嗣逄晟腔Key"), DefaultValue(""), Category("Localization Key")]
        public string LanguageKey
        {
            get
            {
                return m_languagekey;
            }
            set
            {
                m_languagekey = value;
                // Forces an immediate lookup; TextChanged handlers receive null EventArgs from
                // this call.
                OnTextChanged(null);
            }
        }
        /// <summary>
        /// A null or empty lookup result leaves the current Text as it is.
        /// </summary>
        public void FillLanguage(object value)
        {
            if (value != null && value.ToString().Length > 0)
                this.Text = value.ToString();
        }

        /// <summary>
        /// While a key is set, every Text change is followed by a lookup that overwrites Text with
        /// the keyed string when that string is non-empty, so direct Text assignments do not stick.
        /// The refill raises this method once more, and that pass stops at the unchanged-Text check
        /// in the Text setter.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (m_languagekey != null)
            {
                FillLanguage(RenleVik.LanguageManager.Instance.GetKeyStr(m_languagekey));
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// True until the first location change has triggered a layout pass; callers can set it
        /// back to true to allow another pass.
        /// </summary>
        private bool setLocation = true;
        public bool SetLocation
        {
            get { return setLocation; }
            set { setLocation = value; }
        }

        /// <summary>
        /// Anchor position in left-to-right terms; Point.Empty (0,0) means no anchor has been
        /// recorded yet.
        /// </summary>
        private Point preLocation = Point.Empty;
        private Point PreLocation
        {
            get { return preLocation; }
            set { preLocation = value; }
        }

        /// <summary>
        /// Hides Control.Location, so only assignments through a PPSButton-typed reference record
        /// the anchor. The first value other than (0,0) is kept, and later moves do not change it.
        /// </summary>
        public new Point Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                if (PreLocation.Equals(Point.Empty))
                {
                    PreLocation = value;
                }
                base.Location = value;
            }
        }
        /// <summary>
        /// Restores the anchor and left-to-right reading order; does nothing without a recorded
        /// anchor or a parent.
        /// </summary>
        public void LeftLayout()
        {
            Point old_loc = PreLocation;
            if (!old_loc.Equals(Point.Empty) && Parent != null)
            {
                Location = new Point(PreLocation.X, PreLocation.Y);
                RightToLeft = RightToLeft.No;
            }
        }
        public void RightLayout()
        {
            Point old_loc = PreLocation;
            if (!old_loc.Equals(Point.Empty) && Parent != null)
            {
                // Mirrors across the parent: parent width 400, anchor X 20 and Width 70 give X =
                // 310, with the same Y.
                Location = new Point(Parent.Size.Width - PreLocation.X - Width, PreLocation.Y);
                RightToLeft = RightToLeft.Yes;
            }
        }
        /// <summary>
        /// If there are no current language features, or the mode is neither of the two handled
        /// here, the position stays as it is.
        /// </summary>
        public void LayoutMySelf()
        {
            LanguageFeatures m_language = null;
            m_language = LanguageConfig.GetCurrentLanguageFeatures();
            if (m_language != null)
            {
                switch (m_language.LayoutMode)
                {
                    case LayoutMode.LeftLayout:

                        LeftLayout();
                        break;

                    case LayoutMode.RightLayout:

                        RightLayout();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces the anchor directly for the next layout pass; passing (0,0) resets it to
        /// unrecorded.
        /// </summary>
        public void ChangePreLocation(Point pt)
        {
            preLocation.X = pt.X;
            preLocation.Y = pt.Y;
        }

        #region override methond

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            LayoutMySelf();
        }

        /// <summary>
        /// Only the first location change lays the button out; the flag is cleared after
        /// LayoutMySelf, so later moves are not mirrored again.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            if (SetLocation)
            {
                LayoutMySelf();
                SetLocation = false;
            }
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Mirrored X depends on Width, so each size change lays the button out again.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutMySelf();
        }
        #endregion
    }
}
