namespace PelsaVan.BaseData
{
    /// <summary>
    /// A model that profiles can be made for, with the folder of its MFG and BSS databases.
    /// </summary>
    public class ModelNumberInfo
    {
        public int ID { get; set; }

        public string ModelNumber { get; set; }

        /// <summary>
        /// Folder that holds the model's U4MFG.db and U4BSS.db.
        /// </summary>
        public string DBFolderName { get; set; }

        /// <summary>
        /// 1 when the model may be chosen.
        /// </summary>
        public int Enbale { get; set; }
    }
}
