/*
 * Holds PageControl's pages and reflects each list change in the owner's child controls and
 * selection. An inserted page is linked to the owner and added as a hidden child, and the first
 * page inserted is also selected. Removing a page takes away its control, moves the selection to a
 * neighbour if that page was selected, then unlinks it. Add and Insert skip pages already present,
 * and Remove will not drop the last remaining page.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace ValnoLia.U4.Controls
{
	/// <summary>
	/// 所有Page的集合
	/// </summary>
	public class PageCollection : CollectionBase
	{
		private PageControl					pageControl = null;

		internal PageCollection(PageControl pc)
		{
			pageControl = pc;
		}

		#region OnReomve
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);

			Page p = (Page)value;
			//移除控件
			pageControl.Controls.Remove(p);
			//大于1 设置相应的选中页
			if(p.Selected)
			{
				if(Count != 0)
				{
					// The page that moved into the removed slot takes over; if the last page was
					// removed, index equals Count and the previous one is chosen. Example: with 3
					// pages, removing index 2 leaves Count 2, so index 1 is selected.
					pageControl.SelectPage = 
						(Page)List[Count == index ? index - 1 : index];
				}
				else
				{
					// Reached when the removed selected page was the only one left.
					pageControl.SelectPage = null;				
				}
			}
			else
			{
				//重绘
				pageControl.Invalidate();
			}
			// The page is unlinked only after selection has moved, so its Selected change still
			// happens while it is attached.
			p.PageControl = null;
		}

		protected override void OnClear()
		{
			base.OnClear();

			//移除所有控件
			foreach(Page p in InnerList)
			{
				// OnClear runs before the inner list is emptied, so every page is still there to
				// be detached from the owner.
				pageControl.Controls.Remove(p);
				p.PageControl = null;
			}
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();

			pageControl.SelectPage = null;
		}
		#endregion

		#region OnInsert
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);

			Page p = (Page)value;
			p.PageControl = pageControl;
			pageControl.Controls.Add(p);
			//Page必须这句
			//他不需要设备显示
			p.Visible = false;

			// Each inserted page starts hidden. The first one becomes visible through selection,
			// and later ones only need the header row repainted.
			if(Count == 1)
			{
				//如果集合里原来没有Page, 设置当前插入的Page为选中状态
				pageControl.SelectPage = p;
				p.BringToFront();
				p.Visible = true;
			}
			else
			{
				pageControl.Invalidate();
			}
		}
		#endregion

		#region 公开方法

		public Page this[int index]
		{
			get
			{
				// Out-of-range indexes return null instead of throwing; SelectIndex and the paint
				// loop rely on this.
				if(index < 0 || index >= Count)
					return null;

				return (Page)List[index];
			}
		}

		public int Add(Page page)
		{
			//如果存在， 则不添加
			if(List.Contains(page))
				return List.IndexOf(page);

			return List.Add(page);
		}

		/// <summary>
		/// Does nothing for a page that is not in the list or when it is the only page, so this
		/// method always leaves at least one page.
		/// </summary>
		public void Remove(Page page)
		{
			if(!List.Contains(page))
				return;

			//最少要保留一个Page
			if(Count == 1)
				return;

			List.Remove(page);
		}

		public void Insert(int index, Page page)
		{
			//如果存在， 则不添加
			if(List.Contains(page))
				return;

			List.Insert(index, page);

		}

		public int IndexOf(Page page)
		{
			return List.IndexOf(page);
		}

		public bool Contains(Page page)
		{
			return List.Contains(page);
		}

		#endregion
	}
}
