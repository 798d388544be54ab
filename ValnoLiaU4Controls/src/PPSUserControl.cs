/*
 * A transparent, double-buffered WinForms base control that asks each direct child implementing
 * IControlLayout to lay itself out whenever its size or parent changes. On a parent change it also
 * applies the current language's layout direction to RightToLeft.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RenleVik;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// 代表ValnoLia.U4 Context的父控件
    /// 实现了OnSizeChange事件，用以控制该控件的子控件的布局
    /// </summary>
    public class PPSUserControl : UserControl,IContainerLayout
    {
        /// <summary>
        /// Title与Data部分中间会隔开个空格
        /// 避免两者靠在一块
        /// </summary>
        public const string TitleSpace = "      ";

        /// <summary>
        /// Created in InitializeComponent and disposed with the control when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 初始化
        /// </summary>
        public PPSUserControl()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
            // Must run after InitializeComponent, which sets AutoScaleMode to Font; this line
            // overrides that with None.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

        }

        /// <summary>
        /// 当该控件的大小被改变之后，所做的布局工作
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            LayoutChild();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            LayoutChild();

            // If no language features are returned, RightToLeft keeps whatever value it already
            // had.
            LanguageFeatures lf = LanguageConfig.GetCurrentLanguageFeatures();

            if (null != lf)
            {
                if (lf.LayoutMode == LayoutMode.RightToLeft)
                {
                    this.RightToLeft = RightToLeft.Yes;
                    // Returning here keeps the fall-through assignment of No from undoing Yes.
                    return;
                }
                this.RightToLeft = RightToLeft.No;
            }
        }


        public void LayoutChild()
        {
            // Only direct children are visited, and children not implementing IControlLayout are
            // skipped.
            foreach (Control child in this.Controls)
            {
                if (child is IControlLayout)
                {
                    IControlLayout pc = child as IControlLayout;
                    pc.LayoutMySelf();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
