/*
 * Plain data holder for a custom alert tone, with an integer ID, an alias, and separate source and
 * tone file names, each held in a get/set property with no validation.
 */
namespace PelsaVan.OrgData
{
    public class CustomAlertTone
    {
        int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        string toneAlias;
        public string ToneAlias
        {
            get { return toneAlias; }
            set { toneAlias = value; }
        }

        /// <summary>
        /// Stored separately from ToneFileName; the class never derives one name from the other.
        /// </summary>
        string sourceFileName;
        public string SourceFileName
        {
            get { return sourceFileName; }
            set { sourceFileName = value; }
        }

        string toneFileName;
        public string ToneFileName
        {
            get { return toneFileName; }
            set { toneFileName = value; }
        }
    }
}
