/*
 * Adds to a DateTimePicker the same right-to-left mirroring of position used by the other
 * layout-aware controls, plus a HelpKey string that is only stored. The first non-(0,0) location
 * assigned through Location becomes the origin. LayoutMySelf then either restores that origin or
 * mirrors it across the parent's width, and it runs on parent change, on resize and on the first
 * location change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenleVik;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// 湖汜腎嗣迡遳
    /// </summary>
    public class PPSDateTimePicker : DateTimePicker, IControlLayout
    {
        private String m_helpkey = null;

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
                // Because Control.Location is hidden rather than overridden, only assignments made
                // through a PPSDateTimePicker reference record the origin, and only the first one
                // other than (0,0).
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
                // Restores the recorded origin and left-to-right text; a picker that was never
                // given a non-(0,0) location, or has no parent yet, is left alone.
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
                // For a parent width of 600, a recorded X of 30 and a width of 150, X becomes 420
                // and Y is kept. An exact FlowLayoutPanel parent is skipped.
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
            // The flag is cleared after the first pass, so later moves do not run layout again.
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
            // The mirrored X uses Width, so resizing recomputes it.
            LayoutMySelf();
        }

        [Description("HelpKey")]
        [DefaultValue("")]
        [Category("Localization Key")]
        public String HelpKey
        {
            set
            {
                // Stored only; nothing in this class reads it.
                m_helpkey = value;
            }
            get
            {
                return m_helpkey;
            }
        }

        private Point preLocation = Point.Empty;
        private Boolean setLocation = true;
    }
}
