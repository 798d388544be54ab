/*
 * Draws a clickable control entirely by hand. The background picture is picked from the normal,
 * hover and active images by the enabled flag, the mouse position and a two-value status, and the
 * text is drawn over it inside left and right margins. Left presses toggle the status through a
 * cancelable before-event and an after-event. A language key pulls the text from the shared
 * language manager. The current language's layout mode decides whether the picture is mirrored,
 * the text right-aligned and the control moved to the mirrored spot of its first recorded
 * location. Setters that change visible state only invalidate, so drawing waits for OnPaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenleVik;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// ImageButton is a button control using different image as background in different status.
    /// </summary>
    public class ImageButton : Control, ILocalization, IControlLayout
    {
        /// <summary>
        /// Backgrounds for the three visual states. A null image means no picture is drawn for that
        /// state, but the text is still drawn.
        /// </summary>
        private Image normalImage;
        private Image mouseEntryImage;
        private Image activeImage;

        /// <summary>
        /// Two-value status that left presses toggle. It is protected so an overriding ButtonStatus
        /// property can store into it directly.
        /// </summary>
        protected ButtonStatus buttonStatus;
        /// <summary>
        /// Whether the pointer is over the control. Only In and Out are set here, and they pick the
        /// hover image and the one-pixel text shift.
        /// </summary>
        private MouseStatus mouseStatus = MouseStatus.Out;
        /// <summary>
        /// Text margins in pixels. With the default width of 150 the text box is 150 - 35 - 20 = 95
        /// pixels wide.
        /// </summary>
        private int textLeft = 35;
        private int textRightGap = 20;

        /// <summary>
        /// Text color while the status is Active; ForeColor is used otherwise.
        /// </summary>
        private Color activedForeColor = Color.White;
        private bool autoReverse = true;

        /// <summary>
        /// Initialize the ImageButton
        /// </summary>
        public ImageButton()
        {
            //设置样式（支持完全透明，创建自定义控件，双缓冲）
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The transparency style set above has to come before the Transparent BackColor
            // assignment below, since WinForms rejects a transparent back color without it.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            //设置控件宽度
            Width = 150;
            //设置控件高度
            Height = 45;
            //使用双缓冲
            DoubleBuffered = true;
            //设置透明背景
            BackColor = Color.Transparent;
        }

        #region 按钮背景图片的属性设置

        /// <summary>
        /// Define the background image in the normal status
        /// </summary>
        [Category("ImageButton"),
		Description("Define the background image in the normal status"),
        DefaultValue(null)]
        public Image NormalImage
        {
            get
            {
                return normalImage;
            }
            set
            {
                // References are compared, so assigning the same Image object again does not
                // repaint even if its pixels were edited.
                if (normalImage != value)
                {
                    normalImage = value;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Define the background image when the mouse entrance
        /// </summary>
        [Category("ImageButton"),
		Description("Define the background image when the mouse entrance"),
        DefaultValue(null)]
        public Image MouseEntryImage
        {
            get
            {
                return mouseEntryImage;
            }
            set
            {
                if (mouseEntryImage != value)
                {
                    mouseEntryImage = value;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Define the background image in the active status
        /// </summary>
        [Category("ImageButton"),
		Description("Define the background image in the active status"),
        DefaultValue(null)]
        public Image ActiveImage
        {
            get
            {
                return activeImage;
            }
            set
            {
                if (activeImage != value)
                {
                    activeImage = value;

                    Invalidate();
                }
            }
        }

        #endregion

        /// <summary>
        /// Define the current status of the button
        /// </summary>
        [Category("ImageButton"),
		Description("Define the current status of the button"),
        DefaultValue(typeof(ButtonStatus), "Normal")]
        public virtual ButtonStatus ButtonStatus
        {
            get
            {
                return buttonStatus;
            }
            set
            {
                // Setting the current value again does nothing and raises no events.
                if (buttonStatus != value)
                {
                    //触发事件，供用户在状态改变前进行相关处理
                    CancelEventArgs e = new CancelEventArgs(false);
                    // Handlers still see the old status because the field is written only after
                    // they return. Setting Cancel leaves everything untouched, including the
                    // cursor.
                    OnBeforeButtonStatusChanged(e);

                    //如提出取消，则直接返回
                    if (e.Cancel)
                    {
                        return;
                    }

                    buttonStatus = value;
                    // The cursor follows the status: a hand in Normal and an arrow in any other
                    // status.
                    if (buttonStatus == ButtonStatus.Normal)
                    {
                        Cursor = Cursors.Hand;
                    }
                    else
                    {
                        Cursor = Cursors.Arrow;
                    }
                    // The repaint is requested before the after-event, so handlers that read
                    // ButtonStatus already see the new value.
                    Invalidate();

                    //改变状态后触发事件
                    OnButtonStatusChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Repaints only when the value changes. It is set from the mouse enter and leave handlers.
        /// </summary>
        protected MouseStatus MouseStatus
        {
            get
            {
                return mouseStatus;
            }
            set
            {
                if (mouseStatus != value)
                {
                    mouseStatus = value;

                    Invalidate();
                }
            }
        }

        #region 按钮文字的属性设置

        /// <summary>
        /// Define the left coordinate of the text in the control 
        /// </summary>
        [Category("ImageButton"),
		Description("Define the left coordinate of the text in the control"),
        DefaultValue(35)]
        public int TextLeft
        {
            get { return textLeft; }
            set
            {
                // The new margin is kept only if it is non-negative and leaves room for the right
                // gap. With Width 150 and TextRightGap 20, values 0 to 129 are accepted and
                // anything else is ignored silently. The check uses the width at the time of
                // setting and is not rerun on resize.
                if (textLeft != value && value >= 0 && value < Width - TextRightGap)
                {
                    textLeft = value;

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Define the gap between the text and the right side of the control
        /// </summary>
        [Category("ImageButton"),
		Description("Define the gap between the text and the right side of the control"),
        DefaultValue(20)]
        public int TextRightGap
        {
            get { return textRightGap; }
            set
            {
                // Same rule from the other side: with Width 150 and TextLeft 35, the gap may be 0
                // to 114.
                if (textRightGap != value && value >= 0 && value < Width - TextLeft)
                {
                    textRightGap = value;

                    Invalidate();
                }
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // OnTextChanged below calls FillLanguage, which assigns Text again. This equality
                // check ends that round trip after one pass.
                if (base.Text != value)
                {
                    base.Text = value;

                    Invalidate();
                }
            }
        }

        #endregion

        /// <summary>
        /// Define the fore color of the text when the button status is actived
        /// </summary>
        [Category("ImageButton"),
		Description("Define the fore color of the text when the button status is actived")]
        public Color ActivedForeColor
        {
            get
            {
                return activedForeColor;
            }
            set
            {
                if (activedForeColor != value)
                {
                    activedForeColor = value;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Whether the background image is reverse by the language property
        /// </summary>
        [Category("ImageButton"),
		Description("Whether the background image is reverse by the language property"),
        DefaultValue(true)]
        public bool AutoReverse
        {
            get
            {
                return autoReverse;
            }
            set
            {
                if (autoReverse != value)
                {
                    autoReverse = value;

                    Invalidate();
                }
            }
        }

        #region 重写的普通事件方法

        /// <summary>
        /// Occupy when paint the control
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base call raises the Paint event before the button draws, so anything handlers
            // draw ends up under the images.
            base.OnPaint(e);

            //绘制背景
            DrawBackground(e.Graphics);

            //如果禁用了则绘制禁用状态
            if (!Enabled)
            {
                DrawInvalidStatus(e.Graphics);
            }
            //否则依状态绘制相应图像
            else
            {
                // The hover image is used only for an enabled button in Normal status that has a
                // hover image set. An Active button under the pointer still shows ActiveImage and
                // ActivedForeColor.
                if (MouseStatus == MouseStatus.In && MouseEntryImage != null && ButtonStatus == ButtonStatus.Normal)
                {
                    DrawImageAndText(e.Graphics, MouseEntryImage, ForeColor);
                }
                else
                {
                    DrawImageAndText(e.Graphics, ButtonStatus == ButtonStatus.Normal ? NormalImage : ActiveImage,
                                     ButtonStatus == ButtonStatus.Normal ? ForeColor : ActivedForeColor);
                }
            }
        }

        /// <summary>
        /// Child class can override this method to draw their background
        /// </summary>
        /// <param name="g">Draw graphics</param>
        protected virtual void DrawBackground(Graphics g)
        {
        }

        /// <summary>
        /// Draw invalid ststus
        /// </summary>
        /// <param name="g">Draw graphics</param>
        protected virtual void DrawInvalidStatus(Graphics g)
        {
            // Without a normal image the disabled state draws nothing at all, not even the text.
            if (NormalImage == null)
            {
                return;
            }

            // A copy is tinted so that NormalImage itself stays unchanged. The copy is disposed
            // after drawing.
            Image img = new Bitmap(NormalImage);
            using (Graphics g2 = Graphics.FromImage(img))
            {
                // 1 * 125 gives an alpha of 125 out of 255, so a roughly half-opaque light gray
                // covers the whole copy.
                using (SolidBrush sb = new SolidBrush(Color.FromArgb(1 * 125, Color.LightGray)))
                {
                    g2.FillRectangle(sb, 0, 0, img.Width, img.Height);
                }

                g2.Flush();
            }

            DrawImageAndText(g, img, ForeColor);
            img.Dispose();
        }

        /// <summary>
        /// Draw the image and the text
        /// </summary>
        /// <param name="g">Draw graphics</param>
        /// <param name="img">Draw image</param>
        /// <param name="fontColor">Text color</param>
        protected void DrawImageAndText(Graphics g, Image img, Color fontColor)
        {
            //按照当前语言首选项设置及AutoReverse属性绘制背景图
            LanguageFeatures lf = RenleVik.LanguageConfig.GetCurrentLanguageFeatures();
            // The image is drawn at its own pixel size from the top-left corner and is not
            // stretched to the control. Parts beyond the control are clipped, and a smaller image
            // leaves the rest uncovered.
            if (img != null)
            {
                // Mirroring needs both a right-to-left language and AutoReverse. A null language
                // feature set counts as left-to-right.
                if (lf != null && lf.LayoutMode == LayoutMode.RightToLeft && AutoReverse)
                {
                    // A flipped copy is drawn so the caller's image is not flipped in place.
                    Bitmap bmp = new Bitmap(img);
                    bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    g.DrawImage(bmp, 0, 0, img.Width, img.Height);
                    bmp.Dispose();
                }
                else
                {
                    g.DrawImage(img, 0, 0, img.Width, img.Height);
                }
            }

            if (!string.IsNullOrEmpty(Text))
            {
                using (SolidBrush drawBrush = new SolidBrush(fontColor))
                {
                    //鼠标移入时文字上移一个像素
                    int extro = 1;
                    // Text normally sits one pixel down at y = 1. It moves up to y = 0 while an
                    // enabled button is hovered.
                    if (Enabled && MouseStatus == MouseStatus.In)
                        extro = 0;

                    // With Width 150, Height 45 and the default margins, the box spans x 35 to 130
                    // at full height.
                    Rectangle rec = new Rectangle(TextLeft, extro, Width - TextLeft - TextRightGap, Height);
                    //根据语言首选项设置绘制的文本格式及区域
                    StringFormat stringFormat = new StringFormat();
                    if (lf != null && lf.LayoutMode == LayoutMode.RightToLeft)
                    {
                        // In right-to-left mode the margins swap sides. The same 95-pixel width
                        // starts at TextRightGap, so with the defaults the box spans x 20 to 115
                        // and the text sits at its right end. Text alignment follows the language
                        // alone, whatever AutoReverse says.
                        rec = new Rectangle(TextRightGap, extro, Width - TextLeft - TextRightGap, Height); 
                        stringFormat.Alignment = StringAlignment.Far;
                    }
                    else
                    {
                        stringFormat.Alignment = StringAlignment.Near;
                    }
                    stringFormat.LineAlignment = StringAlignment.Center;
                    //在垂直方向上总是居中显示
                    g.DrawString(Text, Font, drawBrush, rec, stringFormat);
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // A disabled button ignores hover, so MouseStatus keeps its previous value.
            if (!Enabled)
            {
                return;
            }

            MouseStatus = MouseStatus.In;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // If the button was disabled while hovered, MouseStatus stays In until a later leave
            // while it is enabled.
            if (!Enabled)
            {
                return;
            }

            MouseStatus = MouseStatus.Out;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            if (mevent.Button == MouseButtons.Left)
            {
                if (!Enabled)
                {
                    return;
                }

                // Each left press flips between Normal and Active through the ButtonStatus
                // property. This means a subclass override, the cancel event and the change event
                // all apply.
                ButtonStatus = (ButtonStatus == ButtonStatus.Normal ? ButtonStatus.Active : ButtonStatus.Normal);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Focus is taken before the Click handlers run.
            Focus();
            base.OnClick(e);
        }

        #endregion

        #region 普通的Event处理

        public event EventHandler ButtonStatusChanged;
        /// <summary>
        /// 根据当前状态触发相应的事件
        /// </summary>
        /// <param name="e">自定义事件属性，详解见.NET Framework 类库</param>
        protected virtual void OnButtonStatusChanged(EventArgs e)
        {
            // Raised only after a change that was not canceled.
            if (ButtonStatusChanged != null)
                ButtonStatusChanged(this, e);
        }

        public event CancelEventHandler BeforeButtonStatusChanged;
        /// <summary>
        /// 当对象属性将要发生改变前触发的事件，附加属性允许用户取消将要发生的改变
        /// </summary>
        /// <param name="e">自定义事件属性，详解见.NET Framework 类库</param>
        protected virtual void OnBeforeButtonStatusChanged(CancelEventArgs e)
        {
            // Handlers can set e.Cancel to keep the current status. With no handler attached, the
            // change always proceeds.
            if (BeforeButtonStatusChanged != null)
                BeforeButtonStatusChanged(this, e);
        }

        #endregion

        /// <summary>
        /// Key looked up in the language manager. While it is null, text changes do no lookup.
        /// </summary>
        string m_languagekey;
        [Description("扢离嗣逄晟腔Key"),
        Category("Localization Key"),
        DefaultValue("")]
        public string LanguageKey
        {
            get { return m_languagekey; }
            set
            {
                m_languagekey = value;
                // Raising OnTextChanged runs the lookup for the new key at once and lays the
                // button out again.
                OnTextChanged(null);
            }
        }

        #region ILocalization Members

        public void FillLanguage(object value)
        {
            // A null or empty value leaves Text as it is, but the layout step below still runs.
            if (value != null && value.ToString().Length > 0)
            {
                Text = value.ToString();
            }

            //每次设置了有效的语言之后都根据用户当前的窗体布局首选项对按钮进行一次布局
            LayoutMySelf();
        }

        #endregion

        #region IControlLayout 成员

        protected override void OnTextChanged(EventArgs e)
        {
            // While any key is set, every text change looks the key up and hands the result to
            // FillLanguage. A manual Text assignment is therefore replaced by the manager's value
            // when that value is non-empty.
            if (m_languagekey != null)
            {
                string value = LanguageManager.Instance.GetKeyStr(m_languagekey);
                FillLanguage(value);
            }
            base.OnTextChanged(e);
        }

        #region Location 属性

        /// <summary>
        /// 是否设置进入布局控制的过程
        /// 解决：在设置Location时触发自动布局导致的控件值闪烁
        /// </summary>
        bool setLocation = true;
        /// <summary>
        /// While this is true, the next location change runs LayoutMySelf and then clears the flag.
        /// Only one location change per reset triggers layout.
        /// </summary>
        public bool SetLocation
        {
            set { setLocation = value; }
            get { return setLocation; }
        }

        /// <summary>
        /// 属性记录，为了支持控件在窗体右对齐时Location的正确设置
        /// </summary>
        private Point preLocation = Point.Empty;
        /// <summary>
        /// First location the button was given. It is the left-to-right position that LeftLayout
        /// restores and RightLayout mirrors, and Point.Empty means none has been recorded yet.
        /// </summary>
        private Point PreLocation
        {
            set { preLocation = value; }
            get { return preLocation; }
        }

        /// <summary>
        /// This hides Control.Location rather than overriding it, so only assignments through an
        /// ImageButton-typed reference record PreLocation. Point.Empty is (0,0), so a button placed
        /// at the origin keeps no reference and a later assignment can still set it.
        /// </summary>
        public new Point Location
        {
            set
            {
                if (PreLocation.Equals(Point.Empty))
                    PreLocation = value;
                base.Location = value;
            }
            get
            {
                return base.Location;
            }
        }

        #endregion

        /// <summary>
        /// 按照编码输入顺序设置控件布局
        /// </summary>
        public void LeftLayout()
        {
            // With no recorded location nothing moves. Otherwise the original position is
            // restored, which undoes an earlier RightLayout.
            if (!PreLocation.Equals(Point.Empty))
            {
                if (Parent != null)
                {
                    Location = new Point(PreLocation.X, PreLocation.Y);

                    RightToLeft = RightToLeft.No;
                }
            }
        }

        /// <summary>
        /// 从右向左设置控件布局
        /// </summary>
        public void RightLayout()
        {
            if (!PreLocation.Equals(Point.Empty))
            {
                // Buttons inside a FlowLayoutPanel stay where the panel puts them. The type check
                // is exact, so controls derived from FlowLayoutPanel are still mirrored.
                if (Parent != null && Parent.GetType() != typeof(FlowLayoutPanel))
                {
                    // The left offset is mirrored to the right edge. With a parent 800 wide,
                    // PreLocation.X 50 and Width 150, X becomes 800 - 50 - 150 = 600 and Y is
                    // kept.
                    Location = new Point(Parent.Size.Width - PreLocation.X - Width, PreLocation.Y);

                    RightToLeft = RightToLeft.Yes;
                }
            }
        }

        public void LayoutMySelf()
        {
            LanguageFeatures lf = null;
            lf = LanguageConfig.GetCurrentLanguageFeatures();
            if (lf != null)
            {
                // Other layout modes, and a null feature set, leave the position alone.
                switch (lf.LayoutMode)
                {
                    case LayoutMode.LeftToRight:
                        LeftLayout();
                        break;
                    case LayoutMode.RightToLeft:
                        RightLayout();
                        break;
                }
            }
        }

        /// <summary>
        /// 为了控件某些特殊布局情况下修改其PreLocation
        /// 解决：SubItem在HMenuItem的CollapseContaner之间改变位置时的问题
        /// </summary>
        public void ChangePreLocation(Point pt)
        {
            // Writes the field directly and does not move the control. The new point takes effect
            // at the next LayoutMySelf.
            preLocation.X = pt.X;
            preLocation.Y = pt.Y;
        }
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // RightLayout depends on the parent's width, so a new parent can mean a new position.
            LayoutMySelf();
        }
        protected override void OnLocationChanged(EventArgs e)
        {
            if (SetLocation)
            {
                // Layout runs before the flag is cleared, so a move made by the layout comes back
                // here once more. That second pass computes the same spot, so no further location
                // change follows.
                LayoutMySelf();
                SetLocation = false;
            }
            base.OnLocationChanged(e);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A width change shifts the mirrored X, so size changes rerun the layout.
            LayoutMySelf();
        }

        #endregion

    }
}
