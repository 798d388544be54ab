/*
 * Builds GraphicsPath outlines for rounded, top-rounded, bottom-rounded, chamfered and triangular
 * shapes, and fits an image rectangle inside a box. Each arc method passes radius as the width and
 * height of the arc's bounding square, so the visible corner radius is radius / 2. Right and
 * bottom edges sit at X + Width - 1 and Y + Height - 1 so the outline stays on the rectangle's
 * last pixel column and row.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ValnoLia.U4.Controls
{
    public static class ArcRegion
    {
        /// <summary>
        /// Adds four quarter arcs clockwise from the top-left, with start angles 180, 270, 0 and
        /// 90. GraphicsPath joins consecutive arcs with straight lines, and CloseAllFigures adds
        /// the final left edge. For rec (0,0,100,40) and radius 10, the top-right arc sits in the
        /// square x 89..99, y 0..9.
        /// </summary>
        public static GraphicsPath GetArcRegion(Rectangle rec, int radius)
        {
            int left = rec.X;
            int top = rec.Y;
            int width = rec.Width;
            int height = rec.Height;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(left, top, radius, radius, 180, 90);
            path.AddArc(left + width - radius - 1, top, radius, radius, 270, 90);
            path.AddArc(left + width - radius - 1, top + height - radius - 1, radius, radius, 0, 90);
            path.AddArc(left, top + height - radius - 1, radius, radius, 90, 90);
            path.CloseAllFigures();
            return path;
        }

        /// <summary>
        /// 获取上部是圆角的Region
        /// </summary>
        /// <param name="rec"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath GetUpArcRegion(Rectangle rec, int radius)
        {
            int left = rec.X;
            int top = rec.Y;
            int width = rec.Width;
            int height = rec.Height;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(left, top, radius, radius, 180, 90);
            path.AddArc(left + width - radius - 1, top, radius, radius, 270, 90);
            // The bottom edge runs right to left at top + height, without the - 1 offset. The
            // right side comes from the automatic join to this line, and the left side from
            // closing the figure.
            path.AddLine(left + width - 1, top + height, left, top + height);
            path.CloseAllFigures();
            return path;
        }

        /// <summary>
        /// 获取上部是圆角的开放的Region
        /// </summary>
        /// <param name="rec"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath GetUpArcOpenRegion(Rectangle rec, int radius)
        {
            int left = rec.X;
            int top = rec.Y;
            int width = rec.Width;
            int height = rec.Height;
            GraphicsPath path = new GraphicsPath();
            // The figure is left open, so it has no bottom edge. It starts where the top-left arc
            // begins, radius / 2 below the top, using integer division, so radius 9 gives 4.
            path.AddLine(left, top + height, left, top + radius / 2);
            path.AddArc(left, top, radius, radius, 180, 90);
            path.AddLine(left + radius / 2, top, left + width - radius / 2, top);
            path.AddArc(left + width - radius - 1, top, radius, radius, 270, 90);
            path.AddLine(left + width - 1, top + radius / 2, left + width - 1, top + height);
            return path;
        }

        /// <summary>
        /// 获取下部是圆角的Region
        /// </summary>
        /// <param name="rec"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath GetDownArcRegion(Rectangle rec, int radius)
        {
            int left = rec.X;
            int top = rec.Y;
            int width = rec.Width;
            int height = rec.Height;
            GraphicsPath path = new GraphicsPath();
            // Open path traced from the top-right, down around both bottom corners and up the left
            // side, so the top edge is not part of the outline.
            path.AddLine(left + width - 1, top, left + width - 1, top + height - radius);
            path.AddArc(left + width - radius - 1, top + height - radius - 1, radius, radius, 0, 90);
            path.AddLine(left + width - radius - 1, top + height - 1, left + radius - 1, top + height - 1);
            path.AddArc(left, top + height - radius - 1, radius, radius, 90, 90);
            path.AddLine(left, top + height - radius, left, top);
            return path;
        }
        // 圆角是斜线形状的
        public static GraphicsPath GetHypotenuseRegion(Rectangle rec, int radius)
        {
            int left = rec.X;
            int top = rec.Y;
            int width = rec.Width;
            int height = rec.Height;

            int r2 = radius;
            // Each corner is cut by a three-segment polyline. With radius 12, a1 is 2 and the
            // top-left points are (0,12), (2,6), (6,2), (12,0) relative to rec.
            int a1 = r2 / 6;
            GraphicsPath path = new GraphicsPath();
            path.AddLines(new Point[4] { new Point(left, top + r2), new Point(left + a1, top + r2 / 2), new Point(left + r2 / 2, top + a1), new Point(left + r2, top) });
            // Mirrors the chamfer on the right, reaching left + width with no - 1 offset.
            path.AddLines(new Point[4] { new Point(left + width - r2, top), new Point(left + width - r2 / 2, top + a1), new Point(left + width - a1, top + r2 / 2), new Point(left + width, top + r2) });
            path.AddLine(left + width, top + height, left, top + height);
            path.CloseAllFigures();
            return path;
        }

        /// <summary>
        /// The three lines return to p1, so the last point equals the first even though the figure
        /// is not closed.
        /// </summary>
        public static GraphicsPath GetTriangleRegion(Point p1, Point p2, Point p3)
        {

            GraphicsPath path = new GraphicsPath();
            path.AddLine(p1, p2);
            path.AddLine(p2, p3);
            path.AddLine(p3, p1);
            return path;
        }

        /// <summary>
        /// 获取图片显示区域，如果图片实际大小比区域小，则以实际赏小为准
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="img"></param>
        /// <returns></returns>
        public static Rectangle GetImageRectangle(int x, int y, int w, int h, Image img)
        {
            // Each axis is handled separately. When the box exceeds the image, it shrinks to the
            // image size and is centred; otherwise it is kept. For x 0, w 100 and an image 60
            // wide, x becomes 20 and w 60.
            if (w > img.Width)
            {
                x = x + (w - img.Width) / 2;
                w = img.Width;
            }
            if (h > img.Height)
            {
                y = y + (h - img.Height) / 2;
                h = img.Height;
            }
            return new Rectangle(x, y, w, h);
        }
    }
}
