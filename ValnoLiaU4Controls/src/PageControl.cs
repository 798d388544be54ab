/*
 * A tab-style container that paints a row of page headers above a rounded-bottom border and shows
 * the selected Page below them. OnPaint lays out headers from PageStart, left to right, until the
 * next one would cross the strip kept for two scroll buttons. It draws the selected header last
 * and records the last fitted index in PageEnd. Mouse moves and clicks go only to headers in the
 * PageStart..PageEnd range, and the scroll buttons shift that range by one. SelectPage keeps each
 * Page.Selected in step and raises SelectedPageChange before switching.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenleVik;

namespace ValnoLia.U4.Controls
{
	[DefaultEvent("SelectedPageChange")]
	public class PageControl : Control
	{
		//所有的页
		private PageCollection			pages;

		//页码开始
		private int	pageStart		= 0;
		//页码结束
		private int	pageEnd			= -1;
		
		//当前选中的页
		private Page				selectPage = null;

		//页标题高度
		private int					pageHeadHeight = 26;
		//页标题的字体
		private Font				pageHeadFont = new Font("Trebuchet MS", 10, FontStyle.Bold);
		//页标题的字体颜色(未选中的状态)
		private Color				pageHeadFontNormalColor = Color.White;
		//页标题的字体颜色(选中的状态)
		private Color				pageHeadFontActivedColor = Color.FromArgb(143, 0, 0);

		//页标题的背景色(未选中的状态)
		private Color				pageHeadNormalColor = Color.FromArgb(136, 173, 0);
		//页标题的背景色(选中的状态)
		private Color				pageHeadActivedColor = Color.FromArgb(178, 178, 178);

		//页面的边颜色
		private Color				borderColor = Color.FromArgb(102, 102, 102);
		//页面的边宽
		private int					borderWidth = 1;
		//圆角半径
		private int					radius = 8;
		//显示按钮的边框
		private int					scrollBoundWidth = 48;
		//每个页面的显示边框
		internal int					ScrollBoundWidth
		{
			// Width kept free at the right end of the header row for the scroll buttons; OnPaint
			// places no header that would reach into it.
			get{ return scrollBoundWidth; }
		}
		//页页面的间距
		private int					pageHeadGap = 3;
		internal int					PageHeadGap
		{
			get{ return pageHeadGap; }
		}

		//边界图形
		private GraphicsPath		borderPath = null;

		//页滚动按钮
		private PageScrollButton	leftScroll = null;
		private PageScrollButton	rightScroll = null;


		public PageControl()
		{
			// The buttons are created before the page collection, so the PageStart and PageEnd
			// setters can always update their images.
			CreateScroolButton();

			//设置双缓存
			SetStyle(ControlStyles.SupportsTransparentBackColor
				| ControlStyles.OptimizedDoubleBuffer, true);
			DoubleBuffered = true;

			this.BackColor = Color.Transparent;

			pages = new PageCollection(this);
			this.ResizeRedraw = true;

			// Builds the border path for the initial size; OnSizeChanged rebuilds it after every
			// resize.
			ResetClient();
		}

		//创建两个滚动按钮
		private void CreateScroolButton()
		{
			//左
			leftScroll = new PageScrollButton(1, 1);
			leftScroll.Image = global::ValnoLia.U4.Controls.Properties.Resources.PageLeft_Invalid;
			// Removing the handler before adding it keeps the handler attached only once.
			leftScroll.Click -= new EventHandler(leftScroll_Click);
			leftScroll.Click += new EventHandler(leftScroll_Click);

			//右
			rightScroll = new PageScrollButton(1, 1);
			rightScroll.Image = global::ValnoLia.U4.Controls.Properties.Resources.PageRight_Invalid;
			rightScroll.Click -= new EventHandler(rightScroll_Click);
			rightScroll.Click += new EventHandler(rightScroll_Click);

			leftScroll.Parent = this;
			rightScroll.Parent = this;
		}

		//初始化滚动按钮
		private void InitializeScroll()
		{
			if(rightScroll == null)
				return;

			// Centres both buttons and their 4-pixel gap inside the reserved strip. With Width
			// 400, strip 48 and 14-pixel buttons: left X = 400 - 48 + (48 - 28 - 4) / 2 = 360, and
			// the right button starts at 360 + 14 + 4 = 378. Both are centred vertically in the
			// header row.
			leftScroll.Left = this.Width - ScrollBoundWidth + (ScrollBoundWidth - leftScroll.Width * 2 - 4) / 2;
			leftScroll.Top = (this.PageHeadHeight - leftScroll.Height) / 2;

			rightScroll.Left = leftScroll.Left + leftScroll.Width + 4;
			rightScroll.Top = leftScroll.Top;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PageCollection Pages
		{
			get{ return pages; }
		}

		protected int PageStart
		{
			get 
			{
				// A start index left past the last page, for example after removals, is reset to 0
				// through the setter when pages remain.
				if(pageStart != 0 && pageStart > Pages.Count - 1)
					PageStart = 0;

				return pageStart; 
			}
			set
			{
				// Values outside 0..Count-1 are ignored, so there is no change to the range or the
				// button image.
				if(value < 0 || value > Pages.Count - 1)
					return;

				if(pageStart != value)
				{
					pageStart = value;

					// The left button looks active only when headers before the visible range are
					// hidden.
					leftScroll.Image = pageStart <= 0 
						? global::ValnoLia.U4.Controls.Properties.Resources.PageLeft_Invalid
						: global::ValnoLia.U4.Controls.Properties.Resources.PageLeft_Actived;

					this.Invalidate();
				}
			}
		}
		protected int PageEnd
		{
			get 
			{
				//没有页即是-1
				if(Pages.Count == 0)
					pageEnd = -1;

				return pageEnd; 
			}
			set
			{
				if(pageEnd != value)
				{
					pageEnd = value;
					// The right button looks inactive when there are no pages or the last page
					// already fits.
					if(pageEnd == -1 || pageEnd == Pages.Count - 1)
						rightScroll.Image = global::ValnoLia.U4.Controls.Properties.Resources.PageRight_Invalid;
					else
						rightScroll.Image = global::ValnoLia.U4.Controls.Properties.Resources.PageRight_Actived;

					// If scrolling moved the selected page out of the visible range, the first
					// visible page is selected instead.
					if(SelectIndex < pageStart || SelectIndex > pageEnd)
						SelectIndex = pageStart;

					this.Invalidate();
				}
			}
		}

		#region Head Font and Color
		[DefaultValue(26)]
		public int PageHeadHeight
		{
			get{ return pageHeadHeight; }
			set
			{
				if(pageHeadHeight != value)
				{
					pageHeadHeight = value;
					ResetClient();
					this.Invalidate();
				}
			}
		}
		public Font PageHeadFont
		{
			get{ return pageHeadFont; }
			set
			{
				if(pageHeadFont != value)
				{
					pageHeadFont = value;
					this.Invalidate();
				}
			}
		}
		public Color PageHeadFontNormalColor
		{
			get{ return pageHeadFontNormalColor; }
			set
			{
				if(pageHeadFontNormalColor != value)
				{
					pageHeadFontNormalColor = value;
					this.Invalidate();
				}
			}
		}
		public Color PageHeadFontActivedColor
		{
			get{ return pageHeadFontActivedColor; }
			set
			{
				if(pageHeadFontActivedColor != value)
				{
					pageHeadFontActivedColor = value;
					this.Invalidate();
				}
			}
		}
		public Color PageHeadNormalColor
		{
			get{ return pageHeadNormalColor; }
			set
			{
				if(pageHeadNormalColor != value)
				{
					pageHeadNormalColor = value;
					this.Invalidate();
				}
			}
		}
		public Color PageHeadActivedColor
		{
			get{ return pageHeadActivedColor; }
			set
			{
				if(pageHeadActivedColor != value)
				{
					pageHeadActivedColor = value;
					this.Invalidate();
				}
			}
		}
		#endregion

		#region Border
		public Color BorderColor
		{
			get{ return borderColor; }
			set
			{
				if(borderColor != value)
				{
					borderColor = value;
					this.Invalidate();
				}
			}
		}
		[DefaultValue(1)]
		public int BorderWidth
		{
			get{ return borderWidth; }
			set
			{
				if(borderWidth != value)
				{
					borderWidth = value;
					this.Invalidate();
				}
			}
		}
		[DefaultValue(1)]
		public int Radius
		{
			get{ return radius; }
			set
			{
				if(radius != value)
				{
					radius = value;
					ResetClient();
					this.Invalidate();
				}
			}
		}
		#endregion

		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle rec = base.DisplayRectangle;

				// Docked pages fill this area: below the header row, inset by the border plus 1
				// pixel on each side, and short by a quarter of Radius at the bottom. For a
				// 300x200 control with header 26, border 1 and radius 8, it is (2, 27, 296, 170).
				return new Rectangle(
					rec.X + BorderWidth + 1, 
					base.DisplayRectangle.Y + PageHeadHeight + BorderWidth,
					base.DisplayRectangle.Width - BorderWidth * 2 - 2,
					base.DisplayRectangle.Height - PageHeadHeight - BorderWidth * 2 - Radius / 4);
			}
		}
		
		/// <summary>
		/// 设置和获取选中的页索引
		/// </summary>
		[DefaultValue(-1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectIndex
		{
			get
			{
				// -1 means no page is selected.
				if(selectPage == null)
					return -1;
				return Pages.IndexOf(selectPage);
			}
			set
			{
				if(value != SelectIndex)
				{
					// The indexer returns null for an out-of-range index, so such values are
					// ignored.
					Page p = Pages[value];
					if(p == null)
						return;

					// After selecting, a page outside the visible range becomes the first visible
					// header.
					SelectPage = p;

					//如果选中的页不在显示范围内， 则开始一新页开始
					if(value > PageEnd || value < PageStart)
						PageStart = value;
				}
			}
		}
		/// <summary>
		/// 设置和获取选中的页
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[DefaultValue(null)]
		public Page SelectPage
		{
			get{ return selectPage; }
			set
			{
				//判断参加的值是否在Pages 集合里面 如果不在则设置无效
				if(!Pages.Contains(value))
					return;

				// Only pages in the collection reach this point, since Contains fails for null and
				// for foreign pages.
				if(selectPage != value)
				{
					//如果值为空或 值存在于Pages集合里面
					if(value != null && !Pages.Contains(value))
					{
						return;
					}

					//触发事件
					SelectedPageChangeEventArgs e = new SelectedPageChangeEventArgs(
						value,
						value == null ? -1 : Pages.IndexOf(value),
						SelectPage,
						SelectIndex);

					// The event fires before any Selected flag changes, so handlers still see the
					// old page in SelectPage and SelectIndex.
					OnSelectedPageChange(e);

					//原来的页设置未选中
					if(selectPage != null)
						selectPage.Selected = false;
					selectPage = value;
					//设置当前页为选中
					if(selectPage != null)
						selectPage.Selected = true;

					this.Invalidate();
				}
			}
		}

		#region OnPaint
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;
			g.CompositingQuality = CompositingQuality.HighQuality;

			// Running x position of the next header, advanced by each header width plus the gap.
			int fixWidth = 0;
			PaintEventArgs pe = null;

			//用于计算 是否能显示完所有剩余的页
			int endPageIndex = Pages.Count -1;

			//绘制所有的页
			for(int i = PageStart; i < Pages.Count; i++)
			{
				// A header that would cross into the button strip ends the row. With Width 400 and
				// 100-wide headers with 3-pixel gaps, headers start at 0, 103 and 206. A fourth,
				// starting at 309, would end at 409 > 352, so endPageIndex is PageStart + 2.
				if(fixWidth + Pages[i].PageHeadWidth > this.Width - this.ScrollBoundWidth)
				{
					endPageIndex = i - 1;
					break;
				}

				PaintEventArgs args = new PaintEventArgs(
					g,
					new Rectangle(fixWidth, 0, Pages[i].PageHeadWidth, PageHeadHeight));

				fixWidth += Pages[i].PageHeadWidth + this.PageHeadGap;

				// The selected header's arguments are kept back and drawn after the others; pe
				// stays null if that header is not in the visible row.
				if(Pages[i] == SelectPage)
				{
					pe = args;
					continue;
				}
				
				Pages[i].Draw(args);
			}
			//最后绘制selectedPage， 这个是为了让所有的页头在一条线上
			if(SelectPage != null && pe != null)
				SelectPage.Draw(pe);

			//绘制边界
			DrawBorder(g, pe);

			// Writing PageEnd during paint updates the right button image and can move the
			// selection into range, which requests another repaint when the value differs.
			PageEnd = endPageIndex;
		}

		//绘制边界
		private void DrawBorder(Graphics g, PaintEventArgs e)
		{
			int left = 0;
			int right = 0;

			if(e != null)
			{
				// left and right are the selected header's X and width, so the line under the
				// header row leaves a gap beneath it. With no visible selected header both are 0
				// and the line spans the full width.
				left = e.ClipRectangle.X;
				right = e.ClipRectangle.Width;
			}

			using(Pen p = new Pen(BorderColor))
			{
				//画边框
				g.DrawPath(p, borderPath);

				//划线被选中的页下面一条线
				g.DrawLine(p, 0, PageHeadHeight, left, PageHeadHeight);
				g.DrawLine(p, left + right, PageHeadHeight, Width, PageHeadHeight);
			}
		}
		#endregion

		#region OnMouse

		//Control有细微的差异 
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			//首先检测当前选中的页
			MouseState flag = MouseState.UnChange;
			if(SelectPage != null)
			{
				// The selected header is tested first, so its result decides how the other headers
				// are treated.
				flag = SelectPage.PageMouseMove(e);
			}

			//判断其它页
			for(int i = PageStart; i <= PageEnd; i++)
			{
				// When the pointer stays inside the selected header, no other header can be
				// hovered, so the loop returns without repainting.
				Page page = Pages[i];
				//如果选中的页头， 直接返回
				if(flag == (MouseState.UnChange | MouseState.MouseEnter))
					return;

				if(page != SelectPage)
				{
					//鼠标移出页, 当前的页不变
					if((flag & MouseState.MouseEnter) == MouseState.MouseEnter)
					{
						// Once some header holds the pointer, every remaining header is told the
						// pointer left it.
						page.PageMouseLeave(e);
					}
					else
					{
						// A header's result is kept when nothing has changed so far or when the
						// pointer entered that header, so one entry is enough to trigger a
						// repaint.
						MouseState result = page.PageMouseMove(e);
						//如果移入的页或不变 则记录
						if((flag & MouseState.UnChange) == MouseState.UnChange
							|| (result & MouseState.MouseEnter) == MouseState.MouseEnter)
							flag = result;
					}
				}
			}

			//如果是移入或是改变则重绘
			if((flag & MouseState.Change) == MouseState.Change)
			{
				this.Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			//通知所有页鼠标移出
			foreach(Page page in Pages)
				page.PageMouseLeave(null);

			this.Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if(e.Button != MouseButtons.Left)
				return;

			for(int i = PageStart; i <= PageEnd; i++)
			{
				Page page = Pages[i];
				// Only headers in the visible range can be clicked, and the first that reports a
				// valid click is selected.
				if(page.PageClick(e))
				{
					//选中该页
					SelectPage = page;
					return;
				}
			}
		}

		#endregion

		#region OnSizeChanged

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			//最小尺寸
			if(this.Width < 200)
				this.Width = 200;
			// Like the 200-pixel minimum width just above, the height is kept at least 100 pixels
			// below the header row; each such assignment re-enters this handler with the new size.
			if(this.Height < PageHeadHeight + 100)
				this.Height = PageHeadHeight + 100;

			// The border path and button positions depend on the size, so both are recomputed
			// after each resize.
			ResetClient();
			InitializeScroll();
		}

		//重绘图形
		private void ResetClient()
		{
			// The border covers only the area below the header row, with its rounded corners at
			// the bottom.
			borderPath = ArcRegion.GetDownArcRegion(
				new Rectangle(0, PageHeadHeight, Width, Height - PageHeadHeight),
				Radius);
		}

		#endregion

		#region SelectedPageChange Event
		public event SelectedPageChangeEventHandler SelectedPageChange;
		protected virtual void OnSelectedPageChange(SelectedPageChangeEventArgs e)
		{
			if(SelectedPageChange != null)
				SelectedPageChange(this, e);
		}
		#endregion

		#region 滚动Page
		/// <summary>
		/// 向右滚动
		/// </summary>
		private void rightScroll_Click(object sender, EventArgs e)
		{
			// The range moves right only while the last page is still hidden; the next OnPaint
			// recalculates PageEnd from the new start.
			if(Pages.Count > 0 && PageEnd != Pages.Count - 1)
			{
				this.PageStart++;
				this.PageEnd++;
			}
		}
		/// <summary>
		/// 发左滚动
		/// </summary>
		private void leftScroll_Click(object sender, EventArgs e)
		{
			// The range moves left only while earlier headers are hidden.
			if(Pages.Count > 0 && PageStart > 0)
			{
				this.PageStart--;
				this.PageEnd--;
			}
		}
		#endregion
	}
}
