/*
 * Holds two integer display settings, DateFormat and HourFormat, each a plain get/set over its own
 * field with no range checks.
 */
namespace PelsaVan.OrgData
{
    public class DateTimeFormat
    {
        private int dateFormat;
        public int DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }

        private int hourFormat;
        public int HourFormat
        {
            get { return hourFormat; }
            set { hourFormat = value; }
        }
    }
}
