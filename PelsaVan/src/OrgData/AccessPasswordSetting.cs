/*
 * Holds one access-password record: an integer ID, an integer Enable flag and the password string.
 * No setter validates or restricts its value.
 */
namespace PelsaVan.OrgData
{
    public class AccessPasswordSetting
    {
        private int id;
        private int enable;
        private string accessPassword;

        public int ID
        {
            get { return id; }
            set { this.id = value; }
        }
        public int Enable
        {
            get { return enable; }
            set { this.enable = value; }
        }
        public string AccessPassword
        {
            get { return accessPassword; }
            set { this.accessPassword = value; }
        }
    }
}
