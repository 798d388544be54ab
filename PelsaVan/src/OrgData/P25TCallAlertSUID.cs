/*
 * Links a channel ID and a SUID, both strings, with two integers, CallAlertTimeout and
 * TGIDStayTime, in one mutable record; no setter checks its input.
 */
namespace PelsaVan.OrgData
{
	public class P25TCallAlertSUID
	{
		private string m_ChannelID;
	
		private string m_SUID;
	
		/// <summary>
		/// Any int is kept; no unit or range is enforced here.
		/// </summary>
		private int m_CallAlertTimeout;
	
		private int m_TGIDStayTime;
	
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
		
		public int CallAlertTimeout
		{
			get
			{
				return this.m_CallAlertTimeout;
			}
			set
			{
				this.m_CallAlertTimeout = value;
			}
		}
		
		public int TGIDStayTime
		{
			get
			{
				return this.m_TGIDStayTime;
			}
			set
			{
				this.m_TGIDStayTime = value;
			}
		}
	}
}
