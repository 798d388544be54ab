/*
 * Pairs a string identifier with an integer identifier in one mutable record, with no checks.
 */
namespace PelsaVan.OrgData
{
	public class MDC1200AcativationInfo
	{
		/// <summary>
		/// Null until a caller assigns it.
		/// </summary>
		private string m_TransmitModeID;
	
		private int m_RepeaterID;
	
		public string TransmitModeID
		{
			get
			{
				return this.m_TransmitModeID;
			}
			set
			{
				this.m_TransmitModeID = value;
			}
		}
		
		public int RepeaterID
		{
			get
			{
				return this.m_RepeaterID;
			}
			set
			{
				this.m_RepeaterID = value;
			}
		}
	}
}
