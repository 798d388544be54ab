/*
 * Groups integer photo settings in one mutable record: PhotoFormat, ResolutionX and ResolutionY,
 * ColorBit and ZipParameter, plus Pre counterparts for the resolution and zip values. No setter
 * validates or links fields, so changing ResolutionX leaves PreResolutionX untouched.
 */
namespace PelsaVan.OrgData
{
	public class MakePhoto
	{
		private int m_PhotoFormat;
	
		private int m_ResolutionX;
	
		private int m_ResolutionY;
	
		/// <summary>
		/// Stored apart from m_ResolutionX; nothing copies one to the other.
		/// </summary>
		private int m_PreResolutionX;
	
		private int m_PreResolutionY;
	
		private int m_ColorBit;
	
		/// <summary>
		/// Any int, including zero or negative, is kept as given.
		/// </summary>
		private int m_ZipParameter;
	
		private int m_PreZipParameter;
	
		public int PhotoFormat
		{
			get
			{
				return this.m_PhotoFormat;
			}
			set
			{
				this.m_PhotoFormat = value;
			}
		}
		
		public int ResolutionX
		{
			get
			{
				return this.m_ResolutionX;
			}
			set
			{
				this.m_ResolutionX = value;
			}
		}
		
		public int ResolutionY
		{
			get
			{
				return this.m_ResolutionY;
			}
			set
			{
				this.m_ResolutionY = value;
			}
		}
		
		public int PreResolutionX
		{
			get
			{
				return this.m_PreResolutionX;
			}
			set
			{
				this.m_PreResolutionX = value;
			}
		}
		
		public int PreResolutionY
		{
			get
			{
				return this.m_PreResolutionY;
			}
			set
			{
				this.m_PreResolutionY = value;
			}
		}
		
		public int ColorBit
		{
			get
			{
				return this.m_ColorBit;
			}
			set
			{
				this.m_ColorBit = value;
			}
		}
		
		public int ZipParameter
		{
			get
			{
				return this.m_ZipParameter;
			}
			set
			{
				this.m_ZipParameter = value;
			}
		}
		
		public int PreZipParameter
		{
			get
			{
				return this.m_PreZipParameter;
			}
			set
			{
				this.m_PreZipParameter = value;
			}
		}
	}
}
