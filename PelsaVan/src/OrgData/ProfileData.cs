/*
 * Pairs a profile ID string with its raw byte payload; Data keeps the caller's array reference,
 * not a copy.
 */
namespace PelsaVan.OrgData
{
    public class ProfileData
    {
        private string profileID;
        private byte[] data;

        public string ProfileID
        {
            get { return profileID; }
            set { profileID = value; }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
