/*
 * TreeView subclass that adds no behaviour beyond its base.
 */
namespace ValnoLia.U4.Controls
{
using System.Windows.Forms;

	public class PPSTreeView : TreeView
	{
		public PPSTreeView()
		{
		}
	}
}
