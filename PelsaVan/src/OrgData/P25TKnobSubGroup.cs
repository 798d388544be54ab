/*
 * Describes one subgroup entry as a mutable record: three string IDs locating it by channel, group
 * and subgroup, a SeqNo, and integer fields for duty, priority, range, OTA, acknowledgement and
 * Alt. The nine acknowledgement fields form a grid of Voice, Text and Image by Recv, Read and
 * Manual. Nothing validates input or enforces uniqueness, so two entries may share the same IDs
 * and SeqNo.
 */
namespace PelsaVan.OrgData
{
	public class P25TKnobSubGroup
	{
		/// <summary>
		/// Strings stay null until assigned; no constructor fills them.
		/// </summary>
		private string m_ChannelID;
	
		private string m_GroupID;
	
		private string m_SubGroupID;
	
		/// <summary>
		/// Just stored; this class does not sort or renumber entries by it.
		/// </summary>
		private int m_SeqNo;
	
		/// <summary>
		/// These int fields are not limited to zero and one; any value is stored as given.
		/// </summary>
		private int m_OffDuty;
	
		private int m_Priority;
	
		private int m_OutOfRange;
	
		private int m_OTA;
	
		/// <summary>
		/// Voice row of the acknowledgement grid; Text and Image rows follow in the same Recv,
		/// Read, Manual order.
		/// </summary>
		private int m_VoiceRecvAck;
	
		private int m_VoiceReadAck;
	
		private int m_VoiceManualAck;
	
		private int m_TextRecvAck;
	
		private int m_TextReadAck;
	
		private int m_TextManualAck;
	
		private int m_ImageRecvAck;
	
		private int m_ImageReadAck;
	
		private int m_ImageManualAck;
	
		/// <summary>
		/// An int here, unlike the bool Alt in P25TCallAlertSUIDGroup.
		/// </summary>
		private int m_Alt;
	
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
		
		public string SubGroupID
		{
			get
			{
				return this.m_SubGroupID;
			}
			set
			{
				this.m_SubGroupID = value;
			}
		}
		
		public int SeqNo
		{
			get
			{
				return this.m_SeqNo;
			}
			set
			{
				this.m_SeqNo = value;
			}
		}
		
		public int OffDuty
		{
			get
			{
				return this.m_OffDuty;
			}
			set
			{
				this.m_OffDuty = value;
			}
		}
		
		public int Priority
		{
			get
			{
				return this.m_Priority;
			}
			set
			{
				this.m_Priority = value;
			}
		}
		
		public int OutOfRange
		{
			get
			{
				return this.m_OutOfRange;
			}
			set
			{
				this.m_OutOfRange = value;
			}
		}
		
		public int OTA
		{
			get
			{
				return this.m_OTA;
			}
			set
			{
				this.m_OTA = value;
			}
		}
		
		public int VoiceRecvAck
		{
			get
			{
				return this.m_VoiceRecvAck;
			}
			set
			{
				this.m_VoiceRecvAck = value;
			}
		}
		
		public int VoiceReadAck
		{
			get
			{
				return this.m_VoiceReadAck;
			}
			set
			{
				this.m_VoiceReadAck = value;
			}
		}
		
		public int VoiceManualAck
		{
			get
			{
				return this.m_VoiceManualAck;
			}
			set
			{
				this.m_VoiceManualAck = value;
			}
		}
		
		public int TextRecvAck
		{
			get
			{
				return this.m_TextRecvAck;
			}
			set
			{
				this.m_TextRecvAck = value;
			}
		}
		
		public int TextReadAck
		{
			get
			{
				return this.m_TextReadAck;
			}
			set
			{
				this.m_TextReadAck = value;
			}
		}
		
		public int TextManualAck
		{
			get
			{
				return this.m_TextManualAck;
			}
			set
			{
				this.m_TextManualAck = value;
			}
		}
		
		public int ImageRecvAck
		{
			get
			{
				return this.m_ImageRecvAck;
			}
			set
			{
				this.m_ImageRecvAck = value;
			}
		}
		
		public int ImageReadAck
		{
			get
			{
				return this.m_ImageReadAck;
			}
			set
			{
				this.m_ImageReadAck = value;
			}
		}
		
		public int ImageManualAck
		{
			get
			{
				return this.m_ImageManualAck;
			}
			set
			{
				this.m_ImageManualAck = value;
			}
		}
		
		public int Alt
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
