/*
 * A selectable tile that draws an optional image and a caption inside a rounded outline, and acts
 * as one option of a radio group among its sibling controls. Clicking an item makes it Active and
 * clears Active on each sibling ImageListItem that shares its GroupName. OnPaint reads Active to
 * decide whether to draw the border and a selected background, which is either a
 * SelectBackGroupImage or a vertical three-stop gradient. ResetClient keeps two shapes in step
 * with the size and Radius: the control's Region, built from the full bounds, and the smaller
 * ClientBound path used for drawing. DrawImageAndText places the image and text side by side when
 * Range is Align, and stacks them for any other Range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
    public class ImageListItem : System.Windows.Forms.Control
    {
        /// <summary>
        /// Selection flag read by OnPaint; OnClick sets it on the clicked item and clears it on
        /// active siblings in the same group.
        /// </summary>
        bool m_active;
        bool m_check;
        Image m_image;
        string m_text;
        /// <summary>
        /// Drawing outline, inset one pixel per side by ResetClient; it stays null until
        /// ResetClient first runs.
        /// </summary>
        GraphicsPath clientBound;
        ValignType m_valign;
        AlignType m_align;
        RangeType m_range;
        string m_groupName;
        object m_value;
        bool m_selectShowBackColor;
        /// <summary>
        /// Corner value passed to ArcRegion.GetArcRegion for both the Region and the drawing path.
        /// </summary>
        private int radius = 20;
        private Color m_borderColor= Color.FromArgb(128, 155, 16);
        private int borderWidth = 2;
        private Color lightColor = Color.FromArgb(253, 253, 253);
        private Color middleColor = Color.FromArgb(214, 214, 214);
        private Color deepColor = Color.FromArgb(200, 200, 200);
        private Image selectbackgroupimg;

        [DefaultValue(null)]
        [System.ComponentModel.Description("false")]
        [System.ComponentModel.Category("")]
        public bool Active
        {
            get
            {
                return m_active;
            }
            set
            {
                m_active = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Category("")]
        [DefaultValue(null)]
        [System.ComponentModel.Description("false")]
        public bool Checked
        {
            get
            {
                return m_check;
            }
            set
            {
                m_check = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Category("Image")]
        [System.ComponentModel.Description("")]
        [DefaultValue(null)]
        public Image ItemImage
        {
            get
            {
                return m_image;
            }
            set
            {
                m_image = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Category("")]
        [DefaultValue(null)]
        [System.ComponentModel.Description("")]
        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
                Invalidate();
            }
        }


        [DefaultValue(20)]
        public int Radius
        {
            get { return this.radius; }
            set
            {
                // Rebuilding replaces the control's Region and repaints, so an unchanged value
                // skips it.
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
      
        public Color BorderColor
        {
            get {
                return m_borderColor; 
            }
            set {
                m_borderColor = value;
            }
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

        public ValignType Valign
        {
            get { return m_valign; }
            set
            {
                m_valign = value;
                Invalidate();
            }
        }

        [DefaultValue(AlignType.Center)]
        public AlignType Align
        {
            get { return m_align; }
            set
            {
                m_align = value;
                Invalidate();
            }
        }

        public RangeType Range
        {
            get { return m_range; }
            set
            {
                m_range = value;
                Invalidate();
            }
        }

        /// <summary>
        /// OnClick compares GroupName with ==, so items whose names are both null count as one
        /// group.
        /// </summary>
        [DefaultValue("")]
        public string GroupName
        {
            get { return m_groupName; }
            set { m_groupName = value; }
        }

        public object Value
        {
            get { return m_value; }
            // Value plays no part in drawing; ResetClient rebuilds both shapes from the current
            // size and Radius and repaints.
            set
            {
                m_value = value;
                ResetClient();
            }
        }

        /// <summary>
        /// Only consulted when the item is Active and no SelectBackGroupImage is set; in that case
        /// it turns on the gradient fill.
        /// </summary>
        [DefaultValue(false)]
        public bool SelectShowBackColor
        {
            get { return m_selectShowBackColor; }
            set { m_selectShowBackColor = value; }
        }

      
        /// <summary>
        /// Top stop of the selected gradient; MiddleColor sits at 0.75 of the height and DeepColor
        /// at the bottom.
        /// </summary>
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

        /// <summary>
        /// While Active, OnPaint copies this into BackgroundImage, and the gradient branch is then
        /// skipped.
        /// </summary>
        [DefaultValue(null)]
        public Image SelectBackGroupImage
        {
            get { return selectbackgroupimg; }
            set { selectbackgroupimg = value; Invalidate(); }
        }

        /// <summary>
        /// Sets only the cursor; the outline path is first built when the size changes, Radius or
        /// Value is set, or the other constructor runs.
        /// </summary>
        public ImageListItem()
        {
            this.Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Value is set before the 80x40 size, so ResetClient runs from the Value setter, again on
        /// each resize, and once more at the end with the final size.
        /// </summary>
        public ImageListItem(string text, object value)
            : this()
        {
            this.Text = text;
            this.Value = value;
            this.Width = 80;
            this.Height = 40;
            this.Font = new Font("Trebuchet MS", 10.5F, FontStyle.Bold);
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
            this.ResetClient();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            // Only an Active item gets a border and a selected background; an inactive one has
            // BackgroundImage cleared so an earlier selection image does not stay behind.
            if (Active)
            {
                using (Pen pen = new Pen(BorderColor, this.BorderWidth))
                {
                    g.DrawPath(pen, this.ClientBound);
                }


                if (SelectBackGroupImage != null)
                {
                    BackgroundImage = SelectBackGroupImage;
                }
                else
                {
                    if (SelectShowBackColor)
                    {
                        // With Height 40 the gradient runs LightColor at y 0, MiddleColor at y 30
                        // (0.75 of 40) and DeepColor at y 40. It fills ClientBound after the
                        // border is drawn, so it lies over the inner half of the pen stroke.
                        using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, this.LightColor, this.DeepColor, LinearGradientMode.Vertical))
                        {
                            brush.InterpolationColors = new ColorBlend()
                            {
                                Colors = new Color[] { this.LightColor, this.MiddleColor, this.DeepColor },
                                Positions = new float[] { 0.00f, 0.75f, 1.0f }
                            };
                            g.FillPath(brush, this.ClientBound);
                        }
                    }

                }
            }
            else
            {
                BackgroundImage = null;
            }

            // Image and text are drawn last in every state, on top of any border and fill.
            DrawImageAndText(g);
        }
        /// <summary>
        /// Starts from the padding-plus-border corner and places the image and caption by Range,
        /// then by Valign or Align; with a null ItemImage the text offsets are taken from that same
        /// corner.
        /// </summary>
        private void DrawImageAndText(Graphics g)
        {
            int img_x = Padding.Left + BorderWidth,
                img_y = Padding.Top + BorderWidth;
            #region
            // Side-by-side layout: image on the left and text to its right, both placed vertically
            // by Valign.
            if (Range == RangeType.Align)
            {
                if (ItemImage != null)
                {
                    switch (Valign)
                    {
                        case ValignType.Top:
                            // Top adds BorderWidth a second time, so the image sits at Padding.Top
                            // plus twice the border.
                            img_y = img_y + BorderWidth;
                            break;
                        case ValignType.Middle:
                            // Example: Padding 0, BorderWidth 2, Height 40 and a 16-pixel image
                            // give img_y = 2 + 20 - 8 = 14, which centres the image.
                            img_y = img_y + Height / 2 - ItemImage.Height / 2;
                            break;
                        case ValignType.Bottom:
                            // Bottom ignores Padding: Height 40, image 16 and border 2 put the
                            // image at y 22.
                            img_y = Height - ItemImage.Height - BorderWidth;
                            break;
                        default:
                            break;
                    }
                }
                if (ItemImage != null)
                {
                    g.DrawImage(ItemImage, img_x, img_y, ItemImage.Width, ItemImage.Height);
                }

                // Text starts 10 pixels right of the image corner, plus the image width when there
                // is one; with no image, y stays 0.
                int x = img_x + 10;
                int y = 0;
                if (ItemImage != null)
                {
                    x = x + ItemImage.Width;
                    // y is the line the text is centred on: half the image height for Top,
                    // mid-control for Middle, and half an image above the bottom edge for Bottom.
                    switch (Valign)
                    {
                        case ValignType.Top:
                            y = y + ItemImage.Height / 2;
                            break;
                        case ValignType.Middle:
                            y = y + Height / 2;
                            break;
                        case ValignType.Bottom:
                            y = Height - ItemImage.Height / 2;
                            break;
                        default:
                            break;
                    }
                }
                int width = Width;

                if (Text != null)
                {
                    StringFormat format = new StringFormat()
                    {
                        Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Center
                    };

                    using (SolidBrush titlebrush = new SolidBrush(ForeColor))
                    {
                        // Width is reduced by x so the text box ends at the control's right edge;
                        // for example, Width 80 and x 28 (2 + 10 + 16) give 52.
                        g.DrawString(Text, Font, titlebrush, new Rectangle(x, y, width - x, 0), format);
                    }
                }
            }
            #endregion
            #region
            else
            {
                // Stacked layout: image placed horizontally by Align at img_y, with the caption
                // below it.
                if (ItemImage != null)
                {
                    switch (Align)
                    {
                        case AlignType.Center:
                            // Example: Width 80, a 16-pixel image and BorderWidth 2 give img_x = 2
                            // + 40 - 8 = 34; Right gives 80 - 16 - 2 = 62; Left keeps the padded
                            // corner.
                            img_x = img_x + Width / 2 - ItemImage.Width / 2;
                            break;
                        case AlignType.Right:
                            img_x = Width - ItemImage.Width - BorderWidth;
                            break;
                        default:
                            break;
                    }
                }
                if (ItemImage != null)
                {
                    g.DrawImage(ItemImage, img_x, img_y, ItemImage.Width, ItemImage.Height);
                }
                int x = Padding.Left + BorderWidth;
                // Caption starts 10 pixels below the image's top, plus the image height when there
                // is one; for example, 2 + 10 + 16 = 28.
                int y = img_y + 10;
                if (ItemImage != null)
                {
                    y = y + ItemImage.Height;
                }
                int width = Width;
                if (Text != null)
                {
                    StringFormat format = new StringFormat()
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Near
                    };

                    using (SolidBrush titlebrush = new SolidBrush(ForeColor))
                    {
                        g.DrawString(Text, Font, titlebrush, new Rectangle(x, y, width, 0), format);
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Each size change rebuilds the Region and drawing path to fit the new bounds.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.ResetClient();
        }
        /// <summary>
        /// Order matters here. ClientBound first holds the full-size path, so the Region clips
        /// drawing and mouse hits to that shape. It is then replaced by a path inset one pixel per
        /// side (80x40 becomes 1,1,78,38), so drawing along it stays inside the Region.
        /// </summary>
        private void ResetClient()
        {
            this.clientBound = ArcRegion.GetArcRegion(new Rectangle(0, 0, this.Width, this.Height), this.Radius);
            this.Region = new Region(this.ClientBound);
            this.clientBound = ArcRegion.GetArcRegion(new Rectangle(1, 1, this.Width - 2, this.Height - 2), this.Radius);
            Invalidate();
        }

        /// <summary>
        /// Radio behaviour: the clicked item becomes Active, and each Active sibling ImageListItem
        /// with an equal GroupName is switched off. Items in other groups and siblings of other
        /// types are left as they are. The method reads Parent.Controls, so the item must already
        /// be on a parent.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Control m_contorl = Parent;
            foreach (Control tmp in m_contorl.Controls)
            {
                // Reference comparison picks out this item; the Active setter repaints it.
                if ((object)tmp == (object)this)
                {
                    Active = true;
                    continue;
                }
                else
                {
                    if (tmp is ImageListItem)
                    {
                        ImageListItem m_tmp = tmp as ImageListItem;
                        if (m_tmp.GroupName == GroupName && m_tmp.Active)
                        {
                            ((ImageListItem)m_tmp).Active = false;
                        }
                    }
                }
            }
        }
    }
}
