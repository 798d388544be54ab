using System.ComponentModel;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Bar across the top of a page or of the main window that holds its buttons and labels; it
    /// lays them out for the current language as any DoubleBufferedPanel does.
    /// </summary>
    public class TopBar : DoubleBufferedPanel
    {
        [Description("扢离嗣逄晟腔Key"), DefaultValue(""), Category("Localization Key")]
        public string LanguageKey { get; set; }
    }
}
