/*
 * Keeps one shared registry of U3 devices in a USB list (which also takes serial-port devices) and
 * a network list, and merges them into a combined list that the path and serial-number lookups
 * read. Background threads find devices: one rescans pending USB paths every 3 seconds and
 * handshakes with them, and another pings the configured address and adds or drops a network
 * device. A device joins only after HandsShake returns non-null; it then starts its heartbeat and
 * the registry subscribes to its DeviceInformChange. Every add or remove raises DeviceChange, and
 * a named semaphore shared between processes decides whether DisconnectDevices sends ByeBye.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

using ValnoLiaLog.Log;
using ValnoLia.U3.CommraldafenLayer;


using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;
using System.IO.Ports;
using commraldafen;
 


namespace ValnoLia.U3.BussinessLayer
{
    public class U3DeviceList
    {
        /// <summary>
        /// Creates the instance on first read; the constructor is private, so every list and thread
        /// below is shared by all callers of this property.
        /// </summary>
        public static U3DeviceList Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new U3DeviceList();
                }
                return instance;
            }
        }


        //开辟信号量的
        private const string APPCONNECTEDU3EMAPHORE = "AppConnectedU3Semaphore";
        /// <summary>
        /// Serves as both the initial and the maximum count of the named semaphore, so up to 50
        /// holders can each take a slot; ReleaseSemaphore works out the number of other holders
        /// from it.
        /// </summary>
        private const int SEMAPHORECOUNT = 50;

        /// <summary>
        /// 当前选中的设备序列号
        /// </summary>
        private string currentSerialNo;
        /// <summary>
        /// 当前选择使用的设备序列号
        /// </summary>
        public string CurrentSerialNo
        {
            get
            {
                return currentSerialNo;
            }
            set
            {
                currentSerialNo = value;
            }
        }

        /// <summary>
        /// 当前使用的设备
        /// </summary>
        public U3Device CurrentDevice
        {
            // Looks the device up from the stored serial on every read, so once the device leaves
            // the combined list this returns null even though CurrentSerialNo keeps its value.
            get
            {
                if (currentSerialNo == null)
                    return null;
                else
                    return GetDeviceBySerialNo(currentSerialNo);
            }
            set
            {
                // Only the serial number is stored, so a different device object with the same
                // DeviceInfo.SerialNO is found later by the getter.
                if (value == null)
                    currentSerialNo = null;
                else
                    currentSerialNo = value.DeviceInfo.SerialNO;
            }
        }


        /// <summary>
        /// Holds the combined view that reloadDevices rebuilds; the field is replaced with a new
        /// list rather than changed in place.
        /// </summary>
        private List<U3Device> devices = new List<U3Device>(); 
        /// <summary>
        /// Guards only the swap in reloadDevices; the lookups below read the lists without taking
        /// it.
        /// </summary>
        private readonly object devicesLock = new object();

        /// <summary>
        /// 已经连接上的设备列表
        /// </summary>
        private List<U3Device> usbDevices = new List<U3Device>(); 
        public List<U3Device> USBDevices
        {
            get
            {
                return usbDevices;
            }
        }
        private List<U3Device> netDevices = new List<U3Device>(); 
        public List<U3Device> NETDevices
        {
            get
            {
                return netDevices;
            }
        }
        /// <summary>
        /// 当前已经连接上的设备列表
        /// </summary>
        public List<U3Device> Devices
        {
            // Returns the list object that is current at the time of the call; after the next
            // reloadDevices swaps in a new list, a reference a caller kept no longer reflects
            // additions or removals.
            get
            {
                return devices;
            }
        }
        /// <summary>
        /// Copies the USB list first and the network list after it, then publishes the result in
        /// one assignment, so lookups by path or serial find USB devices before network ones. Every
        /// method here that changes usbDevices or netDevices calls this afterwards to keep the
        /// combined view in step.
        /// </summary>
        private void reloadDevices()
        {
            lock (devicesLock)
            {
                List<U3Device> list = new List<U3Device>(usbDevices);
                list.AddRange(netDevices);
                devices = list;
            }
        }

        /// <summary>
        /// 当前尝试连接的设备列表
        /// </summary>
        private List<U3Device> dieDevices = new List<U3Device>();
 
        /// <summary>
        /// 发现新设备，但是从设备协议握手没有成功，则该列表立即增加一个项目
        /// 如果是PC主动进入Standyby，或者SD拔出等动作，则该列表删除对应的项目
        /// </summary>
        private List<string> unconnectedPaths = new List<string>();

        /// <summary>
        /// GUID
        /// </summary>
        private string guid = "ad498944-762f-11d0-8dcb-00c04fc3358c";
        public string GUID
        {
            get
            {
                return guid;
            }
        }

        /// <summary>
        /// 接受数据的pipe
        /// </summary>
        private string readPIPE = "PIPE00";
        /// <summary>
        /// 接受数据的pipe-BIO: portName
        /// </summary>
        public string ReadPIPE
        {
            get
            {
                return readPIPE;
            }
        }

        /// <summary>
        /// 发送数据的pipe
        /// </summary>
        private string writePIPE = "PIPE00";
        /// <summary>
        /// 发送数据的pipe-BIO: deviceType
        /// </summary>
        public string WritePIPE
        {
            get
            {
                return writePIPE;
            }
        }

           /// <summary>
        /// 产品型号
        /// </summary>
        private string productID = "3";
        public string ProductID
        {
            get
            {
                return productID;
            }
        }

        /// <summary>
        /// 产品类型
        /// </summary>
        private string productType = "1";
        public string ProductType
        {
            get
            {
                return productType;
            }
        }
        
        /// <summary>
        /// Changing this flag drives protocolMode. Setting it false goes through the private
        /// ProtocolMode setter; setting it true writes the field directly, so the value is only
        /// restored on the next read of ProtocolMode.
        /// </summary>
        private bool useProtocolMode = true;
        public bool UseProtocolMode
        {
            get
            {
                return useProtocolMode;
            }
            set
            {
                if (useProtocolMode != value)
                {
                    useProtocolMode = value;

                    if (!value)
                    {
                        // Goes through the setter, so the description is regenerated only if the
                        // stored value was different; when ProtocolMode was already read while the
                        // flag was true, the value is already 0xFFFFFFFF and nothing is
                        // regenerated.
                        ProtocolMode = 0xFFFFFFFF;
                    }
                    else
                    {
                        // Bypasses the setter, so no description is regenerated here; because the
                        // flag is now true, the getter turns this 0 back into 0xFFFFFFFF on its
                        // next read.
                        protocolMode = 0;
                    }
                }
            }
        }

        private uint protocolMode = 0;
        public uint ProtocolMode
        {
            get
            {
                // While UseProtocolMode is true, a stored 0 reads as 0xFFFFFFFF and is saved. At
                // construction the flag is true and the field is 0, so the constructor's read
                // already stores 0xFFFFFFFF.
                if (UseProtocolMode && protocolMode == 0) protocolMode = 0xFFFFFFFF;
                return protocolMode;
            }
            private set
            {
                // Regenerates the shared ProtocolDescription with the same 8000 and 1 arguments
                // the constructor uses, and only when the value actually changes.
                if (protocolMode != value)
                {
                    protocolMode = value;
                    //重新生成协议描述
                    ProtocolDescription.CreateDescriptionByNode(8000, 1, value);
                   
                }
            }
        }


        /// <summary>
        /// 协议类型，固定为PPS-HP
        /// </summary>
        private ProtocolType protocolType = ProtocolType.HighProtocol;
        /// <summary>
        /// 协议类型，固定为PPS-HP
        /// </summary>
        public ProtocolType ProtocolType
        {
            get
            {
                return protocolType;
            }
        }

        /// <summary>
        /// Created by StartSemaphore. Until one of the InitializeDevices overloads runs it stays
        /// null, and ReleaseSemaphore then returns 0.
        /// </summary>
        Semaphore semaphore = null;

        /// <summary>
        /// Reads ProtocolMode rather than the field, so the default applied in its getter is in
        /// place before the description is built.
        /// </summary>
        private U3DeviceList()
        {
            //设置最大的设备句柄
            ProtocolDescription.CreateDescriptionByNode(8000, 1, this.ProtocolMode);

                  
           
        }

        private static U3DeviceList instance = null;
       



        /// <summary>
        /// Opens or creates the system-wide named semaphore and takes one slot. This blocks only
        /// when all 50 slots are already held; the slot is kept until DisconnectDevices releases
        /// it.
        /// </summary>
        private void StartSemaphore()
        {
            //保证没有多个实例进程
            semaphore = new Semaphore(SEMAPHORECOUNT, SEMAPHORECOUNT, APPCONNECTEDU3EMAPHORE);
            semaphore.WaitOne();
        }

        /// <summary>
        /// Release returns the count as it was before the release. For example, if this process and
        /// two others each hold a slot, the count is 47, Release returns 47, and 50 - 47 - 1 = 2
        /// other holders remain; when this process is the only holder the result is 0.
        /// </summary>
        private int ReleaseSemaphore()
        {
            if (semaphore != null)
            {
                //对于的设备数量
                int i = semaphore.Release();
                return SEMAPHORECOUNT - i - 1;
            }
            return 0;
        }

        /// <summary>
        /// 查找某设备是否已经连接
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns></returns>
        public U3Device FindDeviceByPath(string devicePath)
        {
            // Compares paths without regard to case and returns the first match in the combined
            // list, or null; the USB and network lookups below work the same way on their own
            // lists.
            foreach (U3Device d in Devices)
            {
                if (String.Compare(d.DevicePath, devicePath, true) == 0)
                {
                    return d;
                }
            }
            return null;
            
        }
      
        /// <summary>
        /// 通过设备路径查找对应的设备
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns></returns>
        public U3Device FindNetDeviceByPath(string devicePath)
        {
            foreach (U3Device d in NETDevices)
            {
                if (String.Compare(d.DevicePath, devicePath, true) == 0)
                {
                    return d;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过路径查找对应的USB设备
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns></returns>
        public U3Device FindUsbDeviceByPath(string devicePath)
        {
            foreach (U3Device d in USBDevices)
            {
                if (String.Compare(d.DevicePath, devicePath, true) == 0)
                {
                    return d;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the devices recorded as removed by DeviceInformChange, using the same
        /// case-insensitive path rule as the other lookups.
        /// </summary>
        public U3Device FindDieDeviceByPath(string devicePath)
        {
            foreach (U3Device d in dieDevices)
            {
                   if (string.Compare(d.DevicePath, devicePath, true) == 0)
                   {
                       return d;
                   }
            }
            return null;
        }

        //增加U3设备
        public void AddDevice(U3Device u3)
        {
            System.Diagnostics.Debug.WriteLine("AddDevice(U3Device u3) at " + System.DateTime.Now.ToString());
            // Drops the path from the pending list first, so the USB scan thread stops handshaking
            // with it even if the device turns out to be a duplicate below.
            DeleteUnknownPath(u3.DevicePath);

            // A device counts as present if the same object, or another device with the same path
            // in any case, is in the combined list; a second handshake on that path then adds
            // nothing and raises no event.
            if (!Devices.Contains(u3) && FindDeviceByPath(u3.DevicePath) == null)
            {
                // Serial devices are kept in the USB list so that reloadDevices keeps them in the
                // combined list, and they are watched by a heartbeat like the others.
                USBDevices.Add(u3);
                u3.StartHeartbeat();
                reloadDevices();
                // Removing the handler before adding it leaves exactly one subscription on the
                // device, even when the same object is added again after a removal.
                u3.DeviceInformChange -= DeviceInformChange;
                u3.DeviceInformChange += DeviceInformChange;
                
                //发现新设备的事件
                DeviceChangeEventArgs d = new DeviceChangeEventArgs(false, u3, DeviceChangeType.DEVICEARRIVAL, u3.DevicePath);
                // Arrival events carry exist = false, and subscribers get the device and its path
                // from the arguments.
                OnDeviceChange(d);
            }
        }
        public void AddNetDevice(U3Device u3)
        {
            System.Diagnostics.Debug.WriteLine("AddNetDevice(U3Device u3) at " + System.DateTime.Now.ToString());
            DeleteUnknownPath(u3.DevicePath);

            // Only the network list is checked here, so a path already held by a USB device does
            // not block the add.
            if (!NETDevices.Contains(u3) && FindNetDeviceByPath(u3.DevicePath) == null)
            {
                NETDevices.Add(u3);
                reloadDevices();
                u3.StartHeartbeat();
                u3.DeviceInformChange -= DeviceInformChange;
                u3.DeviceInformChange += DeviceInformChange;

                //发现新设备的事件
                DeviceChangeEventArgs d = new DeviceChangeEventArgs(false, u3, DeviceChangeType.DEVICEARRIVAL, u3.DevicePath);
                OnDeviceChange(d);
            }
        }

        //增加U3
        public void AddUsbDevice(U3Device u3)
        {
            System.Diagnostics.Debug.WriteLine("AddUsbDevice(U3Device u3) at " + System.DateTime.Now.ToString());
            DeleteUnknownPath(u3.DevicePath);

            // Only the USB list is checked. The i-- in InitializeUSBDevices depends on the
            // DeleteUnknownPath call above having already removed the path from the pending list.
            if (!USBDevices.Contains(u3) && FindUsbDeviceByPath(u3.DevicePath) == null)
            {
                USBDevices.Add(u3);
                u3.StartHeartbeat();
                reloadDevices();
                u3.DeviceInformChange -= DeviceInformChange;
                u3.DeviceInformChange += DeviceInformChange;

                //发现新设备的事件
                DeviceChangeEventArgs d = new DeviceChangeEventArgs(false, u3, DeviceChangeType.DEVICEARRIVAL, u3.DevicePath);
                OnDeviceChange(d);
            }
        }

        /// <summary>
        /// 在设备的心跳线程中发现设备有变化之后的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceInformChange(object sender, DeviceChangeEventArgs e)
        {
            // Handles events that a device raises about itself after one of the Add methods
            // subscribed to it; all other change types are ignored.
            switch (e.DeviceChangeType)
            {
                case DeviceChangeType.DEVICEARRIVAL:
                    //在die列表中移除该设备，在心跳上中找到的异常设备，记录在dieDevices列表中
                    if (dieDevices.Contains(e.Device)) dieDevices.Remove(e.Device);
                    // Forwards the device's own event arguments unchanged to DeviceChange, and
                    // only when neither the same object nor another device with its path is
                    // already in the combined list.
                    if (!Devices.Contains(e.Device) && FindDeviceByPath(e.Device.DevicePath) == null)
                    {
                        Devices.Add(e.Device);
                           //将设备加入到U3DevieList的开始句柄的位置，并发送发现设备事件，事件处理的具体内容在窗口的开始初始化中。
                        OnDeviceChange(e);
                    }
		        break;
                // Records the device in the die list and, if it is still in the combined list,
                // closes it and removes it by path. DeleteDevice also clears the die-list entry,
                // so the entry only remains when the device was already gone from the combined
                // list.
                case DeviceChangeType.DEVICEREMOVECOMPLETE:
                    //将设备加入到die列表中
                    if (!dieDevices.Contains(e.Device)) dieDevices.Add(e.Device);
                    //设备还在devices列表中，则表示是异常终止
                    if (Devices.Contains(e.Device))
                    {
                        // Close runs before DeleteDevice, so the device is closed before
                        // subscribers receive the removal event.
                        e.Device.Close();
                        DeleteDevice(e.Device.DevicePath);
                    }
                        
		        break;
                default:
                break;
	        }           
        }

        /// <summary>
        /// 增加到没有设备连接到watermelon上的列表中
        /// </summary>
        /// <param name="devicePath"></param>
        public void AddUnknownPaths(string devicePath)
        {
            System.Diagnostics.Debug.WriteLine("AddUnknownPaths(string devicePath) at " + System.DateTime.Now.ToString());
            // Locks on the list itself, as DeleteUnknownPath does, and ignores a path that is
            // already listed.
            lock (unconnectedPaths)
            {
                if (!unconnectedPaths.Contains(devicePath))
                {
                    unconnectedPaths.Add(devicePath);
                }
            }
        }


        public void DeleteUsbDevice (U3Device u3)
        {
            // Clears any pending path for the device even when it is not in the USB list; the
            // die-list entry is cleared in either case as well.
            DeleteUnknownPath( u3.DevicePath );

            if (USBDevices.Contains(u3))
            {
                USBDevices.Remove(u3);
                u3.StopHeartbeat();
                reloadDevices();
                // Removal events carry exist = true. Here the heartbeat is stopped before
                // subscribers are told, while DeleteDevice tells them first.
                DeviceChangeEventArgs d = new DeviceChangeEventArgs(true, u3, DeviceChangeType.DEVICEREMOVECOMPLETE, u3.DevicePath);
                OnDeviceChange(d);
            }
            if (dieDevices.Contains(u3)) dieDevices.Remove(u3);


        }
        public void DeleteNetDevice(U3Device u3)
        {
            DeleteUnknownPath(u3.DevicePath);

            if (NETDevices.Contains(u3))
            {
                NETDevices.Remove(u3);
                u3.StopHeartbeat();
                reloadDevices();
                DeviceChangeEventArgs d = new DeviceChangeEventArgs(true, u3, DeviceChangeType.DEVICEREMOVECOMPLETE, u3.DevicePath);
                OnDeviceChange(d);
            }
            if (dieDevices.Contains(u3)) dieDevices.Remove(u3);


        }
        /// <summary>
        /// 通知设备从watermelon移除
        /// </summary>
        /// <param name="devicePath"></param>
        public void DeleteDevice(string devicePath)
        {

            // Looks in the USB list first and falls back to the network list only when no USB
            // device has this path, so at most one device is removed per call.
            DeleteUnknownPath(devicePath);

            U3Device u = FindUsbDeviceByPath(devicePath); 

            if (u != null)
            {
                if (USBDevices.Contains(u))
                {
                    USBDevices.Remove(u);
                    reloadDevices();
                    DeviceChangeEventArgs d = new DeviceChangeEventArgs(true, u, DeviceChangeType.DEVICEREMOVECOMPLETE, u.DevicePath);
                    OnDeviceChange(d);
                    u.StopHeartbeat();
                }
            }
            else
            {

                u = FindNetDeviceByPath(devicePath);
                if (u != null)
                {
                    if (NETDevices.Contains(u))
                    {
                        NETDevices.Remove(u);
                        reloadDevices();
                        DeviceChangeEventArgs d = new DeviceChangeEventArgs(true, u, DeviceChangeType.DEVICEREMOVECOMPLETE, u.DevicePath);
                        OnDeviceChange(d);
                        u.StopHeartbeat();
                    }
                }

            }


            // Runs whichever list held the device, so a die-list entry for this path is cleared
            // whether or not a USB or network device was removed.
            u = FindDieDeviceByPath(devicePath);
            if (u != null)
            {
                if (dieDevices.Contains(u))
                {
                    dieDevices.Remove(u);
                }
            }
        }

  
        /// <summary>
        /// 将该unconnectedPaths中的路径移除
        /// </summary>
        /// <param name="devicePath"></param>
        private void DeleteUnknownPath(string devicePath)
        {
            lock (unconnectedPaths)
            {
                if (unconnectedPaths.Contains(devicePath))
                {
                    unconnectedPaths.Remove(devicePath);
                }
            }
        }
 
        /// <summary>
        /// 根据当前设备的序列号查询当前设备
        /// </summary>
        /// <returns></returns>
        public U3Device GetDeviceBySerialNo(string serialNo)
        {

            // Matches the serial with an exact, case-sensitive comparison over the singleton's
            // current combined list; a null serial returns null at once.
            if (serialNo == null)
                return null;

            foreach (U3Device u3 in Instance.devices)
            {
                if (u3.DeviceInfo.SerialNO == serialNo) return u3;
            }
            return null;
        }
        
        public U3Device this[string serialNo]
        {
            get
            {
                // Searches the same way as GetDeviceBySerialNo, but an empty serial also returns
                // null; the first match in combined order (USB before network) wins.
                if (String.IsNullOrEmpty(serialNo)) return null;
                //遍历数组，生成报告
                foreach (U3Device d in Devices)
                {
                    if(d.DeviceInfo.SerialNO == serialNo)
                    {
                        return d;
                    }
                }

                return null;

            }
        }

        /// <summary>
        /// 搜索设备列表
        /// </summary>
        public void InitializeDevices(string guid, string readPIPE, string writePIPE)
        {
            //清除列表中的设备
            Devices.Clear();


            //开启信号量
            StartSemaphore();

            //找到未连接的U3的路径
            unconnectedPaths = USBDevice.GetUSBDeviceList(guid);

            // The pipe names are stored before the scan thread starts, because
            // InitializeUSBDevices builds each USBParamter from ReadPIPE and WritePIPE. The guid
            // argument is used only for the path query; the GUID property keeps its own value.
            this.readPIPE = readPIPE;
            this.writePIPE = writePIPE;

            
            //建立连接
            Thread t = new Thread(ConnectedUnknownDevices);
            // The thread is a background thread, so the endless scan loop does not keep the
            // process alive; each call starts one more such thread.
            t.IsBackground = true;
            t.Start();
        }


        /// <summary>
        /// 搜索设备列表
        /// </summary>
        public void InitializeDevices()
        {
            //不允许设定this.netDevices，这个值在别的地方
            Devices.Clear();
            
            //开启信号量
            StartSemaphore();

            //找到未连接的U3的路径
            unconnectedPaths = USBDevice.GetUSBDeviceList(GUID);

            //建立连接
            Thread t = new Thread(ConnectedUnknownDevices);
            // Works like the overload above but uses the GUID, ReadPIPE and WritePIPE values
            // already held.
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// 搜索串口设备列表
        /// </summary>
        public void InitializeCOMDevices()
        {

            //找到系统中的所有串口
            string[] pns = SerialPort.GetPortNames();

            //遍历
            foreach(string portName in pns)
            {
                // init serialportinfo
                SerialParamter sp = new SerialParamter();
                // Each name from SerialPort.GetPortNames gets its own SerialParamter, and only
                // PortName is set.
                sp.PortName = portName;

                //add U3 device
                U3Device u3 = new U3Device(sp, this.ProtocolType);
                // The port is listed as pending so that the DeleteUnknownPath call in AddDevice
                // removes it after a successful handshake; a failed handshake leaves it in the
                // list.
                unconnectedPaths.Add(portName);

                // start handshake
                try
                {
                    // Handshakes run one port at a time on the caller's thread, so this call
                    // blocks until every port has answered, failed or thrown; an exception only
                    // skips that port.
                    HandsShakeInfo info = u3.HandsShake();
                    if (info != null)
                    {
                        //插入到U3列表里
                        AddDevice(u3);
                    }
                }
                catch
                {
                    continue;
                }

                

            }
        }

        /// <summary>
        /// 搜索设备列表
        /// </summary>
        public void InitializeNetDevices()
        {
            Devices.Clear();

            PingNetWorkThread();
            
        }

        Thread t = null;
        public void PingNetWorkThread()
        {
            // The field keeps the thread, so only the first call on the instance starts a ping
            // loop and later calls do nothing.
            if (t == null)
            {
                t = new Thread(ConnectedNetDevices);
                t.IsBackground = true;
                t.Start();
            }
        }
       
        
        //开始COM的设备探测线程
        public void startCOMDevDetect()
        {
            Thread t = new Thread(ComDeviceDetect);
            t.IsBackground = true;
            t.Start();
        }

        private void ComDeviceDetect() 
        {
          
        }
        /// <summary>
        /// 连接可能存在的USB设备
        /// </summary>
        private void InitializeUSBDevices()
        {
            // The pending count is logged on a pass only when at least one path is waiting.
            if (unconnectedPaths.Count > 0)
            {
                ValnoLiaLog.Log.ErrorLog.WriteLog(String.Format("InitializeUSBDevices(), {0}", unconnectedPaths.Count));
            }
            //破坏性循环，因为不需要考虑删除的不是最后一项
            for (int i = 0; i < unconnectedPaths.Count; i++)
            {
                System.Diagnostics.Debug.WriteLine("InitializeUSBDevices foreach unconnectedPaths at " + System.DateTime.Now.ToString());

                // devicePath is lowered for the prefix test below, while path keeps the original
                // text that is used to open the device.
                string devicePath = unconnectedPaths[i];

                //注意：下面代码用unconnectedPaths[i]安全，因为方法内将该项移除了
                string path = unconnectedPaths[i];

                //将路径改成全部小写
                devicePath = devicePath.ToLower();

                //只保留U4的路径
                if (-1 == devicePath.IndexOf("\\\\?\\usb#vid_17ff&pid_0002&mi_01#"))
                {
                    // Paths whose lowercase form lacks the prefix are skipped without any
                    // handshake.
                    unconnectedPaths.Remove(devicePath);
                   
                    continue;
                }


                //创建通讯参数
                USBParamter up = new USBParamter(path, ReadPIPE, WritePIPE);

                //创建U3设备-此时参数未定
                System.Diagnostics.Debug.WriteLine("new U3Device(up, ProtocolType); at " + System.DateTime.Now.ToString());

                // A new device object is built for each pending path on every pass, and it is kept
                // only if its handshake returns non-null.
                U3Device u3 = new U3Device(up, this.ProtocolType);


                //进行握手
                try
                {
                    // On success, AddUsbDevice removes this path from unconnectedPaths and shifts
                    // the next path into index i, so i-- makes the loop read index i again. For
                    // example, with paths [A, B], A succeeds, the list becomes [B], and i returns
                    // to 0 so B is tried in the same pass.
                    HandsShakeInfo info = u3.HandsShake();
                    if (info != null)
                    {
                        ValnoLiaLog.Log.ErrorLog.WriteLog("HandsShake() Success");
                        //插入到可用U3设备列表里到第一个（头插法）
                        AddUsbDevice(u3);

                        //减小循环
                        i--;
                    }
                    else
                    {
                        // A failed or throwing handshake leaves the path pending, so it is tried
                        // again on the next pass three seconds later.
                        ValnoLiaLog.Log.ErrorLog.WriteLog("HandsShake() Fail");
                    }
                }
                catch
                {
                    ValnoLiaLog.Log.ErrorLog.WriteLog("HandsShake() Exception");
                    continue;
                }
            }
        }

        /// <summary>
        /// 因为不同平台的DEVICECHANGE事件发送的是不定的，所以必须采用线程连接的方式
        /// </summary>
        private void ConnectedUnknownDevices()
        {           
            // Polls for devices rather than waiting for notifications; the loop never ends, so the
            // thread lasts as long as the process.
            while (true)
            {
                InitializeUSBDevices();


                //暂停3秒
                Thread.Sleep(3000);
            }
        }
      
        private void ConnectedNetDevices()
        {
            while (true)
            {
                
                // Each failed ping drops at most one network device, the first one in the list.
                if (!PingDevice())
                {
                    if (NETDevices.Count > 0)
                    {
                        DeleteNetDevice(NETDevices[0]);
                    }
                }
                else if (NETDevices.Count == 0)
                {
                    try
                    {
                        // A handshake is attempted only while the ping succeeds and no network
                        // device is held, so this loop keeps at most one network device added
                        // through it.
                        U3Device u3 = new U3Device(this.ProtocolType);
                        HandsShakeInfo info = u3.HandsShake();
                        if (info != null)
                        {
                            //插入到可用U3设备列表里到第一个（头插法）
                            AddNetDevice(u3);
                        }
                    }
                    catch
                    {
                        // After an exception, continue goes straight back to the ping and skips
                        // the three-second pause.
                        continue;
                    }
                }
                //暂停3秒
                Thread.Sleep(3000);

            }

        }

        #region <<PingDevice>>
        public static bool PingDevice()
        {
            try
            {
                // Only WIFI and LAN connections are pinged; any other connection type counts as
                // unreachable and nothing is sent.
                if (ConnectionStatus.Instance.ConnType != ConnectionType.WIFI
                   && ConnectionStatus.Instance.ConnType != ConnectionType.LAN) 
                {
                    return false;
                }
                Ping pingSender = new Ping();
                PingOptions options = new PingOptions();
                options.DontFragment = true;
                // The payload is 32 ASCII bytes and DontFragment is set, and the 120 ms timeout
                // limits how long each check in ConnectedNetDevices waits.
                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                int timeout = 120;
                PingReply reply = pingSender.Send(ConnectionStatus.Instance.IP, timeout, buffer, options);
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                // Any exception from the ping, including one caused by a missing or invalid
                // address, is reported as unreachable.
                return false;
            }
            
        }
#endregion
        /// <summary>
        /// 断开所有连接
        /// </summary>
        public void DisconnectDevices()
        {

            // ByeBye is sent only when no other holder of the named semaphore remains; while other
            // instances still hold slots, devices are dropped from the lists without it.
            if (ReleaseSemaphore() == 0)
            {
                Thread.Sleep(500);
                try
                {
                    foreach (U3Device d in NETDevices)
                    {

                        d.ByeBye();
                    }

                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                }
                try
                {
                    foreach (U3Device d in NETDevices)
                    {
                        d.ByeBye();

                    }
                    foreach (U3Device d in USBDevices)
                    {

                        d.ByeBye();
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                }

            }
            // The lists are cleared and the combined view rebuilt whether or not ByeBye was sent.
            NETDevices.Clear();
            USBDevices.Clear();
            reloadDevices();
            // DeviceChange is raised with null arguments here, so handlers must accept a null e;
            // this is the only event in the class that names no device.
            if (DeviceChange != null)
            {
                DeviceChange(this, null);
            }
            
        }



        #region 设备变化相关

        /// <summary>
        /// Add <see cref="DeviceChange"/> event
        /// </summary>
        public event DeviceChangeHandler DeviceChange;

        protected virtual void OnDeviceChange(DeviceChangeEventArgs e)
        {

            // Handlers run synchronously on whichever thread made the change, such as the USB scan
            // thread or the ping thread.
            if (DeviceChange != null)
            {
                DeviceChange(this, e);
            }
        }

      


        #endregion
    }
    /// <summary>
    /// the   the Device change event parameter
    /// </summary>
    public class DeviceChangeEventArgs : EventArgs
    {
        /// <summary>
        /// exist is false in the arrival events raised by the Add methods and true in the removal
        /// events raised by the Delete methods; DeviceInformChange passes on the device's own
        /// value.
        /// </summary>
        private bool exist = false;
        private U3Device device = null;
        private DeviceChangeType deviceChangeType;
        private string devicePath = null;

        public bool Exist
        {
            get { return exist; }
        }

        public U3Device Device
        {
            get { return device; }
        }

        public DeviceChangeType DeviceChangeType
        {
            get { return deviceChangeType; }
        }

        public string DevicePath
        {
            get { return devicePath; }
        }

        /// <summary>
        /// Values are set only here and exposed read-only, so one instance can be passed on to
        /// further handlers unchanged, as DeviceInformChange does.
        /// </summary>
        public DeviceChangeEventArgs(bool exist, U3Device d, DeviceChangeType dct, string path)
        {
            this.exist = exist;
            this.device = d;
            this.deviceChangeType = dct;
            this.devicePath = path;
        }
    }
}
