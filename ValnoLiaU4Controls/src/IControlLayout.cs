namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// A control that places itself for the current language's layout direction.
    /// </summary>
    public interface IControlLayout
    {
        void LayoutMySelf();
    }
}
