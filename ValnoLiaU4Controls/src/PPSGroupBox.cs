/*
 * Extends GroupBox with position mirroring for right layout mode and a caption filled from a
 * localization key. The first non-(0,0) location set through Location is kept as the origin, and
 * LayoutMySelf restores or mirrors it on parent change, on resize and on the first location
 * change. Setting LanguageKey forces OnTextChanged, which looks the key up with GetKeyStr and
 * replaces Text with the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenleVik;
using System.ComponentModel;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// PPSGroupBox
    /// 腔GroupBoxㄛ耜善浶昹
    /// 婓最统郔Γ枑耜善AutoSize?true 婓豎來繫斤擁昹
    /// </summary>
    public class PPSGroupBox : GroupBox, IControlLayout, ILocalization
    {
        #region IControlLayout 냥逄晟統郔

        /// <summary>
        /// 眈32589辦醴衵樓耜善SetLocation
        /// </summary>
        public bool SetLocation
        {
            get { return setLocation; }
            set
            {
                setLocation = value;
            }
        }

        /// <summary>
        /// 眈32589辦醴衵樓耜善PreLocation
        /// </summary>
        private Point PreLocation
        {
            get { return preLocation; }
            set { preLocation = value; }
        }

        /// <summary>
        /// 眈32589辦醴衵樓耜善Location
        /// 眈32589辦醴矜蝠眻剿痄﹝
        /// </summary>
        public new Point Location
        {
            get { return base.Location; }
            set
            {
                // Only the first non-(0,0) value is recorded, and only when it is assigned through
                // this type, since the property hides Control.Location rather than overriding it.
                if (PreLocation.Equals(Point.Empty))
                {
                    this.PreLocation = value;
                }
                base.Location = value;
            }
        }

        /// <summary>
        /// 眈32589辦醴矜蝠眻剿痄﹞
        /// </summary>
        public void LeftLayout()
        {
            // 隅波釗岆攢珩鄯紗敦眻紗釗
            if (!PreLocation.Equals(Point.Empty) && Parent != null)
            {
                this.Location = new Point(PreLocation.X, PreLocation.Y);
                this.RightToLeft = RightToLeft.No;
            }
        }

        /// <summary>
        /// 眈32589辦醴矜蝠堎眻剿痄﹞
        /// </summary>
        public void RightLayout()
        {
            // 隅波釗岆攢珩鄯紗敦眻紗釗
            if (!PreLocation.Equals(Point.Empty) && Parent != null && Parent.GetType() != typeof(FlowLayoutPanel))
            {
                // Example: a parent 500 wide, a recorded X of 10 and a box 200 wide give X 290.
                // Parents of exact type FlowLayoutPanel are skipped.
                Location = new Point(Parent.Size.Width - PreLocation.X - Width, PreLocation.Y);
                RightToLeft = RightToLeft.Yes;
            }
        }

        /// <summary>
        /// 涴昹苺腔痄﹞
        /// </summary>
        public void LayoutMySelf()
        {
            LanguageFeatures currentFeatures = null;
            currentFeatures = LanguageConfig.GetCurrentLanguageFeatures();
            if (currentFeatures != null)
            {
                switch (currentFeatures.LayoutMode)
                {
                    case LayoutMode.left:
                        LeftLayout();
                        break;

                    case LayoutMode.right:
                        RightLayout();
                        break;

                    default:
                        break;
                }
            }
        }

        #endregion
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            LayoutMySelf();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            if (SetLocation)
            {
                LayoutMySelf();
                // Cleared after the first pass, so later location changes run no layout.
                SetLocation = false;
            }

            base.OnLocationChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The mirrored X depends on Width, so resizing lays the box out again.
            LayoutMySelf();
        }

        private String m_languagekey = null;

        #region ILocalization 냥逄晟統郔

        /// <summary>
        /// <para>DESC:童雓潰⺼鐽腔Text趼睫</para>
        /// <para>OUTPUT:昹撻腔Text趼睫</para>
        /// </summary>
        [DefaultValue("")]
        [Category("Localization Key")]
        [Description("扢离嗣逄晟腔Key")]
        public string LanguageKey
        {
            set
            {
                m_languagekey = value;
                // Calling OnTextChanged directly applies the new key at once and raises
                // TextChanged.
                OnTextChanged(EventArgs.Empty);
            }
            get
            {
                return m_languagekey;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // While a key is set, every text change is followed by a lookup, so Text assigned
            // elsewhere is replaced by the localized string unless the lookup gives null or empty
            // text. A null key turns this off.
            if (m_languagekey != null)
            {
                FillLanguage(LanguageManager.Instance.GetKeyStr(m_languagekey));
            }
            base.OnTextChanged(e);
        }

        public void FillLanguage(object value)
        {
            // Null or empty values leave the current Text in place.
            if (value != null && value.ToString().Length > 0)
            {
                Text = value.ToString();
            }
        }
        #endregion

        private Point preLocation = Point.Empty;
        private Boolean setLocation = true;
    }
}
