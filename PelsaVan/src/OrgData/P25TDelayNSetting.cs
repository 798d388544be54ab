/*
 * Keeps a string channel ID with four integer settings in one mutable record; setters store values
 * as given.
 */
namespace PelsaVan.OrgData
{
	public class P25TDelayNSetting
	{
		private string m_ChannelID;
	
		/// <summary>
		/// An int, not a bool, so any value is accepted, not just zero or one.
		/// </summary>
		private int m_DelayNFeature;
	
		private int m_DelayNTime;
	
		/// <summary>
		/// Likewise an int; nothing ties it to m_CarrierOffDelayTime.
		/// </summary>
		private int m_EnableCarrierOffTime;
	
		private int m_CarrierOffDelayTime;
	
		public string ChannelID
		{
			get
			{
				return this.m_ChannelID;
			}
			set
			{
				this.m_ChannelID = value;
			}
		}
		
		public int DelayNFeature
		{
			get
			{
				return this.m_DelayNFeature;
			}
			set
			{
				this.m_DelayNFeature = value;
			}
		}
		
		public int DelayNTime
		{
			get
			{
				return this.m_DelayNTime;
			}
			set
			{
				this.m_DelayNTime = value;
			}
		}
		
		public int EnableCarrierOffTime
		{
			get
			{
				return this.m_EnableCarrierOffTime;
			}
			set
			{
				this.m_EnableCarrierOffTime = value;
			}
		}
		
		public int CarrierOffDelayTime
		{
			get
			{
				return this.m_CarrierOffDelayTime;
			}
			set
			{
				this.m_CarrierOffDelayTime = value;
			}
		}
	}
}
