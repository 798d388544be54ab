/*
 * Keeps one shared object that tracks whether U3DeviceList holds any network device and tells
 * subscribers when that changes. The constructor hooks the list's DeviceChange event and runs the
 * check once, so m_Connected is set before GetInstance returns it.
 */
using ValnoLia.U3.BussinessLayer;

namespace MessageProcess
{
    public class MessageProcess
    {

        private static MessageProcess MessageProcessPtr = null;
        
        public delegate void delegate_temp();
        public delegate void dlg_str(string s);
        public delegate void dlg_float(float f);
        public delegate void dlg_str_float(string s, float f);
        public delegate void dlg_ShowResultUI(bool bShowInfo, float fFontSize);
        public delegate void DeviceChangeSignal(bool connected);

        public event DeviceChangeSignal sig_DeviceChange;

        public bool m_Connected;

        private MessageProcess()
        {
            U3DeviceList.Instance.DeviceChange += new DeviceChangeHandler(DeviceChange);
            // The handler ignores both arguments, so passing nulls runs the same check.
            DeviceChange(null, null);
        }

        private void DeviceChange(object sender, DeviceChangeEventArgs e)
        {
            if (U3DeviceList.Instance.NETDevices.Count != 0)
            {
                m_Connected = true;
            }
            else
            {
                m_Connected = false;
            }
            // Nobody can subscribe before construction finishes, so the first check only sets the
            // flag.
            if (sig_DeviceChange != null)
                sig_DeviceChange(m_Connected);
        }

        public void CheckConnect()
        {
            DeviceChange(null, null);
        }

        ~MessageProcess()
        {
        }


        /// <summary>
        /// Builds the instance on first call and returns that same one afterwards.
        /// </summary>
        public static MessageProcess GetInstance()
        {
            if (MessageProcessPtr == null)
            {
                MessageProcessPtr = new MessageProcess();
            }
            return MessageProcessPtr;
        }

    }
}
