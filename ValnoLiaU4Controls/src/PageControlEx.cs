/*
 * A page container: a header strip of tilteHeight pixels is split into equal slices, one per page,
 * and mainPanel below it holds just the selected page control. Pages live in listCtrl, with each
 * page's title kept in its Tag. Adding a page selects it. Clicking a slice selects that page
 * through SelectedIndex, which swaps mainPanel's contents and repaints. Tab images and titles are
 * drawn only when there are exactly two pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValnoLia.U4.Controls.Properties;

namespace ValnoLia.U4.Controls
{
    public class PageControlEx : System.Windows.Forms.UserControl
    {
        private Panel mainPanel;
        private List<Control> listCtrl;
        private Control curCtrl;
        /// <summary>
        /// Pixel height of the header strip holding the tab images and titles.
        /// </summary>
        private readonly int tilteHeight = 24;
        /// <summary>
        /// -1 means nothing selected yet.
        /// </summary>
        private int selectedIndex = -1;
        public PageControlEx()
        {
            this.DoubleBuffered = true;
            mainPanel = new Panel();
            listCtrl = new List<Control>();
            mainPanel.BorderStyle = BorderStyle.None;
            mainPanel.Location    = new Point(1, tilteHeight + 4);
            mainPanel.Width       = Width - 4;
            mainPanel.Height      = Height - tilteHeight - 4;
            Controls.Add(mainPanel);
            SizeChanged -= new EventHandler(PageControlEx_SizeChanged);
            SizeChanged += new EventHandler(PageControlEx_SizeChanged);
            MouseClick  -= new MouseEventHandler(PageControlEx_MouseClick);
            MouseClick  += new MouseEventHandler(PageControlEx_MouseClick);
        }

        private void PageControlEx_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the panel filling the area under the header with small margins, and repaints
            // because slice widths follow Width.
            mainPanel.Location = new Point(1, tilteHeight + 2);
            mainPanel.Width = Width - 4;
            mainPanel.Height = Height - tilteHeight - 4;
            Invalidate();
        }

        private void PageControlEx_MouseClick(object sender, MouseEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);
            Rectangle rc =  new Rectangle(0, 0, Width, tilteHeight);

            if (rc.Contains(pt) && listCtrl.Count > 0)
            {
                // Each page owns an equal slice: Width 300 with two pages gives 150, so a click at
                // X 200 picks index 1.
                int width = Width / listCtrl.Count;
                int index = pt.X / width;
                if (index == selectedIndex)
                    return;
                selectedIndex = index;
                // The index is clamped to the list's range only after the same-slice check.
                if (selectedIndex <= 0)
                    selectedIndex = 0;
                if (selectedIndex >= listCtrl.Count)
                    selectedIndex = listCtrl.Count - 1;
                curCtrl = listCtrl[selectedIndex];
                mainPanel.Focus();
                // Assigning the property rather than only the field is what puts the page into
                // mainPanel.
                this.SelectedIndex = selectedIndex;
                Invalidate();
            }
        }

        public int PageCount
        {
            get { return listCtrl.Count; }
        }

        /// <summary>
        /// Only the border and header are painted here; the page itself is a child of mainPanel.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DrawBorder(g);
            DrawHeader(g);
        }

        public Control SelectedPage
        {
            get { return curCtrl; }
        }

        /// <summary>
        /// 添加子页
        /// </summary>
        public void AddTabPage(Control ctrName, string title)
        {
            // DrawHeader reads the title back from Tag; the new page becomes selected and shown.
            ctrName.Tag = title;
            listCtrl.Add(ctrName);
            SelectedIndex = listCtrl.Count - 1;
            curCtrl = listCtrl[selectedIndex];
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        public void SetTitle(int index, string title)
        {
            // index must lie within the list, whose indexer throws otherwise.
            if (listCtrl[index] != null)
            {
                listCtrl[index].Tag = title;
                Invalidate();
            }
        }

        /// <summary>
        /// 当前选中的子页
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                // The field is stored even when negative, but the panel changes only for a
                // non-negative value with pages present.
                selectedIndex = value;
                if (selectedIndex >= 0 && listCtrl.Count > 0)
                {
                    // Clearing first keeps at most one page inside mainPanel.
                    mainPanel.Controls.Clear();
                    mainPanel.Controls.Add(listCtrl[selectedIndex]);
                    curCtrl = listCtrl[selectedIndex];
                    Invalidate();
                }
            }
        }

        //绘制头部
        private void DrawHeader(Graphics g)
        {
            // Extra width given to the selected tab so its angled edge overlaps the neighbouring
            // tab.
            int OffX = 9;
            int iPageCount = listCtrl.Count;
            // Any page count other than two draws no header, though clicks still select by slice.
            if (iPageCount != 2)
            {
                return;
            }
            int width = Width / iPageCount;
            int x = 1;
            int y = 1;
            Color clrText = Color.FromArgb(0x72, 0x72, 0x72);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias ;
            //绘制出被选中状态的TAB
            if (selectedIndex == 0)
            {
                //绘制左边一个标签头部
                Bitmap bmpLeft = new Bitmap(width + OffX, tilteHeight);
                // Each tab is built in an off-screen bitmap: the angle image sits at the edge
                // facing the other tab, and the rest is tiled from a one-pixel texture.
                Graphics wh = Graphics.FromImage(bmpLeft);
                wh.DrawImage(Resources.tab_L_highlight_Angle, bmpLeft.Width -Resources.tab_L_highlight_Angle.Width, 0,Resources.tab_L_highlight_Angle.Width, tilteHeight);
                wh.FillRectangle(new TextureBrush(Resources.tab_highlight_1px), 0, 0, bmpLeft.Width - Resources.tab_L_highlight_Angle.Width, tilteHeight);
                wh.Dispose();

                //绘制右边一个标签头部
                Bitmap bmpRight = new Bitmap(width, tilteHeight);
                Graphics gw = Graphics.FromImage(bmpRight);
                gw.DrawImage(Resources.tab_R_Angle_Angle, 0, 0, Resources.tab_R_Angle_Angle.Width, tilteHeight);
                gw.FillRectangle(new TextureBrush(Resources.tab_1px), Resources.tab_R_Angle_Angle.Width, 0, bmpRight.Width - Resources.tab_R_Angle_Angle.Width, tilteHeight);
                gw.Dispose();

                // The unselected right tab is drawn first so the left tab, 9 pixels wider, covers
                // its inner edge; with Width 300 the left spans 159 pixels from X 1 and the right
                // starts at 151.
                g.DrawImage(bmpRight, new Rectangle(x + width, y, width, tilteHeight));
                g.DrawImage(bmpLeft, new Rectangle(x, y,  width + OffX, tilteHeight));

                bmpLeft.Dispose();
                bmpRight.Dispose();
            }
            else
            {
                //绘制左边一个标签头部
                Bitmap bmpLeft = new Bitmap(width, tilteHeight);
                Graphics wh = Graphics.FromImage(bmpLeft);
                wh.DrawImage(Resources.tab_L_Angle, bmpLeft.Width - Resources.tab_L_Angle.Width, 0, Resources.tab_L_Angle.Width, tilteHeight);
                wh.FillRectangle(new TextureBrush(Resources.tab_1px), 0, 0, bmpLeft.Width - 10, tilteHeight);
                wh.Dispose();

                //绘制右边一个标签头部
                Bitmap bmpRight = new Bitmap(width+ OffX, tilteHeight);
                Graphics gw = Graphics.FromImage(bmpRight);
                gw.DrawImage(Resources.tab_R_highlight_Angle, 0, 0, Resources.tab_R_highlight_Angle.Width, tilteHeight);
                gw.FillRectangle(new TextureBrush(Resources.tab_highlight_1px), Resources.tab_R_highlight_Angle.Width, 0, bmpRight.Width - Resources.tab_R_highlight_Angle.Width, tilteHeight);
                gw.Dispose();

                g.DrawImage(bmpLeft, new Rectangle( x, y, width, tilteHeight));
                // The selected right tab starts OffX pixels early and is drawn last to overlap the
                // left tab.
                g.DrawImage(bmpRight, new Rectangle(x + width - OffX, y,width + OffX, tilteHeight));

                bmpLeft.Dispose();
                bmpRight.Dispose();
            }

            clrText = Color.Black;
            //绘制文字
            for (int i = 0; i < iPageCount; i++)
            {
                object oTag = listCtrl[i].Tag;
                // Appending an empty string turns a null Tag into an empty string, so untitled
                // pages are skipped.
                if (!string.IsNullOrEmpty(oTag + ""))
                    DrawTitle(g, oTag.ToString(), new Rectangle(x + i * width, x, width, tilteHeight), clrText);
            }
        }

        //外部框
        private void DrawBorder(Graphics g)
        {
            // The gray outline is drawn only when BorderStyle is not None, sized Width-2 by
            // Height-2.
            if (base.BorderStyle != BorderStyle.None)
            {
                Pen pen = new Pen(new SolidBrush(Color.FromArgb(0xa8, 0xa8, 0xa4)));
                g.DrawRectangle(pen, new Rectangle(0, 0, Width - 2, Height - 2));
            }
        }

        //绘制标题
        private void DrawTitle(Graphics g, string str,  Rectangle rc, Color c)
        {
            float fSize = 10.5f;
            // Titles use bold Arial 10.5 regardless of the control's Font.
            Font font = new Font("Arial", fSize, FontStyle.Bold);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            int width = g.MeasureString(str, this.Font).ToSize().Width;
            // Centered on the slice's middle: rc.Left plus half a slice width.
            int x = rc.Left + this.Width / (2 * this.PageCount);
            int ascent = font.FontFamily.GetCellAscent(FontStyle.Bold);
            int descent = font.FontFamily.GetCellDescent(FontStyle.Bold);
            // Integer halving of the 24-pixel header gives 12; minus half the font size, 5.25,
            // puts the text top at 6.75.
            float y = rc.Height / 2 - fSize / 2;
            g.DrawString(str, font, new SolidBrush(c), new PointF(x, y),sf);
        }
    }
}
