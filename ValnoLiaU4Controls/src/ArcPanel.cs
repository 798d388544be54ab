/*
 * Draws a panel whose clipping region and border follow a rounded path that ArcRegion builds from
 * the control's size and Radius. ResetClient rebuilds that path from the constructor, the Radius
 * setter and OnResize. It clips the control to the path and keeps a copy inset by one pixel in
 * clientBound. OnPaint strokes that copy with BorderColor and BorderWidth, and changing either of
 * those only repaints, since neither alters the shape.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// 坰撂Panel
    /// </summary>
    public class ArcPanel : DoubleBufferedPanel
    {
        /// <summary>
        /// Path stroked by OnPaint; after ResetClient it holds the inset path, not the one used for
        /// Region.
        /// </summary>
        private GraphicsPath clientBound = null;
        private int radius = 20;
        private int borderWidth = 2;
        private Color borderColor = Color.FromArgb(128, 155, 16);

        /// <summary>
        /// 悵湔笢珨捇坴悵湔
        /// </summary>
        public ArcPanel()
        {
            ResetClient();
        }

        /// <summary>
        /// 悵湔奀梑濬
        /// </summary>
        [System.ComponentModel.DefaultValue(20)]
        public int Radius
        {
            get { return radius; }
            set
            {
                if (radius != value)
                {
                    radius = value;
                    // The shape depends on the radius, so the region and border path are rebuilt
                    // rather than just repainted.
                    ResetClient();
                }
            }
        }

        /// <summary>
        /// 遠觼悵湔
        /// </summary>
        protected GraphicsPath ClientBound
        {
            get { return clientBound; }
        }

        /// <summary>
        /// 眕觼遠徹善
        /// </summary>
       [System.ComponentModel.DefaultValue(2)]
        public int BorderWidth
        {
            get { return borderWidth; }
            set
            {
                if (borderWidth != value)
                {
                    borderWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 遠徹珋ど
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                if (borderColor != value)
                {
                    borderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 笭⺼
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            using (Pen pen = new Pen(BorderColor, BorderWidth))
            {
                g.DrawPath(pen, ClientBound);
            }
        }

        /// <summary>
        /// 斐膘敦諳
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResetClient();
        }

        /// <summary>
        /// 扢离悵湔
        /// </summary>
        private void ResetClient()
        {
            // The full-size path is built only to set the clipping Region; the field is then
            // replaced by a path shrunk by one pixel on every side, so a 200x100 panel gets a
            // (1,1,198,98) border path and the stroked edge stays inside the clipped area.
            clientBound = ArcRegion.GetArcRegion(new Rectangle(0, 0, this.Width, this.Height), Radius);
            this.Region = new Region(ClientBound);
            clientBound = ArcRegion.GetArcRegion(new Rectangle(1, 1, this.Width - 2, this.Height - 2), Radius);
            this.Invalidate();
        }
    }
}
