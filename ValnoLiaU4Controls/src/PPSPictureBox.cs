/*
 * Extends PictureBox with the same left/right position mirroring as the other layout-aware
 * controls, and also flips its image horizontally when it is mirrored into right layout. The
 * origin is the first non-(0,0) location set through Location, or whatever ChangePreLocation sets.
 * LayoutMySelf applies that origin on parent change, on resize and on the first location change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RenleVik;

namespace ValnoLia.U4.Controls
{
    public class PPSPictureBox : PictureBox, IControlLayout
    {
        public bool SetLocation
        {
            get { return setLocation; }
            set
            {
                setLocation = value;
            }
        }

        private Point PreLocation
        {
            get { return preLocation; }
            set { preLocation = value; }
        }

        public new Point Location
        {
            get { return base.Location; }
            set
            {
                // Records only the first non-(0,0) assignment made through this type; assignments
                // through a Control-typed reference bypass it.
                if (PreLocation.Equals(Point.Empty))
                {
                    PreLocation = value;
                }
                base.Location = value;
            }
        }

        /// <summary>
        /// 婓邯遺統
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
        /// 婓邯眻剿
        /// 岆豭婓dataGridView吽床啞昹
        /// </summary>
        public void RightLayout()
        {
            if (!PreLocation.Equals(Point.Empty) && Parent != null && Parent.GetType() != typeof(FlowLayoutPanel))
            {
                // A parent width of 400, a recorded X of 50 and a width of 64 give X 286. An exact
                // FlowLayoutPanel parent is skipped.
                Location = new Point(Parent.Size.Width - PreLocation.X - Width, PreLocation.Y);
                RightToLeft = RightToLeft.Yes;
                // The image is flipped horizontally in place once; repeated
                // right-to-left passes leave an already flipped image as it is.
                if (Image != null && !ReferenceEquals(Image, mirroredImage))
                {
                    Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    mirroredImage = Image;
                }
            }
        }

        /// <summary>
        /// 遜崝褫眕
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

        /// <summary>
        /// 眈32589辦醴蜆盄ㄛ1夔扢离腔Keyㄛ2岆瘁桉噤蜆盄
        /// </summary>
        /// <param name="pt">pointㄗ眈Form₪峈(0,0)腔沭痄﹝</param>
        public void ChangePreLocation(Point pt)
        {
            // Writes the field directly, so unlike the Location setter it replaces an origin that
            // is already recorded, and it does not move the control until the next layout pass.
            preLocation.X = pt.X;
            preLocation.Y = pt.Y;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            LayoutMySelf();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // Only the first location change triggers layout; the flag is then cleared.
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
            // The mirrored X uses Width, so each resize recomputes it.
            LayoutMySelf();
        }

        /// <remarks>
        /// 憩岆瘁晇隅怀黍昢珆尨婓挳輛俴奀痄倰Location
        /// </remarks>
        private Point preLocation = Point.Empty;
        private bool setLocation = true;
        /// <summary>
        /// Compared by reference, so assigning a different Image object lets the next right-layout
        /// pass flip it.
        /// </summary>
        private Image mirroredImage;
    }
}
