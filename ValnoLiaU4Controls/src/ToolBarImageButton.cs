/*
 * Toolbar variant of ImageButton with its own painting. It shows NormalImage and ForeColor unless
 * the pointer is over an Active button, which shows ActiveImage and ActivedForeColor instead. When
 * disabled it shows DisableImage with its text. A left press always ends in Active, and status
 * changes leave the cursor as it is.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// ToolBarImageButton 工具栏图片按钮
    /// </summary>
    public class ToolBarImageButton : ImageButton
    {
        /// <summary>
        /// Drawn as it is while disabled. When this is null, a disabled button shows neither a
        /// picture nor text.
        /// </summary>
        private Image disableImage;

        public ToolBarImageButton()
            : base()
        {
        }

        /// <summary>
        /// Define the background image in the disable status
        /// </summary>
        [Category("ImageButton"),
		Description("Define the background image in the disable status"),
        DefaultValue(null)]
        public Image DisableImage
        {
            get
            {
                return disableImage;
            }
            set
            {
                if (disableImage != value)
                {
                    disableImage = value;

                    Invalidate();
                }
            }
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            // ForeColor is not set back when the button is enabled again.
            if (!Enabled)
                ForeColor = Color.DarkGray;

            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Define the current status of the button
        /// </summary>
        [Category("ImageButton"),
		Description("Define the current status of the button"),
        DefaultValue(typeof(ButtonStatus), "Normal")]
        public override ButtonStatus ButtonStatus
        {
            get
            {
                return buttonStatus;
            }
            set
            {
                // The same cancelable sequence as in ImageButton, without the cursor switch.
                if (buttonStatus != value)
                {
                    //触发ButtonStatus改变之前事件，供用户在状态改变前进行相关处理
                    CancelEventArgs e = new CancelEventArgs(false);
                    OnBeforeButtonStatusChanged(e);

                    //如提出取消，则直接返回
                    if (e.Cancel)
                    {
                        return;
                    }

                    buttonStatus = value;
                    Invalidate();

                    //改变状态后触发事件
                    OnButtonStatusChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 重写OnPaint() 绘制按钮
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //绘制背景图
            DrawBackground(e.Graphics);

            //如果禁用了则绘制禁用状态
            if (!Enabled)
            {
                DrawInvalidStatus(e.Graphics);
            }
            //否则依状态绘制相应图像
            else
            {
                // An Active button that is not hovered draws NormalImage, so the active look shows
                // only under the pointer.
                if (MouseStatus == MouseStatus.In && ButtonStatus == ButtonStatus.Active && ActiveImage != null)
                {
                    DrawImageAndText(e.Graphics, ActiveImage, ActivedForeColor);
                }
                else
                {
                    DrawImageAndText(e.Graphics, NormalImage, ForeColor);
                }
            }
        }

        /// <summary>
        /// 绘制禁用状态
        /// </summary>
        /// <param name="g">绘制对象</param>
        protected override void DrawInvalidStatus(Graphics g)
        {
            if (DisableImage == null)
            {
                return;
            }

            // The copy is disposed right after drawing, and DisableImage itself is not touched.
            Image img = new Bitmap(DisableImage);
            DrawImageAndText(g, img, ForeColor);
            img.Dispose();
        }

        #region 重写的事件处理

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
                // The base press has already toggled the status. From Active it passes through
                // Normal, with each event firing twice, before it is set to Active again.
                ButtonStatus = ButtonStatus.Active;
            }
        }
        #endregion
    }
}
