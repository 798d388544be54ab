/*
 * Keeps one SocketComm link to a device address and sends queued commands over it.
 * startConnectionTimer runs a background loop that connects while the status is closed and sends a
 * PRT998 handshake while it is handshaking. msgRecv sets the normal status on a reply whose opcode
 * contains "999", which the loop reports as success, while a one-shot timer reports the outcome
 * after the WaitConnection setting and disposes on failure. requestSend queues BurnCmds for a
 * second loop that sends one at a time once the link is normal; ACKs remove them and raise
 * MsgSend, and other incoming messages are answered with PRT995. socketClient and cmdList are
 * shared by both loops, the receive handler and the timer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using ValnoLia.U3.CommraldafenLayer;
using System.Timers;
using Br01Business;

namespace EthernetBusiness
{
    class MsgDispatcher : IDisposable
    {
        private Thread autoRunWorkStation;
        private Thread autoConnectionWorkStation;
        private Addr Target;

        /// <summary>
        /// Send queue shared by the autoRun thread, the receive handler that deletes ACKed
        /// commands, and callers of requestSend and clearCmd.
        /// </summary>
        private BurnCmdList cmdList = new BurnCmdList();

        /// <summary>
        /// Set to null when a connect fails or on Dispose; autoConnect builds a new one when it
        /// finds null.
        /// </summary>
        private SocketComm socketClient = new SocketComm();//网络指令发送

        private string Ip = "";
        private int Port = 0;
        private System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// Both intervals are overwritten in the constructor from the settings file, where an
        /// unreadable file or missing value gives 0.
        /// </summary>
        private int checkConnectionTimer = 100;//检查连接时间（ms）
        private int taskInterval = 100;//轮询发送

        public MsgDispatcher(string ip, int port, Addr target)
        {
            this.Ip = ip;
            this.Port = port;
            this.Target = target;

            PPSSeting seting = new PPSSeting();
            this.checkConnectionTimer = seting.getTimerInterval("CheckConnection");
            this.taskInterval = seting.getTimerInterval("TaskInterval");
        }
               
        //连接到指定地址
        public bool initComm(string ip, int port)
        {
            if (socketClient != null)
            {
                if (!socketClient.connect(ip, port))
                {
                    socketClient = null;
                    return false;
                }
            }
            return true;
        }

        #region IDisposable 成员

        /// <summary>
        /// Clears the queue, detaches msgRecv, disconnects, aborts both worker threads and stops
        /// the timer; connectionfail calls it from the timer's thread when the connection fails.
        /// </summary>
        public void Dispose()
        {
            cmdList.clearBurnCmd();
            if (socketClient != null)
            {
                if (socketClient.getMsgRecvFlag())
                {
                    socketClient.MsgRecv -= msgRecv;
                }
                socketClient.disConnect();
                socketClient = null;
            }
            if (autoRunWorkStation != null)
            {
                autoRunWorkStation.Abort();
            }
            if (autoConnectionWorkStation != null)
            {
                autoConnectionWorkStation.Abort();
            }
            if (timer != null)
            {
                timer.Stop();
                timer.Close();
            }
        }

        #endregion

        //创建连接包格式
        private MPPSCommData createhandshakeData(Addr target)
        {
            MPPSCommData data = new MPPSCommData();
            // The first eight characters of a GUID's string form are hex digits, so parsing them
            // in base 16 always fits a UInt32; "3f2a9c01-..." gives 0x3F2A9C01, a new session id
            // for each handshake.
            data.SessionId = Convert.ToUInt32(((Guid)System.Guid.NewGuid()).ToString().Substring(0, 8), 16);
            data.From = Addr.PC_PPS;
            data.To = target;
            data.OpCode = "PRT998";
            data.PacketNumber = 0;
            data.TotalPackage = 1;
            return data;
        }

        //设置超时
        public void startConnectionTimer()
        {
            PPSSeting seting = new PPSSeting();
            timer.Interval = seting.getTimerInterval("WaitConnection");
            timer.AutoReset = false;
            timer.Elapsed += new ElapsedEventHandler(connectionfail);
            autoConnectionWorkStation = new Thread(this.autoConnect);
            autoConnectionWorkStation.IsBackground = true;
            autoConnectionWorkStation.Start();
            timer.Start();
        }
        //超时方法
        private void connectionfail(object source, ElapsedEventArgs e)
        {
            // The connect thread is aborted first so it cannot change the status or raise a second
            // connection event while this handler decides.
            autoConnectionWorkStation.Abort();
            // The device may confirm just as the timer fires, so the status is checked again and
            // success is reported instead of failure, and the connection is kept.
            if (socketClient.getCommStatus() == CommStatus.CommNormal)
            {
                OnMsgConnection(new MsgConnectionEventArgs(true));
            }
            else
            {
                OnMsgConnection(new MsgConnectionEventArgs(false));
                Dispose();
            }
        }

        //自动连接到BR01函数
        private void autoConnect()
        {
            while (true)
            {
                Thread.Sleep(checkConnectionTimer);
                if (socketClient == null)
                {
                    socketClient = new SocketComm();
                }
                CommStatus status = socketClient.getCommStatus();

                if (status == CommStatus.CommClosed)
                {
                    //每国100ms连接一次
                    if (initComm(Ip, Port))
                    {
                        socketClient.setCommStatus(CommStatus.CommConnectHandshaking);
                        //连接后有数据时进行接收
                        if (!socketClient.getMsgRecvFlag())
                        {
                            // Removing before adding keeps a repeated pass from attaching msgRecv
                            // a second time, since removing an absent handler does nothing.
                            socketClient.MsgRecv -= msgRecv;
                            socketClient.MsgRecv += msgRecv;
                        }
                    }
                    else
                    {
                        // initComm has nulled socketClient, so a new one is made here to hold the
                        // closed status and retry next pass.
                        if (socketClient == null)
                        {
                            socketClient = new SocketComm();
                        }
                        socketClient.setCommStatus(CommStatus.CommClosed);
                    }
                }
                else if (status == CommStatus.CommConnectHandshaking)
                {
                    //每国100ms发送一次握手包
                    //发送握手包
                    MPPSCommData data = createhandshakeData(Target);
                    if (data != null)
                    {
                        SendDataToBR01 sendData = new SendDataToBR01();
                        Common comm = new Common();
                        ArrayList arrayList = new ArrayList();
                        if (sendData.packMCUCommData(data, out arrayList))
                        {
                            socketClient.send(comm.TransArrayListToByte(arrayList));
                        }
                    }
                }
                else
                {
                    timer.Stop();
                    OnMsgConnection(new MsgConnectionEventArgs(true));
                    // Aborting the current thread raises ThreadAbortException here, which ends the
                    // loop.
                    autoConnectionWorkStation.Abort();
                }
            }
        }

        //软件循环读取发送队列中的BurnCmd发送
        private void autoRun()
        {
            while (true)
            {
                Thread.Sleep(taskInterval);
                BurnCmd burnCmd = null;

                //发送队列中无发送数据，直接忽略
                if (cmdList.countNotSend() < 1)
                {
                    continue;
                }
                //发送队列中只允许有一个正在发送的指令，其他的都发送完成以后再发送
                burnCmd = cmdList.getBurnCmdForSend();
                if (cmdList.countAlreadySend() > 0)
                {
                    continue;
                }

                SendDataToBR01 sendData = new SendDataToBR01();
                Common comm = new Common();
                ArrayList arrayList = new ArrayList();

                if (socketClient != null)
                {
                    if (socketClient.getCommStatus() == CommStatus.CommNormal)
                    {
                        if (sendData.packMCUCommData(burnCmd.CommData, out arrayList))
                        {
                            if (socketClient.send(comm.TransArrayListToByte(arrayList)) != -1)
                            {
                                burnCmd.status = CmdStatus.AlreadySend;
                                burnCmd.writeIn = DateTime.Now;
                            }
                        }
                    }
                }
            }
        }

        /********************************/
        /**********  外部函数  **********/
        /********************************/
        //添加指令到发送队列中进行发送
        public void requestSend(List<BurnCmd> list)
        {
            if (list != null && list.Count > 0)
            {
                cmdList.addBurnCmd(list);
            }

            if (autoRunWorkStation == null || autoRunWorkStation.ThreadState == ThreadState.Unstarted)
            {
                autoRunWorkStation = new Thread(this.autoRun);
                autoRunWorkStation.IsBackground = true;
                autoRunWorkStation.Start();
            }
        }

        //清除指定ID的BurnCmd
        public void clearCmd(Guid guid)
        {
            cmdList.delAll(guid);
        }

        /*****************************/
        /**********  委托  **********/
        /*****************************/

        /**连接**/
        public event MsgConnectionHandler MsgConnection;
        /// <summary>
        /// Raised from the connect thread or the timer's thread, not from the thread that called
        /// startConnectionTimer.
        /// </summary>
        protected virtual void OnMsgConnection(MsgConnectionEventArgs e)
        {
            if (MsgConnection != null)
            {
                MsgConnection(this, e);
            }
        }
        //判断连接委托是否为空
        public bool getMsgConnection()
        {
            if (MsgConnection == null)
            {
                return false;
            }
            return true;
        }

        /**发送**/
        public event MsgSendHandler MsgSend;
        protected virtual void OnMsgSend(MsgSendEventArgs e)
        {
            if (MsgSend != null)
            {
                MsgSend(this, e);
            }
        }
        //判断发送委托是否为空
        public bool getMsgSend()
        {
            if (MsgSend == null)
            {
                return false;
            }
            return true;
        }



        /********************************/
        /**********  内部函数  **********/
        /********************************/
        //MsgRecv事件处理函数：正确接收完数据后执行，根据OpCode进行相应处理
        private void msgRecv(object sender, MsgRecvEventArgs e)
        {
            SendDataToBR01 sendData = new SendDataToBR01();
            MPPSCommData data = new MPPSCommData();
            Common comm = new Common();

            //解析命令头，其他参数在解析过程中已用到
            if (sendData.parseHeadData(comm.TransByteToArrayList(e.Data), out data))
            {
                if (data.OpCode.Contains("995"))
                {
                    AccordingACKtoDeleteBurnCmdList(data);
                }
                else if (data.OpCode.Contains("999"))
                {
                    socketClient.setCommStatus(CommStatus.CommNormal);
                }
                else
                {
                    OtherRevOpcodeDealBranch(data);
                }
            }
        }

        //收到ACK，根据发送对象BurnCmd的OpCode删除指定BurnCmd并执行相应动作
        private void AccordingACKtoDeleteBurnCmdList(MPPSCommData Data)
        {
            if (Data != null)
            {
                BurnCmd delBurnCmd = cmdList.getBurnCmd(Data.SessionId, Data.PacketNumber);
                if (delBurnCmd != null)
                {
                    cmdList.deleteBurnCmd(Data.SessionId, Data.PacketNumber);
                    if (cmdList.isSendingFinished(delBurnCmd.ordNo))
                    {
                        OnMsgSend(new MsgSendEventArgs(delBurnCmd.ordNo, MsgDispatcherOpCode.Sentcompleted));
                    }
                }
            }

        }

        //自动回ACK
        private void OtherRevOpcodeDealBranch(MPPSCommData Data)
        {
            if (Data != null)
            {
                MPPSCommData data = createAckData(Data);
                if (data != null)
                {
                    SendDataToBR01 sendData = new SendDataToBR01();
                    Common comm = new Common();
                    ArrayList arrayList = new ArrayList();
                    if (sendData.packMCUCommData(data, out arrayList))
                    {
                        if (socketClient != null)
                        {
                            socketClient.send(comm.TransArrayListToByte(arrayList));
                        }
                    }
                }

                //回应返回事件
                if (Data.OpCode.Contains("603"))
                {
                    OnMsgSend(new MsgSendEventArgs(MsgDispatcherOpCode.ReSponse));
                }
            }
        }

        //创建回复包格式
        private MPPSCommData createAckData(MPPSCommData revData)
        {
            MPPSCommData data = new MPPSCommData();
            if (revData != null)
            {
                data.SessionId = revData.SessionId;
                data.From = revData.To;
                data.To = revData.From;
                data.OpCode = "PRT995";
                data.PacketNumber = 0;
                data.TotalPackage = 1;
            }
            return data;
        }
    }

    public class MsgSendEventArgs : EventArgs
    {
        private MsgDispatcherOpCode opCode;
        private Guid id;

        public MsgDispatcherOpCode OpCode
        {
            get { return opCode; }
        }

        public Guid Id
        {
            get { return id; }
        }

        public MsgSendEventArgs(MsgDispatcherOpCode opCode)
        {
            this.opCode = opCode;
        }

        public MsgSendEventArgs(Guid id, MsgDispatcherOpCode opCode)
        {
            this.id = id;
            this.opCode = opCode;
        }
    }

    /// <summary>
    /// True when the link reached the normal state, false when the wait ended without it.
    /// </summary>
    public class MsgConnectionEventArgs : EventArgs
    {
        private bool connection;

        public bool Connection
        {
            get { return connection; }
        }

        public MsgConnectionEventArgs(bool connection)
        {
            this.connection = connection;
        }
    }
}
