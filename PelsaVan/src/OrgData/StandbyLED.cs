/*
 * Holds six integer settings for a standby LED pattern, each a lower-case property over its own
 * private field, all starting at 0 with no range checks.
 */
namespace PelsaVan.OrgData
{
    public class StandbyLED
    {
        private int _fun;
        private int _period;
        private int _percent;
        private int _cycle;
        private int _interval;
        private int _count;

        /// <summary>
        /// funId reads and writes _fun; each of the other five properties has the name of its field
        /// without the leading underscore.
        /// </summary>
        public int funId
        {
            get { return this._fun; }
            set { this._fun = value; }
        }


        public int period
        {
            get { return this._period; }
            set { this._period = value; }
        }


        public int percent
        {
            get { return this._percent; }
            set { this._percent = value; }
        }


        public int cycle
        {
            get { return this._cycle; }
            set { this._cycle = value; }
        }


        public int interval
        {
            get { return this._interval; }
            set { this._interval = value; }
        }


        public int count
        {
            get { return this._count; }
            set { this._count = value; }
        }
    }
}
