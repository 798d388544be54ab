/*
 * Groups a serial number with four file name strings under settable properties without validating
 * them, so any value, including null or an empty string, is stored as given.
 */
namespace PelsaVan.Programming
{
    public class ProgrammingFile
    {
        private string serialNo;
        private string u3dbFile;
        private string ppsdbFile;
        private string ppsBusinessFile;
        private string profileZipFile;

        /// <summary>
        /// Only SerialNo is written in expanded form, but it behaves like the other properties,
        /// reading and writing its field directly.
        /// </summary>
        public string SerialNo
        {
            get
            {
                return serialNo;
            }
            set
            {
                serialNo = value;
            }
        }

        public string U3dbFile
        {
            get { return u3dbFile; }
            set { u3dbFile = value; }
        }

        public string PPSdbFile
        {
            get { return ppsdbFile; }
            set { ppsdbFile = value; }
        }

        public string PPSBusinessFile
        {
            get { return ppsBusinessFile; }
            set { ppsBusinessFile = value; }
        }

        public string ProfileZipFile
        {
            get { return profileZipFile; }
            set { profileZipFile = value; }
        }
    }
}
