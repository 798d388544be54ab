/*
 * Opens a USB device as two Win32 files: the write pipe and the read pipe under the device
 * interface path. Send and Recevice go through WriteFile and ReadFile on them, so Open must come
 * first, and a failed call raises DeviceException with GetLastError and the path. The static
 * members need no instance: GetUSBDeviceList lists the present device paths of an interface class
 * GUID, and RegisterDevice and UnRegisterDevice hold one device-change notification handle for the
 * process.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// USB设备：设备接口路径下的读管道和写管道（如"PIPE00"）以文件方式打开。
    /// </summary>
    public class USBDevice : DeviceAPI, IDevice
    {
        protected USBParamter paramter = null;
        protected int hRead = INVALID_HANDLE_VALUE;
        protected int hWrite = INVALID_HANDLE_VALUE;
        /// <summary>
        /// RegisterDevice得到的通知句柄
        /// </summary>
        private static IntPtr notification = IntPtr.Zero;

        public USBDevice(USBParamter up)
        {
            paramter = up;
        }

        public String DevicePath
        {
            get { return paramter.Path; }
        }

        public void Open()
        {
            // Only hWrite is tested because Open sets both handles or, on failure, neither, so a
            // second Open on an open device does nothing.
            if (hWrite != INVALID_HANDLE_VALUE)
                return;

            hWrite = CreateFile(paramter.Path + "\\" + paramter.WritePIPE, GENERIC_WRITE, FILE_SHARE_READ_WRITE, 0, OPEN_EXISTING, 0, 0);
            hRead = CreateFile(paramter.Path + "\\" + paramter.ReadPIPE, GENERIC_READ, FILE_SHARE_READ_WRITE, 0, OPEN_EXISTING, 0, 0);
            if (hWrite == INVALID_HANDLE_VALUE || hRead == INVALID_HANDLE_VALUE)
            {
                // Close releases whichever pipe did open and resets both, so the device is left
                // closed before the exception is thrown.
                Close();
                throw new DeviceException("USB device can not be opened!", paramter.Path);
            }
        }

        public void Close()
        {
            if (hRead != INVALID_HANDLE_VALUE) CloseHandle(hRead);
            if (hWrite != INVALID_HANDLE_VALUE) CloseHandle(hWrite);
            hRead = hWrite = INVALID_HANDLE_VALUE;
        }

        public int Send(byte[] data)
        {
            int written = 0;
            OVERLAPPED ol = new OVERLAPPED();
            // written is the count WriteFile reports, which can be less than data.Length, and that
            // count is what the caller gets back.
            if (!WriteFile(hWrite, data, data.Length, ref written, ref ol))
            {
                throw new DeviceException("USB writing errorno:" + GetLastError().ToString(), paramter.Path);
            }
            return written;
        }

        /// <summary>
        /// 读一次，返回实际读到的字节
        /// </summary>
        public byte[] Recevice(int len)
        {
            byte[] data = new byte[len];
            int read = 0;
            OVERLAPPED ol = new OVERLAPPED();
            if (!ReadFile(hRead, data, len, ref read, ref ol))
            {
                throw new DeviceException("USB reading errorno:" + GetLastError().ToString(), paramter.Path);
            }
            // ReadFile may return fewer bytes than asked for, so the buffer is trimmed: asking for
            // 64 and getting 10 returns a 10-byte array, and a read of 0 bytes returns an empty
            // one.
            Array.Resize(ref data, read);
            return data;
        }

        /// <summary>
        /// 当前接入的、属于该设备接口类（GUID）的所有设备路径
        /// </summary>
        public static List<string> GetUSBDeviceList(string guid)
        {
            List<string> paths = new List<string>();
            // A guid that is not a valid GUID string throws here, before any device list is made.
            Guid classGuid = new Guid(guid);
            IntPtr set = SetupDiGetClassDevs(ref classGuid, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            try
            {
                SP_DEVICE_INTERFACE_DATA data = new SP_DEVICE_INTERFACE_DATA();
                data.cbSize = Marshal.SizeOf(data);
                // Interfaces are enumerated by index until the call fails, which ends the list.
                for (int i = 0; SetupDiEnumDeviceInterfaces(set, IntPtr.Zero, ref classGuid, i, ref data); i++)
                {
                    int size = 0;
                    // This first call passes no buffer, only to learn the size the detail data
                    // needs.
                    SetupDiGetDeviceInterfaceDetail(set, ref data, IntPtr.Zero, 0, ref size, IntPtr.Zero);
                    IntPtr detail = Marshal.AllocHGlobal(size);
                    try
                    {
                        // SP_DEVICE_INTERFACE_DETAIL_DATA: cbSize, then the path
                        Marshal.WriteInt32(detail, IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize);
                        if (SetupDiGetDeviceInterfaceDetail(set, ref data, detail, size, ref size, IntPtr.Zero))
                        {
                            // The path starts 4 bytes in, after the cbSize field; a device whose
                            // detail call fails is left out of the list.
                            paths.Add(Marshal.PtrToStringAuto(new IntPtr(detail.ToInt64() + 4)));
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(detail);
                    }
                }
            }
            finally
            {
                // Runs even when a call above throws, so the device info list is always released.
                SetupDiDestroyDeviceInfoList(set);
            }
            return paths;
        }

        /// <summary>
        /// 该设备接口类（GUID）的设备接入、移除时，向窗口handle发送WM_DEVICECHANGE
        /// </summary>
        public static void RegisterDevice(IntPtr handle, string guid)
        {
            DEV_BROADCAST_DEVICEINTERFACE filter = new DEV_BROADCAST_DEVICEINTERFACE();
            filter.dbcc_size = Marshal.SizeOf(filter);
            filter.dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;
            filter.dbcc_classguid = new Guid(guid);
            // The handle is kept in a static field, so the whole process shares one registration.
            notification = RegisterDeviceNotification(handle, ref filter, DEVICE_NOTIFY_WINDOW_HANDLE);
        }

        public static void UnRegisterDevice()
        {
            // Reset to zero after unregistering so that repeated calls do nothing.
            if (notification != IntPtr.Zero)
            {
                UnregisterDeviceNotification(notification);
                notification = IntPtr.Zero;
            }
        }
    }
}
