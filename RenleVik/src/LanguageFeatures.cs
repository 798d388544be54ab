namespace RenleVik
{
    /// <summary>
    /// What the controls need to know of the current language: the direction they lay out in.
    /// </summary>
    public class LanguageFeatures
    {
        private LayoutMode layoutMode;

        public LanguageFeatures(LayoutMode layoutMode)
        {
            this.layoutMode = layoutMode;
        }

        public LayoutMode LayoutMode
        {
            get { return layoutMode; }
        }
    }
}
