/*
 * Ties three string IDs (channel, SUID and group) to two boolean flags in one mutable record.
 */
namespace PelsaVan.OrgData
{
	public class P25TCallAlertSUIDGroup
	{
		/// <summary>
		/// Strings start null and bools start false until assigned, since no constructor sets them.
		/// </summary>
		private string m_ChannelID;
	
		private string m_SUID;
	
		private string m_GroupID;
	
		/// <summary>
		/// Enable and Alt are independent; setting one leaves the other unchanged.
		/// </summary>
		private bool m_Enable;
	
		private bool m_Alt;
	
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
		
		public string SUID
		{
			get
			{
				return this.m_SUID;
			}
			set
			{
				this.m_SUID = value;
			}
		}
		
		public string GroupID
		{
			get
			{
				return this.m_GroupID;
			}
			set
			{
				this.m_GroupID = value;
			}
		}
		
		public bool Enable
		{
			get
			{
				return this.m_Enable;
			}
			set
			{
				this.m_Enable = value;
			}
		}
		
		public bool Alt
		{
			get
			{
				return this.m_Alt;
			}
			set
			{
				this.m_Alt = value;
			}
		}
	}
}
