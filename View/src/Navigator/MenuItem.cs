using ValnoLia.U4.Controls;

namespace View.Navigator
{
    /// <summary>
    /// One entry of the main window's menus: its button, the command ParseCommand runs for it, the
    /// id its second-level items are found by, and the title the navigator bar shows.
    /// </summary>
    public class MenuItem
    {
        public FunctionButton Button { get; set; }

        public string CommandName { get; set; }

        public string ID { get; set; }

        public string MenuDesc { get; set; }
    }
}
