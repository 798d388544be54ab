/*
 * Plain data holder for a text message setting, with a string ID, a maximum length and an
 * auto-show flag.
 */
namespace PelsaVan.OrgData
{
    public class TextMessage
    {
        string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        int maxLen;
        public int MaxLen
        {
            get { return maxLen; }
            set { maxLen = value; }
        }

        /// <summary>
        /// An int rather than a bool, so the setter accepts any integer.
        /// </summary>
        int isAutoShow;
        public int IsAutoShow
        {
            get { return isAutoShow; }
            set { isAutoShow = value; }
        }
    }
}
