/*
 * Base user control for pages that show a help HTML document in a WebBrowser and link their input
 * controls to entries in it. BindHelpTextEvent loads the file named by HelpPageName from the help
 * folder. If the file is found, it sets CanAttachHelpLink and walks the control tree. Labels,
 * check boxes and radios are hooked on MouseClick, and editable controls on Enter. The shared
 * handler reads each control's HelpKey property by reflection and clicks the document element with
 * that id. SetHelpText does nothing until a help file has loaded.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ValnoLia.U4.Controls;
using PelsaVan.FilePath;

namespace View.Model
{
    /// <summary>
    /// 统一界面父类。
    /// 实现界面某些共同功能。
    /// </summary>
    public class BasePage : PPSUserControl, IPageState
    {
        public const int C_EmptyTipPaddingTop = 10;
        public const int C_EmptyTipPaddingLeft = 37;
        public const int C_EmptyTipFontSize = 12;

        /// <summary>
        /// 该界面的帮助(HTML)文件名。
        /// 注意：不为空时，必须含有后缀名。 可以为空，如果为空，就不显示帮助文档。
        /// </summary>
        protected virtual string HelpPageName { get; set; }

        /// <summary>
        /// [属性]是否需要显示页面的帮助(默认为true)。
        /// 使用： 每个继承BasePage的界面，如果需重写此属性。
        /// </summary>
        public virtual bool NeedShowHelp
        {
            get
            {
                return this.m_NeedShowHelp;
            }
            set
            {
                this.m_NeedShowHelp = value;
            }
        }
        /// <summary>
        /// Backing field, so help is shown unless a subclass sets or overrides NeedShowHelp.
        /// </summary>
        private bool m_NeedShowHelp = true;
        /// <summary>
        /// BackgroundProcess and the click handler use this browser directly, so a page with a
        /// non-empty HelpPageName needs it to return one.
        /// </summary>
        protected virtual WebBrowser Wbr_Help { get; private set; }
        /// <summary>
        /// 标志一个界面是否已经加载好了帮助控件
        /// </summary>
        private bool CanAttachHelpLink = false;
        public BasePage()
        {

        }

        public void BindHelpTextEvent()
        {
            BackgroundProcess();
        }

        private void BackgroundProcess()
        {
            // With no help name, the browser is left as it is and no handlers are attached.
            if (!string.IsNullOrEmpty(HelpPageName))
            {
                // Plain string concatenation; no separator is inserted between folder and file
                // name.
                String path = PathsManagement.GetHelpHtmlPath() + HelpPageName;
                if (File.Exists(path))
                {
                    Wbr_Help.Navigate(path);
                    // Set before the walk, otherwise SetHelpText would return at once for every
                    // control.
                    CanAttachHelpLink = true;
                    for (int i = 0; i < this.Controls.Count; i++)
                    {
                        if (this.Controls[i] != null)
                        {
                            SetHelpText(this.Controls[i]);
                        }
                    }
                }
                else
                {
                    // A missing file shows a placeholder, and the flag stays false, so no controls
                    // get handlers.
                    Wbr_Help.DocumentText = "<html><body>None</body></html>";
                }
            }
        }

        public void SetHelpText(Control ctrl)
        {
            if (CanAttachHelpLink == false)
            {
                return;
            }
            // Exact type comparison: a subclass of these types falls through to the HasChildren
            // branch instead.
            if (ctrl.GetType() == typeof(PPSLabel) || ctrl.GetType() == typeof(PPSCheckBox) || ctrl.GetType() == typeof(PPSRadio))
            {
                Type type = ctrl.GetType();
                PropertyInfo pi = type.GetProperty("HelpKey");
                object value = pi.GetValue(ctrl, null);
                if (value != null)
                {
                    // Removing before adding keeps a single subscription when this runs more than
                    // once for the same control.
                    ctrl.MouseClick -= PPSControl_MouseClick;
                    ctrl.MouseClick += PPSControl_MouseClick;
                    // A matched control's own children are not searched.
                    return;
                }
            }
            else if (ctrl.GetType() == typeof(PPSTextBox) || ctrl.GetType() == typeof(PPSNumericUpDown) || ctrl.GetType() == typeof(NewPPSNumericUpDown) || ctrl.GetType() == typeof(PPSComboBox) || ctrl.GetType() == typeof(PPSDateTimePicker))
            {
                Type type = ctrl.GetType();
                PropertyInfo pi = type.GetProperty("HelpKey");
                object value = pi.GetValue(ctrl, null);
                if (value != null)
                {
                    // Enter fires on keyboard focus as well as clicks, so tabbing into a field
                    // also shows its help.
                    ctrl.Enter -= PPSControl_MouseClick;
                    ctrl.Enter += PPSControl_MouseClick;
                    return;
                }
            }
            else if (ctrl.HasChildren)
            {
                for (int i = 0; i < ctrl.Controls.Count; i++)
                {
                    SetHelpText(ctrl.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Shared by MouseClick and Enter subscriptions, hence the plain EventArgs parameter.
        /// </summary>
        public void PPSControl_MouseClick(Object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            Type type = sender.GetType();
            PropertyInfo pi = type.GetProperty("HelpKey");
            object value = pi.GetValue(sender, null);      // 获取属性值
            if (value != null)
            {
                // The HelpKey text must equal an element id in the loaded help document.
                HtmlElement element = this.Wbr_Help.Document.GetElementById(value.ToString());
                try
                {
                    // If no element has that id, element is null and the resulting exception is
                    // swallowed, so nothing happens.
                    element.InvokeMember("Click");
                }
                catch
                {

                }
            }
        }

        public virtual bool EnableExist()
        {
            return true;
        }
    }
}
