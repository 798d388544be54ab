/*
 * Caption button that minimizes, maximizes, restores or closes the form it sits on, chosen by
 * BoxStyle. Setting BoxStyle loads the matching picture from the resources. A click on Maximize or
 * Restore also switches the style to the other one, so the next click undoes the first. It draws
 * no border and fills its shape with EnableDeepColor only while the pointer is over it or pressing
 * it.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// 最小化，最大化或关闭窗体的按钮
    /// </summary>
    public class MinizeBox : VirtualButton
    {
        private BoxStyle boxStyle;

        public MinizeBox(int left, int top)
            : base(left, top, 20, 20, 4)
        {
            // Assigning through the property rather than the field also loads the matching
            // picture.
            this.BoxStyle = BoxStyle.Minimize;
        }

        /// <summary>
        /// 最小化，最大化或关闭窗体的按钮的样式
        /// </summary>
        public BoxStyle BoxStyle
        {
            get
            {
                return boxStyle;
            }
            set
            {
                // There is no equality check, so the picture is reloaded even when the style does
                // not change.
                boxStyle = value;
                ChangePicture();
            }
        }

        /// <summary>
        /// Left empty so that no border is drawn.
        /// </summary>
        protected override void DrawBorder(Graphics g, GraphicsPath gp, Rectangle rec)
        {
        }

        protected override void DrawBackground(Graphics g, GraphicsPath gp, Rectangle rec)
        {
            // In the Out state nothing is filled, so the button shows only its picture.
            switch (this.MouseStatus)
            {
                case MouseStatus.Out:
                    break;

                case MouseStatus.In:
                case MouseStatus.Down:
                    using (SolidBrush sb = new SolidBrush(EnableDeepColor))
                    {
                        g.FillPath(sb, gp);
                    }
                    break;
                default:
                    break;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            //取得被按钮所在的窗体
            Form form = (Form)Parent;

            //若按钮父容器为空
            if (form == null)
            {
                return;
            }

            switch (boxStyle)
            {
                //最小化窗体
                case BoxStyle.Minimize:
                    //设置窗体的WindowState属性为Minimized最小化窗体
                    form.WindowState = FormWindowState.Minimized;

                    break;

                //最大化窗体
                case BoxStyle.Maximize:
                    //设置窗体的WindowState属性为Maximized最大化窗体
                    form.WindowState = FormWindowState.Maximized;
                    //设置最小化，最大化或关闭窗体的按钮的样式为恢复，除去最大按钮
                    BoxStyle = BoxStyle.Restore;
                    break;

                //恢复窗体
                case BoxStyle.Restore:
                    //设置窗体的WindowState属性为Normal正常窗体
                    form.WindowState = FormWindowState.Normal;
                    //设置最小化，最大化或关闭窗体的按钮的样式为最大化，增加最大按钮
                    BoxStyle = BoxStyle.Maximize;

                    break;

                //关闭窗体
                case BoxStyle.Close:
                    //若为关闭，则直接将窗体关闭
                    form.Close();

                    break;
            }
        }

        private void ChangePicture()
        {
            switch (boxStyle)
            {
                case BoxStyle.Minimize:
                    Image = Properties.Resources.Minimize;
                    break;

                case BoxStyle.Maximize:
                    Image = Properties.Resources.Maximize;
                    break;

                case BoxStyle.Restore:
                    Image = Properties.Resources.Restore;
                    break;

                case BoxStyle.Close:
                    Image = Properties.Resources.Close;
                    break;

                default:
                    break;
            }
        }
    }
}
