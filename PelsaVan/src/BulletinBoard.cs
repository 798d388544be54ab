/*
 * Keeps one shared, lazily created store of named BulletinItem entries that modules read and
 * update through Read and Write. An entry must already exist in the Informations dictionary before
 * Write can change it: Write never adds keys and only replaces ItemValue on an existing item.
 * Items whose Access is WriteByMultiModule are updated under a lock on their Locker object, and
 * all others are assigned directly.
 */
using System.Collections.Generic;

namespace PelsaVan
{
    /// <summary>
    /// work information
    /// </summary>
    public class BulletinBoard
    {
        private BulletinBoard()
        {
        }

        /// <summary>
        /// HOLDER
        /// </summary>
        private static BulletinBoard instance = null;

        /// <summary>
        /// BulletinBoard instance
        /// </summary>
        public static BulletinBoard Instance
        {
            // The board is created on first access, and the same object is returned on every later
            // call.
            get
            {
                if (null == instance)
                {
                    instance = new BulletinBoard();
                }
                return instance;
            }
        }

        /// <summary>
        /// Infomation dictionary
        /// </summary>
        private Dictionary<string, BulletinItem> informations = new Dictionary<string, BulletinItem>();

        /// <summary>
        /// Information dictionary
        /// </summary>
        public Dictionary<string, BulletinItem> Informations
        {
            get { return informations; }
        }

        /// <summary>
        /// Read
        /// </summary>
        /// <param name="bulletinItemName">BulletinItemName</param>
        /// <returns>BulletinItem</returns>
        public BulletinItem Read(string bulletinItemName)
        {
            // An unknown name makes the dictionary indexer throw KeyNotFoundException instead of
            // returning null.
            return informations[bulletinItemName];
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="_itemname">Write Item</param>
        /// <param name="_itemvalue">Write Value</param>
        /// <returns>Return Value (0:Sucess,1:Bulletin item dictionary, 2:BulletinItem Locker)</returns>
        public int Write(string _itemname, object _itemvalue)
        {
            if (!informations.ContainsKey(_itemname))
                return 1;

            BulletinItem preItem = informations[_itemname];

            if (AccessType.WriteByMultiModule == preItem.Access)
            {
                try
                {
                    // lock throws if Locker is null, and the catch below turns that into return
                    // code 2.
                    lock (preItem.Locker)
                    {
                        preItem.ItemValue = _itemvalue;
                    }
                }
                catch
                {
                    return 2;
                }
            }
            else
            {
                preItem.ItemValue = _itemvalue;
            }

            return 0;
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="item">Item</param>
        /// <returns>Return Value(0:Sucess, 1:Failed)</returns>
        public int Write(BulletinItem item)
        {
            // A null item or one with no name gives 1; otherwise the result is whatever the
            // name-based Write returns, so 2 can also come back from here.
            if (item == null || string.IsNullOrEmpty(item.Name))
                return 1;
            return Write(item.Name, item.ItemValue);
        }
    }
}
