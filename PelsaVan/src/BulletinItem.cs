namespace PelsaVan
{
    /// <summary>
    /// One named value on the BulletinBoard.
    /// </summary>
    public class BulletinItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Item name, the key on the board</param>
        /// <param name="itemValue">Item value</param>
        public BulletinItem(string name, object itemValue)
        {
            Name = name;
            ItemValue = itemValue;
        }

        /// <summary>
        /// Item name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Item value
        /// </summary>
        public object ItemValue { get; set; }

        /// <summary>
        /// Who may write the item; BulletinBoard.Write locks only WriteByMultiModule items.
        /// </summary>
        public AccessType Access { get; set; }

        /// <summary>
        /// Lock taken while a WriteByMultiModule item is written.
        /// </summary>
        public readonly object Locker = new object();
    }
}
