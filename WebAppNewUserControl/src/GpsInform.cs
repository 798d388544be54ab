namespace WebApp.NewUserControl
{
    /// <summary>
    /// One row of the location inform list as ucOtherFuction shows it.
    /// </summary>
    public class GpsInform
    {
        public string InformNo { get; set; }

        public string ChannelID { get; set; }

        public string Zone { get; set; }

        public string ContactType { get; set; }

        public string ContactID { get; set; }
    }
}
