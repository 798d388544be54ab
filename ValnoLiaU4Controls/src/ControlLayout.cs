using System.Drawing;
using System.Windows.Forms;
using RenleVik;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Language text and left/right layout of PPSLabel and PPSComboBox, the same rules as the other
    /// PPS controls: the first Location set on the control is its left-to-right place, mirrored
    /// across the parent when the current language lays out right to left.
    /// </summary>
    internal class ControlLayout
    {
        private readonly Control owner;
        private Point preLocation = Point.Empty;
        private string languageKey;

        internal ControlLayout(Control owner)
        {
            this.owner = owner;
            SetLocation = true;
            owner.ParentChanged += delegate { LayoutMySelf(); };
            owner.SizeChanged += delegate { LayoutMySelf(); };
            owner.LocationChanged += delegate { LocationChanged(); };
        }

        internal bool SetLocation { get; set; }

        /// <summary>
        /// A key with a text replaces the control's text; a null key or one without text keeps it.
        /// </summary>
        internal string LanguageKey
        {
            get { return languageKey; }
            set
            {
                languageKey = value;
                string text = LanguageManager.Instance.GetKeyStr(value);
                if (!string.IsNullOrEmpty(text))
                {
                    owner.Text = text;
                }
            }
        }

        internal void LayoutMySelf()
        {
            LanguageFeatures lf = LanguageConfig.GetCurrentLanguageFeatures();
            if (lf == null || preLocation.Equals(Point.Empty) || owner.Parent == null)
            {
                return;
            }
            switch (lf.LayoutMode)
            {
                case LayoutMode.LeftToRight:
                    owner.Location = preLocation;
                    owner.RightToLeft = RightToLeft.No;
                    break;
                case LayoutMode.RightToLeft:
                    owner.Location = new Point(owner.Parent.Width - preLocation.X - owner.Width, preLocation.Y);
                    owner.RightToLeft = RightToLeft.Yes;
                    break;
            }
        }

        internal void Record(Point location)
        {
            if (preLocation.Equals(Point.Empty))
            {
                preLocation = location;
            }
        }

        /// <summary>
        /// Only the first location change lays the control out.
        /// </summary>
        private void LocationChanged()
        {
            if (SetLocation)
            {
                SetLocation = false;
                LayoutMySelf();
            }
        }
    }
}
