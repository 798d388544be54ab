namespace PelsaVan.BusinessData
{
    /// <summary>
    /// Class to save/view the information about customer for tool
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// Plain record for one customer entry. Every string may be null until it is set.
        /// </summary>
        private string customerNationCode;
        /// <summary>
        /// CustomerType holds the business code, not a free-form category.
        /// </summary>
        private string customerType;
        private string customerCode;
        private string customerName;
        private string customerNote;
        private string language;
        /// <summary>
        /// The version is a plain integer that defaults to 0; nothing in this class increments or
        /// compares it.
        /// </summary>
        private int    version;

        /// <summary>
        /// Nation code for business
        /// </summary>
        public string CustomerNationCode
        {
            get { return this.customerNationCode; }
            set { this.customerNationCode = value; }
        }

        /// <summary>
        /// Business code for business
        /// </summary>
        public string CustomerType
        {
            get { return this.customerType; }
            set { this.customerType = value; }
        }

        /// <summary>
        /// Customer code for business 
        /// </summary>
        public string CustomerCode
        {
            get { return this.customerCode; }
            set { this.customerCode = value; }
        }

        /// <summary>
        /// Customer name
        /// </summary>
        public string CustomerName
        {
            get { return this.customerName; }
            set { this.customerName = value; }
        }

        /// <summary>
        /// Customer Note for Customer
        /// </summary>
        public string CustomerNote
        {
            get { return this.customerNote; }
            set { this.customerNote = value; }
        }

        /// <summary>
        /// Support Language information
        /// </summary>
        public string Language    
        {
            get { return this.language; }
            set { this.language = value; }
        }

        /// <summary>
        /// Version has no range check, so negative values are accepted as they are.
        /// </summary>
        public int Version
        {
            get { return this.version; }
            set { this.version = value; }
        }
    }
}
