/*
 * Turns Windows device-change messages forwarded from a form into a small state machine that
 * tracks whether a device node change, an arrival or a removal is under way. DeviceChangeMessage
 * stores the message and its broadcast structure in fields. Change then reads those fields and
 * calls OnDeviceArrival or OnDeviceRemove for device-interface events. Both callbacks, like a bare
 * node-change message, feed DeviceNodeChanged. A node change that is not followed by an arrival or
 * removal within three seconds lets a thread-pool timer attempt a driver install. Static helpers
 * register or unregister the notifications and set a static address on a matching network adapter
 * when the device does not answer a ping.
 */
using System;
using System.Diagnostics;

using ValnoLia.U3.CommraldafenLayer;

namespace ValnoLia.U3.BussinessLayer
{
    public class USBDetect
    {
        // USB Device Detect
        public const int WM_DEVICECHANGE = 537;

        // DBT_DEVICEARRIVAL 32768 0x8000 A device has been inserted and is now available.  
        private const int DBT_DEVICEARRIVAL = 0x8000; //
        // DBT_DEVICEREMOVECOMPLETE 32772 0x8004 A device has been removed.  
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004; //


        // USB Device Type (Actual Device)
        // DBT_DEVTYP_DEVICEINTERFACE  5 0x00000005 device interface class
        private const Int32 DBT_DEVTYP_DEVICEINTERFACE = 0x00000005; // device interface class
        // DBT_DEVTYP_HANDLE           6 0x00000006 file system handle
        private const Int32 DBT_DEVTYP_HANDLE = 0x00000006;
        // DBT_DEVTYP_OEM              0 0x00000000 OEM- or IHV-defined device type
        private const Int32 DBT_DEVTYP_OEM = 0x00000000;
        // DBT_DEVTYP_PORT             3 0x00000003 serial, parallel
        private const Int32 DBT_DEVTYP_PORT = 0x00000003;
        // DBT_DEVTYP_VOLUME           2 0x00000002 logical volume
        private const Int32 DBT_DEVTYP_VOLUME = 0x00000002;

        //for NIC IP
        private const int DBT_DEVNODES_CHANGED = 7;


        protected System.Windows.Forms.Form form;
        /// <summary>
        /// Both fields are set by DeviceChangeMessage before Change runs. Change and OnDeviceRemove
        /// read the event code and the device name from them, so they describe the last message
        /// that had a non-zero LParam.
        /// </summary>
        protected System.Windows.Forms.Message msg;
        protected DeviceAPI.DEV_BROADCAST_DEVICEINTERFACE dev_DevInterface;
        /// <summary>
        /// Static, so every USBDetect instance and the timer callback share one state. It starts at
        /// None and only DeviceNodeChanged and InstallDriver move it.
        /// </summary>
        private static ChangedStatus changedStatus = ChangedStatus.None;

        public static ChangedStatus ChangedStatus
        {
            get { return USBDetect.changedStatus; }
            set { USBDetect.changedStatus = value; }
        }

        public USBDetect(System.Windows.Forms.Form f)
        {
            form = f;
        }

        public void DeviceChangeMessage(System.Windows.Forms.Message m)
        {
            // A node-change notification carries no structure, so nothing is marshalled. Only
            // DBT_DEVNODES_CHANGED is acted on, and any other code that arrives with a zero LParam
            // is dropped.
            if (m.LParam == IntPtr.Zero)
            {
                if (m.WParam.ToInt32() == DBT_DEVNODES_CHANGED)
                {
                    DeviceNodeChanged(ChangedStatus.Changed);
                }
                return;
            }

            msg = m;
            
            // LParam is read as a device-interface broadcast whatever its real type. Change checks
            // dbcc_devicetype before acting, and dbcc_name is read only on the device-interface
            // removal path.
            dev_DevInterface = (DeviceAPI.DEV_BROADCAST_DEVICEINTERFACE)System.Runtime.InteropServices.Marshal.PtrToStructure(msg.LParam, typeof(DeviceAPI.DEV_BROADCAST_DEVICEINTERFACE));
            Change();
        }
        protected void Change()
        {
            IntPtr prevPointer = msg.WParam;
            Int32 nEventType = prevPointer.ToInt32();

            // WParam holds the event code. Only arrival and removal-complete are handled, and
            // within each only the device-interface type leads to a callback; the other device
            // types fall into empty cases.
            switch (nEventType)
            {
                case DBT_DEVICEARRIVAL:
                    {
                        nEventType = dev_DevInterface.dbcc_devicetype; // Device type
                        switch (nEventType)
                        {
                            case DBT_DEVTYP_DEVICEINTERFACE:
                                {
                                    OnDeviceArrival();
                                    break;
                                }
                            case DBT_DEVTYP_OEM:
                                { // 0x00000000 OEM- or IHV-defined device type
                                    break;
                                }
                            case DBT_DEVTYP_VOLUME:
                                { // 0x00000002 logical volume
                                    break;
                                }
                            case DBT_DEVTYP_PORT:
                                {// 0x00000003 serial, parallel
                                    break;
                                }
                            case DBT_DEVTYP_HANDLE:
                                { // 0x00000006 file system handle
                                    break;
                                }
                        }//end of switch
                        break;
                    }//end of DBT_DEVICEARRIVAL
                case DBT_DEVICEREMOVECOMPLETE:
                    { // DBT_DEVICEREMOVECOMPLETE 32772 0x8004 A device has been removed.  
                        nEventType = dev_DevInterface.dbcc_devicetype;

                        switch (nEventType)
                        {
                            case DBT_DEVTYP_DEVICEINTERFACE:
                                {
                                    OnDeviceRemove();
                                    break;
                                }
                            case DBT_DEVTYP_OEM:
                                {
                                    break;
                                }
                            case DBT_DEVTYP_VOLUME:
                                {
                                    break;
                                }
                            case DBT_DEVTYP_PORT:
                                {
                                    break;
                                }
                            case DBT_DEVTYP_HANDLE:
                                {
                                    break;
                                }
                        }//end of switch
                        break;
                    }
            }// end of switch
        }

        /// <summary>
        /// Virtual, so a subclass can extend it. An override that skips the base call also skips
        /// the state update.
        /// </summary>
        protected virtual void OnDeviceArrival()
        {
            ValnoLiaLog.Log.ErrorLog.WriteLog("OnDeviceArrival()");
            System.Diagnostics.Debug.WriteLine("OnDeviceArrival at " + DateTime.Now.ToString());

            DeviceNodeChanged(ChangedStatus.Arrival);
        }

        protected virtual void OnDeviceRemove()
        {
            ValnoLiaLog.Log.ErrorLog.WriteLog("OnDeviceRemove()");
            DeviceNodeChanged(ChangedStatus.Remove);

            // Runs after the state update. dbcc_name from the removal message is passed to
            // U3DeviceList to drop that device.
            U3DeviceList.Instance.DeleteDevice(dev_DevInterface.dbcc_name);
        }

        /// <summary>
        /// RegisterDevice
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="handle"></param>
        public static void RegisterUSBDeviceDetect(String guid, IntPtr handle)
        {
            USBDevice.RegisterDevice(handle, guid);
        }

        /// <summary>
        /// Same as the two-argument overload, but the interface GUID is read from the U3DeviceList
        /// singleton at call time.
        /// </summary>
        public static void RegisterUSBDeviceDetect(IntPtr handle)
        {
            // 使用U3DeviceList对象的属性GUID
            USBDevice.RegisterDevice(handle, U3DeviceList.Instance.GUID);
        }

        public static void UnRegisterUSBDeviceDetect()
        {
            USBDevice.UnRegisterDevice();
        }

        /// <summary>
        /// The decision uses the current shared status, not cs alone. From None it adopts cs and
        /// starts the three-second timer. From any other status it stops the timer and returns to
        /// None, except that an arrival after a node change moves to Arrival. Trace: node change
        /// gives Changed with the timer on; an arrival then gives Arrival with the timer off; the
        /// next event of any kind gives None.
        /// </summary>
        private void DeviceNodeChanged(ChangedStatus cs)
        {
            switch (ChangedStatus)
            {
                case ChangedStatus.None:
                    ChangedStatus = cs;
                    StartDetectNewDevice();
                    break;

                case ChangedStatus.Changed:
                    if (cs == ChangedStatus.Arrival)
                    {
                        ChangedStatus = ChangedStatus.Arrival;
                    }
                    else
                    {
                        ChangedStatus = ChangedStatus.None;
                    }
                    StopDetectNewDevice();
                    break;
                case ChangedStatus.Arrival:
                    ChangedStatus = ChangedStatus.None;
                    StopDetectNewDevice();
                    break;
                case ChangedStatus.Remove:
                    ChangedStatus = ChangedStatus.None;
                    StopDetectNewDevice();
                    break;
            }
        }
        /// <summary>
        /// Set by StartDetectNewDevice, then disposed and nulled by StopDetectNewDevice; null means
        /// no detection is pending.
        /// </summary>
        System.Threading.Timer timer = null;

        private void StartDetectNewDevice()
        {
            // Due time and period are both 3000 ms, but InstallDriver stops the timer on its first
            // tick. The callback runs on a thread-pool thread, not on the form's thread.
            timer = new System.Threading.Timer(InstallDriver, null,
                3*1000, 3*1000); //开启检测监控
        }

        private void StopDetectNewDevice()
        {
            // This is called both from the message path and from the timer callback, so an already
            // cleared timer is an expected case.
            if (ReferenceEquals(timer, null))
            {
                return;
            }
            timer.Dispose();
            timer = null;
        }

        private void InstallDriver(object obj)
        {
            System.Diagnostics.Debug.WriteLine("InstallDriver" );
            // Stopping first keeps the periodic timer from firing again while the install runs.
            StopDetectNewDevice();

            // An arrival or removal within the last three seconds has already moved the status off
            // Changed, so the install is attempted only when a node change stood alone.
            if (ChangedStatus != ChangedStatus.Changed)
            {
                return;
            }

            // Reset before installing, so a later node change starts a new detection cycle from
            // None.
            ChangedStatus = ChangedStatus.None;
            int retCode = 0;
            if (!USBAutoInstaller.InstallU3Driver(ref retCode))
            {
                return;
            }
            throw new Exception("TO DO:InstallDriver");
        }

        /// <summary>
        /// Independent of the message handling. It checks every adapter on the machine and acts on
        /// those whose hardware address text contains the fixed hex string.
        /// PhysicalAddress.ToString gives uppercase hex digits without separators, and that is the
        /// form being compared.
        /// </summary>
        public static void InitDeviceNetworkIP()
        {
            System.Net.NetworkInformation.NetworkInterface[]  nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

            foreach (System.Net.NetworkInformation.NetworkInterface nic in nics)
            {
                if (nic.GetPhysicalAddress().ToString().Contains("BE6E3B3E6F6B"))
                {
                    // 配置IP 10.10.0.10 
                    if (!U3DeviceList.PingDevice())
                    {
                        System.Diagnostics.Debug.WriteLine("U3DeviceList.PingDevice() failed" + DateTime.Now.ToString());
                        System.Diagnostics.Process proc;
                        proc = new Process();
                        proc.StartInfo.FileName = "cmd.exe";
                        proc.StartInfo.UseShellExecute = false;

                        // --重定向进出错标准
                        proc.StartInfo.RedirectStandardInput = true;
                        proc.StartInfo.RedirectStandardOutput = true;
                        //不显示命令行窗口
                        proc.StartInfo.CreateNoWindow = true;
                        // The command is written to the hidden shell's standard input rather than
                        // passed as an argument. The trailing exit makes cmd.exe end, so
                        // WaitForExit can return.
                        proc.Start();
                        // Quotes are stripped because the name is wrapped in quotes inside the
                        // netsh command; a null name becomes empty.
                        string nicName = (nic.Name ?? string.Empty).Replace("\"", string.Empty);
                        string command = string.Format("netsh interface ip set address \"{0}\" static 10.10.0.10 255.255.0.0 \n\r", nicName);
                        proc.StandardInput.WriteLine(command);
                        proc.StandardInput.WriteLine("exit");
                        proc.WaitForExit();
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine("U3DeviceList.PingDevice() success" + DateTime.Now.ToString());
                    }
                }

            }
            
        }
    }
}
