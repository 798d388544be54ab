namespace PelsaVan.DataRepository
{
    /// <summary>
    /// One after-sales contact (telephone, fax, email) shown on the status bar.
    /// </summary>
    public class CustomerSupport
    {
        public string Name { get; set; }

        public string SupportInfo { get; set; }
    }
}
