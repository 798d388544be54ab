/*
 * Carries one PIN lock configuration record: an ID, integer switches for booting lock and keypad
 * lock, separate admin and user PIN strings, and two integer error limits. Every property only
 * reads or writes its backing field. Nothing here checks ranges, and nothing keeps the lock
 * switches consistent with the PIN strings.
 */
namespace PelsaVan.OrgData
{
    public class PINPasswordSetting
    {
        private int id;
        private int bootingLockEnable;
        private int keypadLockEnable;
        private string adminPINPwd;
        private string userPINPwd;
        /// <summary>
        /// Any integer is accepted, including zero or negative values, and it is not tied to
        /// ErrorDisableTime.
        /// </summary>
        private int maxErrorCount;
        private int errorDisableTime;

        public int ID 
        {
            get { return id; }
            set { this.id = value; }
        }       
        public int BootingLockEnable 
        {
            get { return bootingLockEnable; }
            set { this.bootingLockEnable = value; }
        }
        public int KeypadLockEnable 
        {
            get { return keypadLockEnable; }
            set { this.keypadLockEnable = value; }
        }
        public string AdminPINPwd 
        {
            get { return adminPINPwd; }
            set { this.adminPINPwd = value; }
        }
        public string UserPINPwd 
        {
            get { return userPINPwd; }
            set { this.userPINPwd = value; }
        }
        public int MaxErrorCount 
        {
            get { return maxErrorCount; }
            set { this.maxErrorCount = value; }
        }
        public int ErrorDisableTime 
        {
            get { return errorDisableTime; }
            set { this.errorDisableTime = value; }
        }
    }
}
