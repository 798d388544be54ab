/*
 * A TextBox that moves to a mirrored position when the current language uses a right-to-left
 * layout, and greys its text while disabled. The first non-empty Location it is given is kept as
 * its left-layout origin. LayoutMySelf reads the language's layout mode and then either restores
 * that origin or mirrors it across the parent's width. This happens when the parent or size
 * changes and on the first location change.
 */
namespace ValnoLia.U4.Controls
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	using RenleVik;
	public class PPSTextBox : TextBox,IControlLayout
	{
	//语言处理
		string m_helpkey;
		public PPSTextBox()
		{
		}
//假装左右停靠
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



		Point PreLocation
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

		Point preLocation = Point.Empty;

		bool setLocation = true;


		public new Point Location
		{
			get
			{
				return base.Location;
			}
			set
			{
				// Only the first non-empty location is recorded, so positions later set by
				// RightLayout do not replace the left-layout origin.
				if (this.PreLocation.Equals(Point.Empty))
				{
					PreLocation = value;
				}
				base.Location = value;
			}
		}


		public void LeftLayout()
		{

			// Nothing moves until an origin has been recorded and a parent exists, because
			// mirroring needs the parent's width.
			if ((!PreLocation.Equals(Point.Empty)) && (this.Parent != null))
			{
				Location = new Point(PreLocation.X, PreLocation.Y);
				this.RightToLeft = RightToLeft.No;
			}
		}

		public void RightLayout()
		{
			if ((!PreLocation.Equals(Point.Empty)) && (this.Parent != null))
			{
				// Mirrors the origin across the parent. With parent width 400, origin X 20 and box
				// width 100, the new X is 400 - 20 - 100 = 280, and Y is unchanged.
				Location = new Point(this.Parent.Size.Width - PreLocation.X - this.Width, PreLocation.Y);
				this.RightToLeft = RightToLeft.Yes;
			}
		}

		public void LayoutMySelf()
		{
			LanguageFeatures lf = null;
			lf = LanguageConfig.GetCurrentLanguageFeatures();
			if (lf != null)
			{
				switch (lf.LayoutMode)
				{
					case LayoutMode.Left:
						{
							LeftLayout();
							break;
						}
					case LayoutMode.Right:
						{
							RightLayout();
							break;
						}
					default:
						{
							// Any other layout mode leaves the position and reading order
							// untouched.
							return;
						}
				}
			}
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			LayoutMySelf();
		}
		protected override void OnLocationChanged(EventArgs e)
		{
			// Layout runs on the first location change only, and the flag is cleared once that
			// layout has run.
			if (this.SetLocation)
			{
				LayoutMySelf();
				SetLocation = false;
			}
			base.OnLocationChanged(e);
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			LayoutMySelf();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			// Disabled boxes show dark gray text and enabled ones black, replacing any ForeColor
			// set earlier.
			if (!this.Enabled)
			{
				this.ForeColor=Color.DarkGray;
			}
			else
			{
				this.ForeColor=Color.Black;
			}
			base.OnEnabledChanged(e);
		}
		[Description("HelpKey"),Category("Localization Key"),DefaultValue("")]
		public string HelpKey
		{
			get
			{
				return this.m_helpkey;
			}
			set
			{
				this.m_helpkey=value;

			}
		}
	}
}
