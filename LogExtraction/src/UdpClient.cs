/*
 * Sends single debug commands to a device over UDP and waits for a short reply. One lazily created
 * instance opens a socket to port 32770 at the DeviceIP app setting. SendDspDumpCmd builds a two-
 * or four-byte packet, Send_Data_to_Server reopens the socket and sends it, and Receive_Data
 * blocks for up to six minutes while a timer sends a keep-alive packet every ten seconds.
 */
using System;
using System.Net;
using System.Net.Sockets;
using ValnoLiaLog.Log;

namespace LogExtraction
{
    public class UdpClient
    {
        // send socket
        private static UdpClient m_instance = null;
        private Socket CoSocket = null;
        private int CiServer_Port;
        private IPEndPoint RemoteIpEndPoint = null;

        /// <summary>
        /// Each member's value, counted from 0, is the command byte; eDebugCmd_debugLog_simple is
        /// 33 and eDebugCmd_getDumpData is 34, so inserting a member shifts every later code.
        /// </summary>
        public enum eDebugCmd : int
        {
            eDebugCmd_df = 0,
            eDebugCmd_free,
            eDebugCmd_ps,
            eDebugCmd_top,
            eDebugCmd_ls,
            eDebugCmd_strace,
            eDebugCmd_getSettings,
            eDebugCmd_getU3db,
            eDebugCmd_getSysVer,
            eDebugCmd_getSysLog,
            eDebugCmd_getDspDumpBuffer,
            eDebugCmd_openArmTraceLog,
            eDebugCmd_closeArmTraceLog,
            eDebugCmd_getArmTraceLog,
            eDebugCmd_setU3logFlag,		// u3 debug_mode
            eDebugCmd_getU3log,			// u3 debug_mode
            eDebugCmd_getBoard,
            eDebugCmd_update,
            eDebugCmd_reboot,
            eDebugCmd_CheckPager,
            eDebugCmd_ATSLog,
            eDebugCmd_SyncTime,
            eDebugCmd_IqCaptureModeOn,
            eDebugCmd_IqCaptureModeOff,
            eDebugCmd_getP25TChannelInfo,
            eDebugCmd_SetGpsOnOff,
            eDebugCmd_SetIP, //Set IP
            eDebugCmd_GetModelNumber,
            eDebugCmd_GetCalibration,
            eDebugCmd_GetNewDspDump,
            eDebugCmd_SetFreq,
            eDebugCmd_SetHFD,
            eDebugCmd_ConfigPhaseIIFunc,
            eDebugCmd_debugLog_simple,
            /// <summary>
            /// add for filter device log
            /// </summary>
            eDebugCmd_getDumpData,
        }

        // the opcode to get specified log
        protected bool IsOpCodeForDumpData(eDebugCmd cmd)
        {
            // Only eDebugCmd_getDumpData qualifies; SendDspDumpCmd uses this to decide whether to
            // append the two day-count bytes.
            if (cmd == eDebugCmd.eDebugCmd_getDumpData)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lazily creates the one shared instance, so the first call also opens the socket through
        /// the constructor.
        /// </summary>
        public static UdpClient GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new UdpClient();
            }
            return m_instance;
        }

        private UdpClient()
        {
            Begin_Connection();
        }

        private void Click_Connection()
        {
            System.Threading.Thread thd = new System.Threading.Thread(new System.Threading.ThreadStart(Begin_Connection));
            thd.Start();
        }

        private void Begin_Connection()
        {
            CiServer_Port = Convert.ToInt32("32770");
            try
            {
                CoSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // A missing DeviceIP key or an unparsable address raises an exception that the
                // SocketException handler below does not catch, so it reaches the caller.
                var devIp = System.Configuration.ConfigurationManager.AppSettings["DeviceIP"].ToString();
                RemoteIpEndPoint = new IPEndPoint(IPAddress.Parse(devIp), CiServer_Port);
                // Connect on a datagram socket only records the default remote end point for Send;
                // no packet is exchanged, so an unreachable device is not detected here.
                CoSocket.Connect(RemoteIpEndPoint);
            }
            catch (SocketException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void Send_Data_to_Server(ref Byte[] buff)
        {
            if (CoSocket != null)
            {
                try
                {
                    // Cause to send once lost connection issue, so use colesing socket and re-create connection here
                    CoSocket.Close();
                    Begin_Connection();
                    CoSocket.Send(buff);
                }
                catch (SocketException)
                {
                    // If send fails for the first time, send again for once.
                    try
                    {
                        // The retry reuses whatever socket Begin_Connection left in CoSocket; a
                        // second failure is only shown in a message box, and the caller still goes
                        // on to wait for a reply.
                        CoSocket.Send(buff);
                    }
                    catch (SocketException ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        private void SendToServer_callback(object state)
        {
            // Keep-alive packet {0x00, 0x09}, sent on the same socket that Receive_Data is blocked
            // on.
            Byte[] buff = new Byte[2] { 0x00, 0x09 };
            if (CoSocket != null)
            {
                Logger.WriteLog_ByLevel("***Send something to Server.", DebugLevel.DebugLevel_Info);
                CoSocket.Send(buff);
            }
        }

        System.Threading.Timer m_timer_SendServer = null;
        private void StartSendSomethingToUdpServer(int interval)
        {
            // First tick after 10 s, then every interval ms; callbacks run on thread-pool threads
            // while the receive blocks.
            m_timer_SendServer = new System.Threading.Timer(new System.Threading.TimerCallback(SendToServer_callback), null, 10000, interval);
        }

        private void StopSendSomethingToUdpServer()
        {
            if (m_timer_SendServer != null)
            {
                m_timer_SendServer.Dispose();
                m_timer_SendServer = null;
                Logger.WriteLog_ByLevel("***Timer has stopped.", DebugLevel.DebugLevel_Info);
            }
        }

        private void Receive_Data(out Byte[] data)
        {
            // The reply buffer holds two bytes and starts zeroed, so if the receive times out or
            // fails the caller sees {0, 0}, which SendDspDumpCmd treats as failure.
            data = new Byte[2];

            if (CoSocket != null)
            {
                IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                EndPoint tmpRemote = (EndPoint)sender;
                CoSocket.ReceiveTimeout = 360000;//6 minutes
                Logger.WriteLog_ByLevel(" DSP log receive - Start ReceiveFrom.", DebugLevel.DebugLevel_Info);
                StartSendSomethingToUdpServer(10000); // Send something to AMP to prevent endless, 
                try
                {
                    int recv = 0;
                    try
                    {
                        // Blocks until a datagram arrives or the timeout expires; any exception,
                        // including the timeout, is only logged.
                        recv = CoSocket.ReceiveFrom(data, ref tmpRemote);
                        Logger.WriteLog_ByLevel(" DSP log receive - End ReceiveFrom. recv: " + recv, DebugLevel.DebugLevel_Info);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog_ByLevel("ReceiveFrom: " + ex.Message, DebugLevel.DebugLevel_Info);
                    }

                }
                finally
                {
                    StopSendSomethingToUdpServer();
                }

            }
        }


        public bool SendDspDumpCmd(DeviceType deviceType, eDebugCmd opcode, string radioApVer = "", byte DataInDays = 0, byte DataDeleteDays = 0)
        {
            if (DataInDays != 0 || DataDeleteDays != 0)
            {
                Logger.WriteLog_ByLevel(string.Format("Retrieve logs within {0} day(s), clean logs before {1} day(s).", DataInDays, DataDeleteDays), DebugLevel.DebugLevel_Info);
            }

            Byte[] hsBuff;

            byte byCommand = (byte)opcode;

            // These four device types always get eDebugCmd_debugLog_simple (33) whatever opcode
            // was asked for; Gx and None keep the requested code.
            if (deviceType == DeviceType.DeviceType_U3
                ||
                deviceType == DeviceType.DeviceType_U3_2nd
                ||
                deviceType == DeviceType.DeviceType_U4
                ||
                deviceType == DeviceType.DeviceType_M2)
            {
                byCommand = (byte)eDebugCmd.eDebugCmd_debugLog_simple;
            }

            hsBuff = new Byte[2] { 0x01, byCommand };

            Byte[] buff;
            // The check uses the requested opcode, not the replaced byte, and compares versions as
            // strings: "V1.4" qualifies and the default empty string does not. Example: U4,
            // getDumpData, "V1.30", 7, 30 gives {0x01, 33, 7, 30}.
            if (IsOpCodeForDumpData(opcode) == true && radioApVer.CompareTo("V1.30") >= 0)
            {
                buff = new Byte[hsBuff.Length + 2];
                Buffer.BlockCopy(hsBuff, 0, buff, 0, hsBuff.Length);
                buff[hsBuff.Length] = DataInDays;
                buff[hsBuff.Length + 1] = DataDeleteDays;
            }
            else
            {
                buff = hsBuff;
            }


            Byte[] reply_data = null;
            Logger.WriteLog_ByLevel("SendDspDumpCmd: Ready to do Send Data to Server.", DebugLevel.DebugLevel_Info);
            // An exception escaping either step is logged with its stack trace; if it came from
            // the send, reply_data stays null and the method returns false.
            try
            {
                Send_Data_to_Server(ref buff);
                Logger.WriteLog_ByLevel("SendDspDumpCmd: Ready to do Receive Data.", DebugLevel.DebugLevel_Info);
                Receive_Data(out reply_data);
            }
            catch (Exception ex)
            {
                Logger.WriteLog_ByLevel(string.Format("Send, receive data via socket error: {0}", ex.StackTrace), DebugLevel.DebugLevel_Error);
            }

            Logger.WriteLog_ByLevel("SendDspDumpCmd: Receive data complete.", DebugLevel.DebugLevel_Info);

            // Success needs 'O' as the first byte or 'K' as the second; the zeroed buffer left by
            // a failed receive matches neither.
            if (reply_data != null && (reply_data[0] == 'O' || reply_data[1] == 'K')) // OK received
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// CoSocket keeps pointing at the closed socket; a later Send_Data_to_Server closes it
        /// again and opens a new one.
        /// </summary>
        private void Click_Close()
        {
            try
            {
                if (CoSocket != null)
                {
                    CoSocket.Close();
                }
            }
            catch (SocketException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}
