/*
 * Stores one integer setting as a mutable holder; values pass unchecked.
 */
namespace PelsaVan.OrgData
{
	public class KeypadLock
	{
		private int m_AutoKeypadLock;
	
		public int AutoKeypadLock
		{
			get
			{
				return this.m_AutoKeypadLock;
			}
			set
			{
				this.m_AutoKeypadLock = value;
			}
		}
	}
}
