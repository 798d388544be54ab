/*
 * A 14 by 14 scroll button for PageControl's header row with a transparent normal border; its
 * border is drawn by the base VirtualButton.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ValnoLia.U4.Controls
{
	/// <summary>
	/// PageControl的滚动按钮
	/// </summary>
	internal class PageScrollButton : VirtualButton
	{
		public PageScrollButton(int left, int top)
			: base(left, top, 14, 14, 2)
		{
			BorderNormalColor = Color.Transparent;
		}

		protected override void DrawBorder(Graphics g, GraphicsPath gp, Rectangle rec)
		{
			base.DrawBorder(g, gp, rec);
		}
	}
}
