using System.Globalization;

namespace RenleVik
{
    /// <summary>
    /// The current language is the thread's UI culture, the same one the LKeyU4 texts are read in.
    /// </summary>
    public static class LanguageConfig
    {
        /// <summary>
        /// Right-to-left cultures (Arabic, Hebrew...) give RightToleft, all others LeftToRight.
        /// </summary>
        public static LanguageFeatures GetCurrentLanguageFeatures()
        {
            return new LanguageFeatures(CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
                ? LayoutMode.RightToleft : LayoutMode.LeftToRight);
        }
    }
}
