/*
 * A page panel for PageControl that also paints its own tab header. The owning PageControl sets
 * PageControl and Selected, passes each header's rectangle to Draw, and forwards mouse moves and
 * clicks. Draw caches the header's rounded region in bounds, and PageMouseMove hit-tests against
 * it to track mouseIn, which shifts the title while the pointer hovers. Selecting a page docks it
 * to fill and shows it, and deselecting hides it. Setting LanguageKey looks up a localized title
 * through LanguageManager and assigns it as Text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenleVik;

namespace ValnoLia.U4.Controls
{
	/// <summary>
	/// 带左标签的page， 页面用于分页
	/// </summary>
	public class Page : DoubleBufferedPanel , ILocalization
	{
		private PageControl				pageControl = null;
		public PageControl PageControl
		{
			get
			{
				return pageControl;
			}

			// Set by PageCollection when the page is inserted and reset to null when it is removed
			// or cleared.
			internal set
			{
				pageControl = value;
			}
		}

		/// <summary>
		/// 页标题
		/// </summary>
		private string					text = "Page";

		/// <summary>
		/// 页标题的宽
		/// </summary>
		private int						pageHeadWidth = 100;

		//当前页选中状态
		private bool					selected = false;
		/// <summary>
		/// 设置当前页的选中状态
		/// </summary>
		public bool					Selected
		{
			get{ return selected; }
			internal set
			{
				// Visibility changes only on a real change of state, so repeating the same value
				// does nothing.
				if(selected != value)
				{
					selected = value;
					if(value)
					{
						//选中状态
						//设面板为可视
						this.Dock = System.Windows.Forms.DockStyle.Fill;
						// Fill docking places the page in the owner's DisplayRectangle, which
						// PageControl limits to the area below the header row and inside the
						// border.
						this.Visible = true;
					}
					else
					{
						this.Visible = false;
					}
				}
			}
		}
		//鼠标是否进入的状态
		private bool mouseIn = false;

		//页的区域
		private Region bounds	= null;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Page():base()
		{
		}
		
		#region 页标题属性

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get{ return text; }
			set
			{
				// The title lives in this field rather than in the base Text, so assigning it
				// raises no TextChanged event; it only repaints the owner.
				if(text != value)
				{
					text = value;
					RefreshPage();
				}
			}
		}
		[DefaultValue(100)]
		public int PageHeadWidth
		{
			get{ return pageHeadWidth; }
			set
			{
				if(pageHeadWidth != value)
				{
					pageHeadWidth = value;
					RefreshPage();
				}
			}
		}
		/// <summary>
		/// Headers are painted by the owner's paint pass, so any header change has to invalidate
		/// the owner; a page with no owner is not repainted.
		/// </summary>
		private void RefreshPage()
		{
			if(this.PageControl == null)
				return;

			this.PageControl.Invalidate();
		}

		#endregion

		#region Behavior


		/// <summary>
		/// 绘制页头
		/// </summary>
		/// <param name="e"></param>
		internal void Draw(PaintEventArgs e)
		{
			// The clip rectangle here is the header rectangle that PageControl computed for this
			// page, not a dirty area, and bounds is rebuilt from it on every draw.
			Rectangle rec = e.ClipRectangle;

			Graphics g = e.Graphics;

			//计算区域
			bounds = GetRegion(rec);

			if(this.PageControl == null)
				return;

			#region 绘制页标题

			if(Selected)
			{
				DrawSelectedState(g, rec);
			}
			else
			{
				DrawNormalState(g, rec);
			}

			#endregion
		}

		/// <summary>
		/// 绘制页头被选中的状态
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rec"></param>
		private void DrawSelectedState(Graphics g, Rectangle rec)
		{
			//绘制区域
			using(SolidBrush sb = new SolidBrush(PageControl.BackColor))
			{
				// The owner's back colour is laid down first, then the gradient runs from the
				// active colour at the top to opaque white at the bottom.
				g.FillRegion(sb, bounds);
			}

			//背景颜色的渐变
			using(LinearGradientBrush lgb = new LinearGradientBrush(rec, 
					PageControl.PageHeadActivedColor,
					Color.FromArgb(255, 255, 255, 255),
					LinearGradientMode.Vertical))
			{
				g.FillRegion(lgb, bounds);
			}

			//绘制边
			using(Pen p = new Pen(PageControl.BorderColor))
			{
				// The selected header is outlined with the open arc path in the border colour,
				// while normal headers use the closed path.
				g.DrawPath(p, ArcRegion.GetUpArcOpenRegion(rec, PageControl.Radius));
			}

			//绘制文本
			using(SolidBrush forebrush = new SolidBrush(PageControl.PageHeadFontActivedColor))
			{
				StringFormat sf = new StringFormat();
				sf.LineAlignment = StringAlignment.Center;
				sf.Alignment = StringAlignment.Center;
				
				//如果鼠标移入 字体上下回震动
				Rectangle dRec = rec;
				// While hovered, the text rectangle is 2 pixels shorter, so the vertically centred
				// title moves up by 1 pixel.
				if(mouseIn)
				{
					dRec = new Rectangle(
						rec.X, 
						rec.Y, 
						rec.Width, 
						rec.Height - 2);
				}
				g.DrawString(Text, PageControl.PageHeadFont, forebrush, dRec, sf);
			}
		}

		/// <summary>
		/// 绘制页头未选中状态
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rec"></param>
		private void DrawNormalState(Graphics g, Rectangle rec)
		{
			//绘制区域
			using(SolidBrush sb = new SolidBrush(PageControl.PageHeadNormalColor))
			{
				g.FillRegion(sb, bounds);
			}

			//绘制边
			using(Pen p = new Pen(PageControl.PageHeadNormalColor))
			{
				// Normal headers are outlined in their own fill colour, so they show no
				// contrasting edge.
				g.DrawPath(p, ArcRegion.GetUpArcRegion(rec, PageControl.Radius));
			}

			//绘制文本
			using(SolidBrush forebrush = new SolidBrush(PageControl.PageHeadFontNormalColor))
			{
				StringFormat sf = new StringFormat();
				sf.LineAlignment = StringAlignment.Center;
				sf.Alignment = StringAlignment.Center;

				//如果鼠标移入 字体上下回震动
				Rectangle dRec = rec;
				if(mouseIn)
				{
					dRec = new Rectangle(
						rec.X, 
						rec.Y, 
						rec.Width, 
						rec.Height - 2);
				}
				g.DrawString(Text, PageControl.PageHeadFont, forebrush, dRec, sf);
			}
		}

		private Region GetRegion(Rectangle rec)
		{
			return new Region(ArcRegion.GetUpArcRegion(rec, PageControl.Radius));
		}

		#endregion

		#region Mouse

		/// <summary>
		/// 页头鼠标事件处理
		/// </summary>
		internal MouseState PageMouseMove(MouseEventArgs e)
		{
			// bounds stays null until the header has been drawn once, so no hover is reported
			// before the first paint.
			if(bounds == null)
				return MouseState.UnChange;

			// Change is reported only on a transition into or out of the header. Staying inside
			// returns UnChange with MouseEnter, which PageControl takes as the signal to stop
			// checking the other headers.
			if(bounds.IsVisible(e.Location))
			{
				//移入区域
				if(!mouseIn)
				{
					PageMouseEnter(e);
					//该区域由移出到移入，重新绘制
					return MouseState.Change | MouseState.MouseEnter;
				}
				
				return MouseState.UnChange | MouseState.MouseEnter;
			}
			else
			{
				//鼠标移出区域
				if(mouseIn)
				{
					PageMouseLeave(e);
					return MouseState.Change | MouseState.MouseLeave;
				}
				return MouseState.UnChange;
			}
		}

		/// <summary>
		/// 鼠标移入页
		/// </summary>
		internal void PageMouseEnter(MouseEventArgs e)
		{
			mouseIn = true;
		}

		/// <summary>
		/// 鼠标移出页
		/// </summary>
		internal void PageMouseLeave(MouseEventArgs e)
		{
			mouseIn = false;
		}

		/// <summary>
		/// 鼠标点击页
		/// </summary>
		/// <param name="e"></param>
		internal bool PageClick(MouseEventArgs e)
		{
			// A click counts only if earlier mouse moves marked the pointer as over this header
			// and the page is not already selected.
			if(mouseIn && !Selected)
				return true;

			return false;
		}

		#endregion

		#region 
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion

		#region 语言处理
		/// <summary>
		/// 语言处理
		/// </summary>
		 string m_languagekey;
		[Description("扢离嗣逄晟腔Key"),Category("Localization Key"),DefaultValue("")]
		public string LanguageKey
		{
			get
			{
				return this.m_languagekey;
			}
			set
			{
				this.m_languagekey=value;
				// Calling OnTextChanged at once looks up the text for the new key and applies it.
				this.OnTextChanged(null);
			}
		}

		public void FillLanguage(object value)
		{
			// Null or empty lookups leave the current title unchanged.
			if(null == value || value.ToString().Length<=0)
			{
				return;
			}
			// The Text setter stores the title without raising TextChanged, so this does not
			// re-enter OnTextChanged.
			this.Text = value.ToString();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// While a key is set, every text change raised here reapplies the localized string for
			// that key.
			if(null != m_languagekey)
			{
				this.FillLanguage(LanguageManager.Instance.GetKeyStr(m_languagekey));
			}
			base.OnTextChanged(e);
		}
		#endregion
	}
}
