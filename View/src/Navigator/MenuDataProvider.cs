using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValnoLia.U4.Controls;
using RenleVik.Properties;
using PelsaVan;
using View.Properties;

namespace View.Navigator
{
    /// <summary>
    /// The items of the main window's menus. Every call builds new buttons, so a list is not shared
    /// between two loads.
    /// </summary>
    public static class MenuDataProvider
    {
        /// <summary>
        /// 第一级菜单: the commands ParseCommand handles; a manufacture login also gets the
        /// manufacture entry (CommandMa) with its second-level items.
        /// </summary>
        public static List<MenuItem> GetFirstMenuItems(UserType userType, Control pnlWork)
        {
            List<MenuItem> items = new List<MenuItem>();
            items.Add(NewItem("A", "fbnA", LKeyU4.fbFirst_M_A, Resources.Normal_A, Resources.Highlight_A));
            items.Add(NewItem("B", "fbnB", LKeyU4.fbFirst_M_B, Resources.Normal_B, Resources.Highlight_B));
            items.Add(NewItem("C", "fbnC", LKeyU4.fbFirst_M_C, Resources.Normal_C, Resources.Highlight_C));
            items.Add(NewItem("D", "fbnD", LKeyU4.fbFirst_M_D, Resources.Normal_D, Resources.Highlight_D));
            if (userType == UserType.Manufacture)
            {
                // The name is the one GetDisableMenuNameList hides in the factory mode.
                items.Add(NewItem("Ma", "fbnMFSetting", LKeyU4.Login_M_Manufacture, Resources.Normal_M, Resources.Highlight_M));
            }
            items.Add(NewItem("E", "fbnE", LKeyU4.fbFirst_M_E, Resources.Normal_E, Resources.Highlight_E));
            return items;
        }

        /// <summary>
        /// 第二级菜单 of the first-level item with this id; empty when it has none.
        /// </summary>
        public static List<MenuItem> GetSecondMenuItems(string id)
        {
            List<MenuItem> items = new List<MenuItem>();
            if (id == "Ma")
            {
                // M1 to M3 are the import, check and programming views of GotoMFImportView,
                // GotoMFCheckView and GotoMFProgrammming.
                items.Add(NewItem("M1", "fbnM1", LKeyU4.frmImport_M_ImportFile, Resources.Normal_Ca, Resources.Highlight_Ca));
                items.Add(NewItem("M2", "fbnM2", LKeyU4.frmViewDetail_M_Title, Resources.Normal_Cd, Resources.Highlight_Cd));
                items.Add(NewItem("M3", "fbnM3", LKeyU4.P_60_Program, Resources.Normal_Cc, Resources.Highlight_Cc));
            }
            return items;
        }

        private static MenuItem NewItem(string id, string name, string text, Image normalImage, Image activeImage)
        {
            FunctionButton button = new FunctionButton();
            button.Name = name;
            button.Text = text;
            button.NormalImage = normalImage;
            button.ActiveImage = activeImage;
            button.ActivedForeColor = Color.White;
            button.BackColor = Color.Transparent;
            button.TextLeft = 46;
            button.TextRightGap = 3;
            return new MenuItem() { Button = button, CommandName = "Command" + id, ID = id, MenuDesc = text };
        }
    }
}
