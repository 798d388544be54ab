/*
 * Holds one string channel value, null until set, stored unchecked.
 */
namespace PelsaVan.OrgData
{
	public class OTAChannel
	{
		private string m_OTACH;
	
		public string OTACH
		{
			get
			{
				return this.m_OTACH;
			}
			set
			{
				this.m_OTACH = value;
			}
		}
	}
}
