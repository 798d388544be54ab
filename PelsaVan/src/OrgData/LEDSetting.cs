/*
 * Holds one integer setting; the setter stores any value unchecked.
 */
namespace PelsaVan.OrgData
{
	public class LEDSetting
	{
		private int m_LedOnOff;
	
		public int LedOnOff
		{
			get
			{
				return this.m_LedOnOff;
			}
			set
			{
				this.m_LedOnOff = value;
			}
		}
	}
}
