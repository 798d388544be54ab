/*
 * Combo box that hands its language text and left/right placement to a ControlLayout. The Location
 * setter records the first location ever set as the left-to-right place before moving the control,
 * and LayoutMySelf reapplies that place for the current language.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Combo box with a language key, a help key and left/right layout.
    /// </summary>
    public class PPSComboBox : ComboBox, IControlLayout
    {
        private readonly ControlLayout layout;

        public PPSComboBox()
        {
            layout = new ControlLayout(this);
        }

        [Description("扢离嗣逄晟腔Key"), DefaultValue(""), Category("Localization Key")]
        public string LanguageKey
        {
            get { return layout.LanguageKey; }
            set { layout.LanguageKey = value; }
        }

        [Category("Localization Key"), DefaultValue(""), Description("HelpKey")]
        public string HelpKey { get; set; }

        public bool SetLocation
        {
            get { return layout.SetLocation; }
            set { layout.SetLocation = value; }
        }

        /// <summary>
        /// new hides Control.Location, so only assignments made through a PPSComboBox-typed
        /// reference reach Record; setting Location through a Control reference skips it.
        /// </summary>
        public new Point Location
        {
            get { return base.Location; }
            set
            {
                layout.Record(value);
                base.Location = value;
            }
        }

        public void LayoutMySelf()
        {
            layout.LayoutMySelf();
        }
    }
}
