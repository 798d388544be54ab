/*
 * Extends the rounded ArcPanel with a filled title band across its top and a caption drawn inside
 * it, which can be taken from a localization key. OnPaint lets ArcPanel draw the border, then
 * fills the band inside it and draws Text. The text is aligned to the far side when the language
 * uses right layout mode. DisplayRectangle excludes the border and the band, so docked or laid-out
 * children stay below the title.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using RenleVik;


namespace ValnoLia.U4.Controls
{
    public class TitlePanel : ArcPanel, ILocalization
    {
        private Color titleBackColor = Color.FromArgb(136, 173, 0);
        private int titleHeight = 28;
        private String m_languagekey = null;

        /// <summary>
        /// 韜⇓悵湔ど埭爵
        /// </summary>
        public TitlePanel()
        {
            base.ForeColor = Color.White;
            // Sets the default caption colour and font that OnPaint uses.
            base.Font = new System.Drawing.Font("Trebuchet MS", 10.5F, FontStyle.Bold);
        }       

        /// <summary>
        /// 梑尨悵湔⺼堤颯
        /// </summary>
        public Color TitleBackColor
        {
            get { return titleBackColor; }
            set
            {
                if (titleBackColor != value)
                {
                    titleBackColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 梑尨悵湔
        /// </summary>
        public int TitleHeight
        {
            get { return titleHeight; }
            set
            {
                if (titleHeight != value)
                {
                    titleHeight = value;
                    // The new height is used by both OnPaint and DisplayRectangle.
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 韜埭猜＋
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Repaints only when the text actually changes.
                if (base.Text != value)
                {
                    base.Text = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 韜埭猜＋俋＋
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 韜埭猜＋  
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 斧悵湔悵湔倱硦
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                // Insets by BorderWidth + 1 on each side plus Padding, and by TitleHeight at the
                // top: Width 300, Height 200, BorderWidth 2, TitleHeight 28 and no padding give
                // (3, 31, 294, 166).
                return new Rectangle(BorderWidth + 1 + Padding.Left, TitleHeight + BorderWidth + 1 + Padding.Top,
                        Width - (BorderWidth + 1) * 2 - Padding.Left - Padding.Right,
                        Height - (BorderWidth + 1) * 2 - TitleHeight - Padding.Top - Padding.Bottom);
            }
        }

        /// <summary>
        /// 笭⺼悵湔
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The band starts inside the border at BorderWidth + 1, spans the inner width and is
            // TitleHeight tall; it is filled after base.OnPaint has drawn the border.
            GraphicsPath path = ArcRegion.GetUpArcRegion(new Rectangle(BorderWidth + 1, BorderWidth + 1, this.Width - (BorderWidth + 1) * 2, TitleHeight), Radius);

            using (SolidBrush sb = new SolidBrush(TitleBackColor))
            {
                e.Graphics.FillPath(sb, path);
            }

            using (SolidBrush sb = new SolidBrush(ForeColor))
            {
                StringFormat formosition = new StringFormat();

                LanguageFeatures curlanguage = LanguageConfig.GetCurrentLanguageFeatures();
                if (curlanguage != null && curlanguage.LayoutMode == LayoutMode.right)
                {
                    formosition.Alignment = StringAlignment.Far;
                }
                else
                {
                    formosition.Alignment = StringAlignment.Near;
                }
                formosition.LineAlignment = StringAlignment.Center;

                // Text gets 12 pixels beyond the border on each side, so Width 300 with
                // BorderWidth 2 leaves 300 - 30 = 270 pixels. Wider text is drawn once with a font
                // 0.5 point smaller, so very long text may still not fit the band.
                int textwidth = (int) e.Graphics.MeasureString(Text, Font).Width;
                if (textwidth > (Width - ((BorderWidth + 1 + 12) * 2)))
                {
                    Font fonts = new Font(Font.FontFamily, Font.Size - (float) 0.5, Font.Style);
                    e.Graphics.DrawString(Text, fonts, sb, new Rectangle(BorderWidth + 1 + 12, 
                            BorderWidth + 1, this.Width - (BorderWidth + 1 + 12) * 2, TitleHeight), formosition);
                }
                else
                {
                    e.Graphics.DrawString(Text, Font, sb, new Rectangle(BorderWidth + 1 + 12, 
                            BorderWidth + 1, this.Width - (BorderWidth + 1 + 12) * 2, TitleHeight), formosition);
                }
            }
        }

        [DefaultValue("")]
        [Category("Localization Key")]
        [Description("扢离嗣逄晟腔Key")]
        public string LanguageKey
        {
            get
            {
                return m_languagekey;
            }

            set
            {
                m_languagekey = value;
                // Passes null event args, which base.OnTextChanged forwards to TextChanged
                // subscribers.
                OnTextChanged(null);
            }
        }

        public void FillLanguage(object value)
        {
            // Null or empty results leave Text unchanged.
            if (value != null && value.ToString().Length > 0)
            {
                Text = value.ToString();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // While a key is set, each text change triggers a lookup, so a non-empty localized
            // string replaces any Text assigned directly; a null key leaves Text as it was
            // assigned.
            if (m_languagekey != null)
            {
                FillLanguage(LanguageManager.Instance.GetKeyStr(m_languagekey));
            }
            base.OnTextChanged(e);
        }
    }
}
