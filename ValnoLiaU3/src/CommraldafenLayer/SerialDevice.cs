/*
 * Exposes a serial port as an IDevice. The methods without the _old suffix drive one static
 * SerialPort shared by every SerialDevice: Open applies fixed line settings, Send writes, and
 * Recevice polls until it has enough bytes or 5000 ms pass. The methods ending in _old do the same
 * work through a raw Win32 handle in hCommDevice, with overlapped reads and writes, and Dispose
 * releases only that handle. The SerialPort path takes only the port name from SerialParamter,
 * while the handle path also takes its timeouts from it.
 */
using System;
using System.Runtime.InteropServices; //using DllImport
using System.Threading; //using Thread
using System.Net; //tcp/ip commraldafen
using System.Net.Sockets; //tcp/ip commraldafen
using System.IO; //using File share
using System.IO.Ports;

namespace ValnoLia.U3.CommraldafenLayer
{
    public class SerialDevice : DeviceAPI, IDevice
    {
        protected int hCommDevice= INVALID_HANDLE_VALUE;  
        protected SerialParamter paramter = null;

        #region IDevice 成员

        public SerialDevice(SerialParamter sp)
        {
            paramter = sp;
        }
        public static String[] Devices       
        {
            get
            {
                return SerialPort.GetPortNames();
            }
        }
    
        public String DevicePath 
        {
            get
            {
                return paramter.PortName;
            }
        }

        /// <summary>
        /// Static, so all instances share one port: while any instance has it open, Open on another
        /// returns early without changing PortName, and Close on any instance closes it for all.
        /// </summary>
        protected static SerialPort _serialPort = new SerialPort();

        public void Open()
        {
            if (_serialPort.IsOpen)
            {
                return;
            }
            try
            {
                // Line settings are fixed here; only the port name is taken from SerialParamter.
                _serialPort.PortName = paramter.PortName;
                _serialPort.Parity = System.IO.Ports.Parity.Odd;
                _serialPort.StopBits = System.IO.Ports.StopBits.One;
                _serialPort.BaudRate = 9600;
                _serialPort.RtsEnable = true;
                _serialPort.ReadTimeout = 50;
                _serialPort.WriteTimeout = 50;
                // Both buffers are emptied right after opening, so no leftover bytes are read as
                // part of a reply.
                _serialPort.Open();
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();
            }
            catch 
            {
                // Any exception while configuring or opening is replaced by a DeviceException,
                // dropping the original details.
                throw new DeviceException("Open serial port error! Paramter error!");
            }
        }
        public void Open_old()
        {
            if (hCommDevice != INVALID_HANDLE_VALUE)
                return;

            if (paramter == null)
            {
                throw new DeviceException("Open serial port error! Paramter error!");
            }

            //get device state
            DCB dcb = new DCB();
            COMMTIMEOUTS ct = new COMMTIMEOUTS();
            // Opened for reading and writing with no sharing; if this fails, the handle stays
            // INVALID_HANDLE_VALUE and the method throws.
            hCommDevice = CreateFile( paramter.PortName, GENERIC_READ | GENERIC_READ | GENERIC_WRITE, 
                                0, 0, OPEN_EXISTING, 0, 0);
            if (hCommDevice == INVALID_HANDLE_VALUE)
            {
                throw new DeviceException("Serial port can not be opened!",paramter.PortName);
            }

            GetCommTimeouts(hCommDevice, ref ct);

            // Here the serial parameter supplies the read and write timeouts, where Open uses a
            // fixed 50 ms.
            ct.ReadIntervalTimeout = paramter.IntervalTimeout;//接收队列2个字符的返回超时
            ct.ReadTotalTimeoutConstant = paramter.TimeoutConstant;
            ct.ReadTotalTimeoutMultiplier = paramter.TimeoutMultiplier;
            ct.WriteTotalTimeoutConstant = paramter.TimeoutConstant;
            ct.WriteTotalTimeoutMultiplier = paramter.TimeoutMultiplier;

            SetCommTimeouts(hCommDevice, ref ct);

            GetCommState(hCommDevice, ref dcb);

            dcb.DCBlength = Marshal.SizeOf(typeof(DCB));
            // In the Win32 DCB, Parity 1 is odd parity, StopBits 0 is one stop bit and fRtsControl
            // 1 enables RTS, the same settings Open uses.
            dcb.BaudRate = 9600;
            dcb.fParity = 1;
            dcb.Parity = 1;
            dcb.ByteSize = 8;
            dcb.fBinary = 1;
            dcb.StopBits = 0;
            dcb.fRtsControl = 1;

            if (!SetCommState(hCommDevice, ref dcb))
            {
                int lastError = GetLastError();
                lastError++;
            }
            // Aborts pending transfers and clears both queues before first use.
            PurgeComm(hCommDevice, PURGE_TXABORT | PURGE_RXABORT | PURGE_TXCLEAR | PURGE_RXCLEAR);
        }

        public void Close() 
        {
            if (_serialPort.IsOpen)
            {
                _serialPort.Close();
            }
        }
        public void Close_old()
        {
            if (hCommDevice != INVALID_HANDLE_VALUE)
            {
                PurgeComm(hCommDevice, PURGE_TXABORT | PURGE_RXABORT | PURGE_TXCLEAR | PURGE_RXCLEAR);
                CloseHandle(hCommDevice);
                hCommDevice = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Returns data.Length once Write finishes; any exception, including a timeout after the 50
        /// ms WriteTimeout or a null data, is rethrown as DeviceException.
        /// </summary>
        public int Send(byte[] data)
        {
            try
            {
                _serialPort.Write(data, 0, data.Length);
                return data.Length;
            }
            catch
            {
                throw new DeviceException("send data to serial port error!");
            }
        }

        /// <summary>
        /// Overlapped write: if the write is pending, it waits up to 2400 ms, then reads the byte
        /// count with GetOverlappedResult and flushes the buffers. A timeout, any other wait
        /// result, or a closed handle throws DeviceException.
        /// </summary>
        public int Send_old(byte[] data)
        {
            if (hCommDevice != INVALID_HANDLE_VALUE)
            {
                OVERLAPPED ol = new OVERLAPPED();
                ol.hEvent = CreateEvent(IntPtr.Zero, false, false, "");
                int ret = 0;

                if (!WriteFile(hCommDevice, data, data.Length, ref ret, ref ol))
                {
                    int lastError = GetLastError();
                    if (lastError == ERROR_IO_PENDING)
                    {
                        uint wfso = WaitForSingleObject(ol.hEvent, 2400);
                        switch (wfso)
                        {
                            case WAIT_OBJECT_0:

                                if (!GetOverlappedResult(hCommDevice, ref ol, ref ret, false))
                                {
                                    throw new DeviceException("Serial port writing error!",paramter.PortName);
                                }
                                FlushFileBuffers(hCommDevice);

                                break;
                            case WAIT_TIMEOUT:
                                throw new DeviceException("Serial port writing timeout!", paramter.PortName);
                            default:
                                throw new DeviceException("Serial port writing errorno:" + wfso.ToString(), paramter.PortName);
                        }
                    }
                    else //there was an error communicating with the port 
                    {
                        throw new DeviceException("Serial port writing errorno:" + lastError.ToString(), paramter.PortName);
                    }
                }
                return ret;
            }
            else
            {
                throw new DeviceException("Serial port haven't been opened!");
            }
        }

        /// <summary>
        /// Works like the TCP version: it stops after 5000 ms with zero-filled space at the end; a
        /// pause longer than the port's read timeout is waited out, and any other exception gives
        /// an empty array.
        /// </summary>
        public byte[] Recevice(int len)
        {

            //设置接收数据超时时间
            long readTimeout = 5000;
           
            try
            {
                DateTime t1 = DateTime.Now;
                byte[] bs = new byte[len];
                int index = 0;
                while (index < len)
                {
                    int hr = 0;
                    try
                    {
                        // Each call blocks for at most the 50 ms ReadTimeout set in Open, so the
                        // 5000 ms check below runs at least that often.
                        hr = _serialPort.Read(bs, index, len - index);
                    }
                    catch (TimeoutException)
                    {
                    }
                    index += hr;
                    if ((DateTime.Now - t1).TotalMilliseconds >= readTimeout)
                        break;
                }
                return bs;
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.ToString());
                return new byte[0];
            }
        }
        /// <summary>
        /// Unlike Recevice, this returns only the bytes actually read. A pending read gets 500 ms;
        /// if it has not finished, CancelIo stops it, and WaitForComplete waits with uint.MaxValue,
        /// meaning without limit, for the cancelled read to settle so rl holds the final count.
        /// </summary>
        public byte[] Recevice_old(int len)
        {
            if (hCommDevice != INVALID_HANDLE_VALUE)
            {               
                byte[] data = new byte[len];
                byte[] buf;
                int rl = 0;

                OVERLAPPED ol = new OVERLAPPED();
                ol.hEvent = CreateEvent(IntPtr.Zero, false, false, "");
                
                if (!ReadFile(hCommDevice, data, len, ref rl, ref ol))
                {
                    int lastError = GetLastError();
                    if (lastError == ERROR_IO_PENDING)
                    {
                        if (!WaitForComplete(hCommDevice, 500, ref ol,ref rl))
                        {
                            CancelIo(hCommDevice);
                            WaitForComplete(hCommDevice, uint.MaxValue, ref ol, ref rl);
                        }                         
                    }
                    else
                    {
                        throw new DeviceException("Serial port reading error!errno:" + lastError.ToString(), paramter.PortName);
                        
                    }
                }
                buf = new byte[rl];
                Array.Copy(data, buf, rl);
               
                return buf;
            }
            else
            {
                throw new DeviceException("Serial port haven't been opened!");
            }
           
        }
        /// <summary>
        /// Waits on the one event in ol. Result 0 means that event was signalled: the byte count is
        /// fetched into len and true is returned. A timeout, or any other wait result, returns
        /// false.
        /// </summary>
        private bool WaitForComplete(int hFile, uint timeout, ref OVERLAPPED ol , ref int len)
        {
             int count = 1;
            IntPtr[] events = { ol.hEvent };

            switch (WaitForMultipleObjects(count, events, false, timeout))
            {
                case 0:
                    if (!GetOverlappedResult(hFile, ref ol, ref len, false))
                    {
                        throw new DeviceException("Serial port reading error!");
                    }               
                    return true;
                case WAIT_TIMEOUT:
                    return false;
            }
            return false;

        }

        public bool Equals(String devicePath)
        {
            // The comparison ignores case, so "com1" matches "COM1".
            return string.Compare(DevicePath, devicePath, true)==0;
        }

        public bool Equals(IDevice device)
        {
            if (device is SerialDevice)
            {
                return Equals(device.DevicePath);                    
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Releases only the hCommDevice handle from Open_old; a port opened with Open stays open
        /// until Close.
        /// </summary>
        public void Dispose()
        {
            // 确保释放 COM 端口。
            if (hCommDevice != INVALID_HANDLE_VALUE)
            {
                CloseHandle(hCommDevice);
                hCommDevice = INVALID_HANDLE_VALUE;
            }
        }

        #endregion

    }
}
