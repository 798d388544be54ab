/*
 * A control that draws step items left to right, wraps them into rows, puts an optional arrow
 * image between neighbours, and tracks one current step. OnPaint places each item and has it paint
 * itself on the control's Graphics. CurrentIndex and First/Next/Previous/Last move the current
 * step, and SetStep updates item statuses to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
	public class StepBar : Control
	{
		#region data definition
		private StepItemCollection items;
		private Image stepArrow;
		#endregion
		
		#region private variables
		private int currentIndex = -1;
		private int itemWidth = 138;
		private int itemHeight = 46;
		private int itemVerticalSpace = 24;
		private int itemLeftSpace = 24;
		private int itemArrowSpace = 8;
		#endregion

		#region construct & destruct
		public StepBar()
		{
			items = new StepItemCollection(this);
		}
		#endregion
		
		#region interface
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StepItemCollection Items
		{ get { return items; } }
		
		public int CurrentIndex
		{
			get
			{
				return currentIndex;
			}
			set
			{
				if (currentIndex != value)
				{
					// Out-of-range values reset to -1, meaning no current step: Previous from 0
					// gives -1, and Next from the last item gives Count, which also becomes -1.
					if (value < 0 || value >= Items.Count)
					{
						currentIndex = -1;						
					}
					else
					{
						currentIndex = value;
					}
					SetStep(currentIndex);
				}
			}
		}

		/// <summary>
		/// True when the bar is empty or on its last step; with items present and no current step
		/// (-1) it is false, e.g. Count 3 gives -1 &gt;= 2, false.
		/// </summary>
		public bool EOF
		{
			get
			{
				// If Items.Count = 0, return true
				// else if CurrentIndex == Items.Count - 1, return true
				if (Items.Count == 0
					|| CurrentIndex >= Items.Count - 1)
				{
					return true;
				}
				return false;
			}
		}

		public Image StepArrow
		{
			get
			{
				return stepArrow;
			}
			set
			{
				if (stepArrow != value)
				{
					stepArrow = value;
					this.Invalidate();
				}
			}
		}
		
		[DefaultValue(138)]
		public int ItemWidth
		{
			get
			{
				return itemWidth;
			}
			set
			{
				if (itemWidth != value)
				{
					itemWidth = value;
					foreach (StepItem button in Items)
					{
						button.Width = itemWidth;
						// Centers each item: Width 300 and item width 138 give Left (300 - 138) /
						// 2 = 81. OnPaint overwrites Left on the next paint.
						button.Left = (Width > itemWidth ? (Width - itemWidth) / 2 : 0);
					}
					this.Invalidate();
				}
			}
		}
		
		[DefaultValue(46)]
		public int ItemHeight
		{
			get
			{
				return itemHeight;
			}
			set
			{
				if (itemHeight != value)
				{
					itemHeight = value;
					foreach (StepItem button in Items)
					{
						button.Height = itemHeight;
					}
					this.Invalidate();
				}
			}
		}
		
		[DefaultValue(24)]
		public int ItemVerticalSpace
		{
			get
			{
				return itemVerticalSpace;
			}
			set
			{
				if (itemVerticalSpace != value)
				{
					itemVerticalSpace = value;
					this.Invalidate();
				}
			}
		}

		[DefaultValue(24)]
		public int ItemLeftSpace
		{
			get
			{
				return itemLeftSpace;
			}
			set
			{
				if (itemLeftSpace != value)
				{
					itemLeftSpace = value;
					this.Invalidate();
				}
			}
		}
		
		[DefaultValue(8)]
		public int ItemArrowSpace
		{
			get
			{
				return itemArrowSpace;
			}
			set
			{
				if (itemArrowSpace != value)
				{
					itemArrowSpace = value;
					this.Invalidate();
				}
			}
		}
		#endregion

		#region event control
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			// Keeps the control at least 10x10; setting Width or Height here re-enters this
			// handler.
			if (Width < 10)
			{
				Width = 10;
			}
			if (Height < 10)
			{
				Height = 10;
			}
			this.Invalidate(true);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			int top = ItemVerticalSpace / 2;
			int left = ItemLeftSpace;
			int arrowWidth = (stepArrow == null ? 0 : stepArrow.Width);
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			foreach (StepItem button in Items)
			{
				// Wraps when the item, both arrow gaps and the arrow would pass the right edge.
				// With defaults, no arrow and Width 300, the first item fits (24 + 154 = 178). The
				// next starts at left 178, needs 178 + 154 = 332 > 300, and wraps.
				if (left + ItemWidth + ItemArrowSpace + arrowWidth + ItemArrowSpace > Width)
				{
					top += ItemHeight + ItemVerticalSpace;
					left = ItemLeftSpace;
				}
				button.Left = left;
				button.Top = top;
				button.OnPaint(e.Graphics);
				left += ItemWidth + ItemArrowSpace;
				// No arrow follows the last item; the arrow is vertically centered when shorter
				// than the item, top-aligned otherwise.
				if (Items.IndexOf(button) != Items.Count - 1
					&& StepArrow != null)
				{
					// Draw arrow
					int arrowTop = top + (stepArrow.Height >= ItemHeight ? 0 : (ItemHeight - StepArrow.Height) / 2);
					e.Graphics.DrawImage(stepArrow, left, arrowTop, stepArrow.Width, stepArrow.Height);
					left += StepArrow.Width;
				}
				left += ItemArrowSpace;
			}
		}		
		#endregion

		public void First()
		{
			if (Items.Count == 0)
			{
				return;
			}
			this.CurrentIndex = 0;			
		}

		public void Next()
		{
			this.CurrentIndex += 1;
		}

		public void Previous()
		{
			this.CurrentIndex -= 1;
		}

		public void Last()
		{
			// On an empty bar Count - 1 is -1, which the setter keeps as no current step.
			this.CurrentIndex = Items.Count - 1;
		}
		
		public void ResetStatus()
		{
			// Writing the field directly skips the setter's equality check, so SetStep still runs
			// when the index is already -1.
			currentIndex = -1;
			SetStep(-1);
		}

		private void SetStep(int index)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				StepItem button = Items[i];
				if (i == index)
				{
					// Only Normal items become Active; an item in any other status keeps it even
					// when it is the current step.
					if (button.ButtonStatus == ButtonStatus.Normal)
					{
						button.ButtonStatus = ButtonStatus.Active;
					}
				}
				else if (button.ButtonStatus == ButtonStatus.Active)
				{
					button.ButtonStatus = ButtonStatus.Normal;
				}
			}
			this.Invalidate();
		}
	}
}
