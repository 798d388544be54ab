/*
 * Provides a double-buffered panel that takes focus when clicked and, when AutoScroll is on, moves
 * its vertical scroll bar with the mouse wheel. Children implementing IControlLayout are asked to
 * lay themselves out whenever the panel's size or dock changes. The panel also remembers the first
 * dock style it receives, and LocalizationLayOut swaps Left and Right docking when the current
 * language uses right layout mode.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using RenleVik;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// 扢离坳蚚腔PanelㄛPanel輛梑尨笭⺼堤寀源僇跡髡嗣蛌諳㊣埭
    /// </summary>
    public class DoubleBufferedPanel : Panel, IContainerLayout, ILocalizationLayOut
    {   
        /// <remarks>
        /// 沭閥檀戙眻剿底脹褫眕脤戙眻剿腔謗隴祩桶
        /// </remarks>
        private DockStyle m_defaultDockStyle = DockStyle.None;

        public DoubleBufferedPanel()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// 眊瘍⺼堤寀源
        /// </summary>
        [DefaultValue(true)]
        new public bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        /// <summary>
        /// 狟善潰脤翑聆彸箝俴弇
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Taking focus on click lets the panel receive the keyboard and wheel input that is
            // sent to the focused control.
            if (!Focused)
                Focus();
        }

        /// <summary>
        /// 狟善潰脤翑堎瘍滾恅
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (AutoScroll)
            {
                // One notch is 120 units, so Delta -120 with 3 scroll lines gives -3; subtracting
                // it moves the bar 3 units down, clamped to Maximum, while a positive delta moves
                // it up, clamped to Minimum.
                int delta = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
                if (delta < 0)
                {
                    if (VerticalScroll.Value - delta > VerticalScroll.Maximum)
                    {
                        VerticalScroll.Value = VerticalScroll.Maximum;
                    }
                    else
                    {
                        VerticalScroll.Value -= delta;
                    }
                }
                else
                {
                    if (VerticalScroll.Value - delta < VerticalScroll.Minimum)
                    {
                        VerticalScroll.Value = VerticalScroll.Minimum;
                    }
                    else
                    {
                        VerticalScroll.Value -= delta;
                    }
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutChild();
        }

        public void LayoutChild()
        {
            IControlLayout childlayout;
            foreach (Control child in Controls)
            {
                if (child is IControlLayout)
                {
                    childlayout = child as IControlLayout;
                    childlayout.LayoutMySelf();
                }
            }
        }

        protected DockStyle DefaultDockStyle
        {
            get { return m_defaultDockStyle; }
            set { m_defaultDockStyle = value; }
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);

            // The first dock style received is kept as the default, and LocalizationLayOut always
            // works from that value, so in left mode a later Dock change is reset to it.
            if (DefaultDockStyle == DockStyle.None)
            {
                DefaultDockStyle = Dock;
            }

            LocalizationLayOut();
            LayoutChild();
        }

        /// <summary>
        /// Returns without change when no language features are available. In right mode a Left or
        /// Right default is mirrored and any other default leaves Dock untouched; in other modes
        /// Dock is restored to the default. Setting Dock here raises DockChanged again, but the
        /// repeated call computes the same value, so no further change follows.
        /// </summary>
        public virtual void LocalizationLayOut()
        {
            LanguageFeatures curlanguage = LanguageConfig.GetCurrentLanguageFeatures();

            if (curlanguage == null)
            {
                return ;
            }

            if (curlanguage.LayoutMode == LayoutMode.right)
            {
                if (DefaultDockStyle == DockStyle.Left)
                {
                    Dock = DockStyle.Right;
                }

                if (DefaultDockStyle == DockStyle.Right)
                {
                    Dock = DockStyle.Left;
                }
            }
            else
            {
                Dock = DefaultDockStyle;
            }
        }       
    }
}
