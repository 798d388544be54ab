/*
 * A check box whose Text is refilled from a LanguageManager key on every text change, and whose
 * position follows the current language's layout mode. Depending on that mode, it restores its
 * first recorded location or mirrors it across the parent, taking the first value other than (0,0)
 * assigned through its own Location property. It also switches its text colour with the enabled
 * state and stores an optional HelpKey.
 */
using System;
using RenleVik;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace ValnoLia.U4.Controls
{
    public class PPSCheckBox : CheckBox,ILocalization,IControlLayout
    {

        private string m_languagekey;
        [Description("扢离嗣逄晟腔Key"), DefaultValue(""), Category("Localization Key")]
        public string LanguageKey
        {
            get
            {
                return m_languagekey;
            }
            set
            {
                m_languagekey = value;
                // Runs the lookup at once; TextChanged handlers receive null EventArgs from this
                // call.
                OnTextChanged(null);
            }
        }
        public void FillLanguage(object value)
        {
            if (value != null && value.ToString().Length > 0)
                this.Text = value.ToString();
        }
        /// <summary>
        /// While a key is set, a direct Text assignment is replaced by the keyed string whenever
        /// the lookup result is non-empty.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (m_languagekey != null)
            {
                FillLanguage(RenleVik.LanguageManager.Instance.GetKeyStr(m_languagekey));
            }
            base.OnTextChanged(e);
        }

        private bool setLocation = true;
        public bool SetLocation
        {
            get { return setLocation; }
            set { setLocation = value; }
        }

        private Point preLocation = Point.Empty;
        private Point PreLocation
        {
            get { return preLocation; }
            set { preLocation = value; }
        }

        /// <summary>
        /// Hides CheckBox.Location, so the anchor is recorded only through a PPSCheckBox-typed
        /// reference and only from the first value other than (0,0).
        /// </summary>
        public new Point Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                if (PreLocation.Equals(Point.Empty))
                {
                    PreLocation = value;
                }
                base.Location = value;
            }
        }


        public void LeftLayout()
        {
            Point old_loc = PreLocation;
            if (!old_loc.Equals(Point.Empty) && this.Parent != null)
            {
                Location = new Point(PreLocation.X, PreLocation.Y);
                RightToLeft = RightToLeft.No;
            }
        }
        public void RightLayout()
        {
            Point old_loc = PreLocation;
            if (!old_loc.Equals(Point.Empty) && this.Parent != null)
            {
                // Example: parent width 300, anchor X 10 and Width 90 give X = 200.
                Location = new Point(Parent.Size.Width - PreLocation.X - Width, PreLocation.Y);
                RightToLeft = RightToLeft.Yes;
            }
        }
        public void LayoutMySelf()
        {
            LanguageFeatures m_language = null;
            m_language = LanguageConfig.GetCurrentLanguageFeatures();
            if (m_language != null)
            {
                switch (m_language.LayoutMode)
                {
                    case LayoutMode.LeftLayout:

                        LeftLayout();
                        break;

                    case LayoutMode.RightLayout:

                        RightLayout();
                        break;

                    default:
                        break;
                }
            }
        }
        public PPSCheckBox()
        {
            this.Font = new Font("Trebuchet MS", 10.5F, FontStyle.Bold);
        }

        #region override methond

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            LayoutMySelf();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // The flag is cleared after the first layout pass, so later moves keep their position.
            if (SetLocation)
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

        /// <summary>
        /// Overwrites ForeColor on every enabled change, so a custom ForeColor becomes Black when
        /// the box is re-enabled.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!this.Enabled)
            {

                this.ForeColor = Color.DarkGray;
            }
            else
            {
                this.ForeColor = Color.Black;
            }
            base.OnEnabledChanged(e);
        }
        #endregion
        private string m_helpkey;
        [Category("Localization Key"),DefaultValue(""),Description("HelpKey")]
        public string HelpKey
        {
            get { return m_helpkey; }
            set { m_helpkey = value; }
        }
    }
}
