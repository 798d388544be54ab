/*
 * Holds a single integer, DefaultTime, with plain get and set and no range check.
 */
namespace PelsaVan.OrgData
{
    public class ScreenTimeout
    {
        private int defaultTime;

        public int DefaultTime
        {
            get { return defaultTime; }
            set { defaultTime = value; }
        }
    }
}
