/*
 * A VirtualImageButton used as a StepBar item; its mouse, click and refresh overrides have empty
 * bodies, replacing the base handlers, so it only displays its status.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ValnoLia.U4.Controls
{
	/// <summary>
	/// Summary description for StepItem.
	/// </summary>
	public class StepItem : VirtualImageButton
	{
		#region construct & destruct
		/// <summary>
		/// The fixed small geometry is replaced for width and height when the item is inserted into
		/// a StepItemCollection owned by a bar.
		/// </summary>
		internal StepItem()
            : base(1, 1, 8, 8, 2)
		{			
		}

		public StepItem(int left, int top, int width, int height, int radius)
            : base(left, top, width, height, radius)
		{			
		}
		#endregion

		#region mouse function override
		public override void OnMouseDown(MouseEventArgs mevent)
		{	
		}

		public override void OnMouseMove(MouseEventArgs mevent)
		{
		}
		
		public override void OnMouseLeave()
		{
		}

		public override void OnMouseUp(MouseEventArgs mevent)
		{
		}

		protected override void OnClick(EventArgs e)
		{
		}

		protected override void Refresh()
		{			
		}
		#endregion
	}
}
