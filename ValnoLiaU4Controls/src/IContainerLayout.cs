namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// A container that asks its IControlLayout children to place themselves.
    /// </summary>
    public interface IContainerLayout
    {
        void LayoutChild();
    }
}
