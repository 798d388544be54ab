/*
 * Carries the page being selected and the page selected before, each with its index in the
 * collection, to SelectedPageChange handlers. PageControl builds it before switching, and an index
 * of -1 means there was no page.
 */
using System;

namespace ValnoLia.U4.Controls
{
	/// <summary>
	/// 选中页改变事件参数
	/// </summary>
	public class SelectedPageChangeEventArgs : EventArgs
	{
		private Page			newPage;
		private int				newIndex;
		private Page			oldPage;
		private int				oldIndex;

		/// <param name="newPage">新页</param>
		/// <param name="newIndex">新页Index</param>
		/// <param name="oldPage">原页</param>
		/// <param name="oldIndex">原页index</param>
		public SelectedPageChangeEventArgs(
			Page newPage,
			int newIndex,
			Page oldPage,
			int oldIndex)
		{
			this.newPage = newPage;
			this.newIndex = newIndex;
			this.oldPage = oldPage;
			this.oldIndex = oldIndex;
		}

		public Page NewPage
		{
			get{ return newPage; }
		}
		public int NewIndex
		{
			get{ return newIndex; }
		}
		public Page OldPage
		{
			get{ return oldPage; }
		}
		public int OldIndex
		{
			get{ return oldIndex; }
		}
	}

	/// <summary>
	/// Signature for SelectedPageChange handlers; PageControl passes itself as sender.
	/// </summary>
	public delegate void SelectedPageChangeEventHandler(object sender,SelectedPageChangeEventArgs e);
}
