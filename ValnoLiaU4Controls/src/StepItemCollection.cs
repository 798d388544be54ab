/*
 * A typed list of StepItem tied to its owning StepBar. Inserting an item sizes it to the bar's
 * ItemWidth and ItemHeight and parents it to the bar; removing it clears Parent. Both repaint the
 * bar. Add and Insert ignore an item already present.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
	/// <summary>
	/// Summary description for StepItemCollection.
	/// </summary>
	public class StepItemCollection : CollectionBase
	{
		#region private variables
		private StepBar container = null;
		#endregion

		#region construct & destruct
		internal StepItemCollection(StepBar container)
		{
			this.container = container;
		}
		#endregion

		#region interface
		public StepItem this [int index]
		{
			get
			{
				// Out-of-range indexes return null instead of throwing.
				if (index < 0 || index >= Count)
				{
					return null;
				}
				return (StepItem) List[index];
			}
		}
		#endregion
		#region method list
		public int Add(StepItem button)
		{
			// Adding an item already present returns its existing index and changes nothing.
			if (List.Contains(button))
			{	return List.IndexOf(button); }
			return List.Add(button);
		}

		public StepItem Add()
		{
			StepItem item = new StepItem();
			List.Add(item);
			return item;
		}

		public void Remove(StepItem button)
		{
			if (! List.Contains(button))
				return;

			// This method never removes the last remaining item, so it can't empty the list.
			if (Count == 1)
				return;

			List.Remove(button);
		}

		public void Insert(int index, StepItem button)
		{
			if (List.Contains(button))
				return;
			List.Insert(index, button);
		}

		public int IndexOf(StepItem button)
		{
			return List.IndexOf(button);
		}

		public bool Contains(StepItem button)
		{
			return List.Contains(button);
		}
		#endregion

		#region event control
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			StepItem button = (StepItem)value;
			button.Parent = null;
			if (container != null)
			{
				container.Invalidate();
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);
			// Without a bar the item keeps its own size and parent.
			if (container == null)
			{
				return;
			}
			StepItem button = (StepItem)value;
			button.Width = container.ItemWidth;
			button.Height = container.ItemHeight;
			button.Parent = container;
			container.Invalidate();
		}
		#endregion

	}
}
