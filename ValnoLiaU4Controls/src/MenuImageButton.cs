/*
 * Menu variant of ImageButton. It never shows the hover image or the hover text shift, and a left
 * press leaves it Active instead of toggling, unless a handler cancels.
 */
using System;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// MenuImageButton 菜单图片按钮，自定义菜单按钮样式
    /// </summary>
    public class MenuImageButton : ImageButton
    {
        public MenuImageButton()
            : base()
        {
        }

        #region 重写的事件处理

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (!Enabled)
            {
                return;
            }

            // Undoes the In state that the base call just set.
            MouseStatus = MouseStatus.Out;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            //鼠标左健按下则激发active状态
            if (mevent.Button == MouseButtons.Left)
            {
                if (!Enabled)
                {
                    return;
                }
                // From Active the base call first toggles to Normal, so each status event fires
                // twice before this sets Active again.
                ButtonStatus = ButtonStatus.Active;
            }
        }
        #endregion
    }
}
