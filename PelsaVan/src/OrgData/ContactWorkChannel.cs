/*
 * Holds one row that links a contact to a work channel. It stores the two identifiers and their
 * display names, each exposed through a plain get/set property with no validation or derived
 * values.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// CONTACT_WORK_CHANNEL 資料列物件
    /// </summary>
    public class ContactWorkChannel
    {
        /// <summary>
        /// Every field stays null until it is set. The setters store null or empty strings
        /// unchanged.
        /// </summary>
        private string _ContactID;
        private string _WorkChannelID;
        private string _ContactName;
        private string _WorkChannelName;

        public string ContactID
        {
            get { return this._ContactID; }
            set { this._ContactID = value; }
        }
        public string WorkChannelID
        {
            get { return this._WorkChannelID; }
            set { this._WorkChannelID = value; }
        }
        public string ContactName
        {
            get { return this._ContactName; }
            set { this._ContactName = value; }
        }
        public string WorkChannelName
        {
            get { return this._WorkChannelName; }
            set { this._WorkChannelName = value; }
        }
    }
}
