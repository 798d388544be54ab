/*
 * Wraps one password string; the setter accepts any value, null included.
 */
namespace PelsaVan.OrgData
{
    public class OTAPwd
    {
        private string password;

        public string Password 
        {
            get { return password; }
            set { password = value; }
        }
    }

}
