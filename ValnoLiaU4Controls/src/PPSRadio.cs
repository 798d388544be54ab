/*
 * A radio button that takes its text from a localization lookup and mirrors its position for
 * right-to-left languages. Setting LanguageKey replaces Text with the string LanguageManager
 * returns for that key. The first point assigned through this class's Location is kept as a
 * reference. LayoutMySelf then either restores that point or mirrors it across the parent,
 * depending on the current language's LayoutMode.
 */
using System.Drawing;
using RenleVik;
namespace ValnoLia.U4.Controls
{
	public class PPSRadio : System.Windows.Forms.RadioButton, RenleVik.ILocalization,IControlLayout
	{
		public PPSRadio()
		{
		}

        private string m_languagekey;
         [System.ComponentModel.Description("扢离嗣逄晟腔Key")]
        [System.ComponentModel.Category("Localization Key")]
        [System.ComponentModel.DefaultValue("")]
		public string LanguageKey
		{
			get
			{
				return m_languagekey;
			}
			set
			{
				m_languagekey=value;
				// Calling OnTextChanged here applies the new key at once, passing null EventArgs
				// on to the base handler.
				OnTextChanged(null);
			}
		}
		public void FillLanguage(object value)
		{
			// A null or empty lookup result keeps the current Text, so a missing translation
			// leaves the existing text in place.
			if(value!=null && value.ToString().Length>0)
			{
				this.Text=value.ToString();
			}
		}

        protected override void OnTextChanged(System.EventArgs e)
		{
			if(m_languagekey!=null)
			{
				this.FillLanguage(LanguageManager.Instance.GetKeyStr(m_languagekey));
			}
			base.OnTextChanged (e);
		}

		private System.Drawing.Point preLocation = System.Drawing.Point.Empty;
        private bool setLocation = true;

		public bool SetLocation
		{
			get
			{
				return setLocation;
			}
			set
			{
				setLocation = value;
			}
		}

		private System.Drawing.Point PreLocation
		{ 
			get
			{
				return preLocation;
			} 
			set
			{
				preLocation = value;
			} 
		}

        new public System.Drawing.Point Location
		{
			get
			{
                return base.Location;
            }
			set
			{
				// Only the first assigned point is kept. Since Point.Empty is (0,0), a control
				// placed at (0,0) records nothing, and both layout methods then do nothing.
				if(PreLocation.Equals(System.Drawing.Point.Empty))
				{
					PreLocation = value;
				}
				base.Location = value;
			}
		}

		public void LeftLayout()
		{
			if(!this.PreLocation.Equals(System.Drawing.Point.Empty) && this.Parent!=null)
			{
				this.Location = new System.Drawing.Point(this.PreLocation.X ,this.PreLocation.Y );
				this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			}
		}

		public void RightLayout()
		{
			if(!this.PreLocation.Equals(System.Drawing.Point.Empty) && this.Parent!=null)
			{
				// Mirrors the original left offset across the parent: parent width 300,
				// PreLocation.X 20 and Width 80 give X = 300 - 20 - 80 = 200.
				this.Location = new System.Drawing.Point(this.Parent.Size.Width-this.PreLocation.X - this.Width ,this.PreLocation.Y );
				this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			}
		}
		public void LayoutMySelf()
		{
			RenleVik.LanguageFeatures lf = null;
			lf = RenleVik.LanguageConfig.GetCurrentLanguageFeatures();
			if(lf!=null)
			{
				switch(lf.LayoutMode)
				{
					case LayoutMode.LeftAlways:
						this.LeftLayout();
						break;
					case LayoutMode.RightAlways:
						this.RightLayout();
						break;
					// Any other layout mode leaves position and RightToLeft unchanged.
					default:
						break;
				}
			}
		}
		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged (e);
			this.LayoutMySelf();
		}

		protected override void OnLocationChanged(System.EventArgs e)
		{
			// SetLocation is cleared after the first location change, so later moves don't reapply
			// the language layout; setting it back to true arms it again.
			if(SetLocation)
			{
				LayoutMySelf();
				SetLocation = false;
			}
			base.OnLocationChanged (e);
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged (e);
			this.LayoutMySelf();
		}

        [System.ComponentModel.Category("Localization Key")]
        [System.ComponentModel.Description("HelpKey")]
        [System.ComponentModel.DefaultValue("")]
		public string HelpKey
		{
			get
			{
				return m_helpkey;
			}
			set
			{
				m_helpkey=value;
			}
		}

        private string m_helpkey;
 
	}
}
