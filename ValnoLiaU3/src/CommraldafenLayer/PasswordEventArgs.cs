/*
 * Event data carrying a password; once Cancel is set true, Password reads as null although the
 * stored bytes are kept.
 */
using System;

namespace ValnoLia.U3.CommraldafenLayer 
{
    public class PasswordEventArgs : EventArgs
    {
        private byte[] password = null;
        public byte[] Password
        {
            get { return Cancel ? null : password; }
            set { password = value; }
        }

        private bool cancel = false;
        public bool Cancel
        {
            get { return cancel; }

            set { cancel = value; }
        }
    }
}
