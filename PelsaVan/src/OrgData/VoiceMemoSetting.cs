/*
 * Holds one row of voice memo settings as five integers. Each is exposed through a get/set
 * property that stores and returns the value as given.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// VOICE_MEMO_SETTING 資料列物件
    /// </summary>
    public class VoiceMemoSetting
    {
        /// <summary>
        /// All fields start at 0 until assigned. No setter rejects negative or out-of-range
        /// numbers, so the object imposes no limits on count, times or play option.
        /// </summary>
        private int _ID;
        private int _MaxNumber;
        private int _RecordTime;
        private int _AlertToneTime;
        private int _PlayOption;

        public int ID
        {
            get { return _ID ; }
            set { _ID = value; }
        }
        public int MaxNumber
        {
            get{ return _MaxNumber; }
            set{ _MaxNumber = value; }
        }
        public int RecordTime
        {
            get{ return _RecordTime; }
            set{ _RecordTime = value; }
        }
        public int AlertToneTime
        {
            get{ return _AlertToneTime; }
            set{ _AlertToneTime = value; }
        }
        public int PlayOption
        {
            get{ return _PlayOption; }
            set{ _PlayOption = value; }
        }
    }
}
