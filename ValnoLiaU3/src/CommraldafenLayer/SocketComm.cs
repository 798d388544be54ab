/*
 * Client side of a TCP link that sends raw byte arrays and splits the incoming byte stream into
 * frames. A frame starts with four 0xFE bytes, followed by a 22-byte header whose first two bytes
 * give the data length, low byte first. Asynchronous data flows from ReceiveCallBack to recv,
 * which appends it to RevInfo, and then to extractPackage. extractPackage strips bad leading
 * bytes, cuts out each complete frame without its leading code, and raises MsgRecv for it. Receive
 * is a separate blocking read into a caller's buffer and does not touch RevInfo.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace ValnoLia.U3.CommraldafenLayer
{
    public class SocketComm
    {
        private const int LEN_LEADING_CODE = 4;
        private const int LEN_HEAD = 22;
        /// <summary>
        /// 26 bytes is the minimum that must be buffered before a frame's length can be read.
        /// </summary>
        private const int LEN_LEADING_HEAD = LEN_LEADING_CODE + LEN_HEAD;
        private static byte[] LEADING_CODE = { 0XFE, 0XFE, 0XFE, 0XFE };

        private IPEndPoint ServerInfo;
        private Socket ClientSocket;

        //读信息的缓冲
        private byte[] MsgBuffer = new byte[10240];
        private byte[] RevInfo = new byte[10240];
        /// <summary>
        /// False after connect or disConnect, so the next recv discards whatever RevInfo held
        /// instead of appending to it.
        /// </summary>
        private bool revInfoRunning = false;

        public CommStatus ConnectStatus = CommStatus.NotConnect;


        public bool connect(string ip, int port)
        {
            RevInfo = new byte[10240];
            revInfoRunning = false;
            ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // IPAddress.Parse runs before the try, so a malformed ip string throws instead of
            // returning false. A refused or unreachable connection returns false.
            ServerInfo = new IPEndPoint(IPAddress.Parse(ip), port);

            bool ret = false;
            try
            {
                ClientSocket.Connect(ServerInfo);
                ret = true;
            }
            catch
            {
                return ret;
            }

            return ret;
        }

        public void disConnect()
        {
            // A second call stops at the null check. Shutdown and Disconnect are skipped when the
            // socket is no longer connected, but Close always runs.
            revInfoRunning = false;
            if (null == ClientSocket)
            {
                return;
            }

            if (ClientSocket.Connected)
            {
                ClientSocket.Shutdown(SocketShutdown.Both);
                ClientSocket.Disconnect(false);
            }
            ClientSocket.Close();
            ClientSocket = null;
        }

        /// <param name="readBytes">读取信息缓冲。</param>
        /// <param name="rlen">从Index</param>
        public int Receive(ref byte[] readBytes, int rlen, int length)
        {
            // Reads once, with an eight-second timeout that makes Socket.Receive throw a
            // SocketException. The bytes received are copied into readBytes from rlen, cut off at
            // the end of readBytes. The returned count can therefore exceed what was copied, and a
            // closed connection returns 0 and copies nothing.
            byte[] MsgBuffer = new byte[length];
            ClientSocket.ReceiveTimeout = 8000;
            int recvLength = ClientSocket.Receive(MsgBuffer);
            byte[] b = obtainSpecifyPositionByte(MsgBuffer, 0, recvLength - 1);

            AddByte(ref readBytes, b, rlen);

            return recvLength;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="MsgSend">发送的消息</param>
        public int send(byte[] MsgSend)
        {
            // Returns -1 for null or empty data, a missing socket, or a socket that is not
            // connected. Otherwise it returns the count from the last Send call, which after a
            // partial send is the size of the final piece, not the total.
            int ret = -1;
            if (MsgSend == null
                || MsgSend.Length < 1 || null == ClientSocket)
            {
                return ret;
            }
            if (ClientSocket.Connected)
            {
                //首次发送数据长度
                int len = MsgSend.Length;

                while (len > 0)
                {
                    //此次发送字节数目
                    ret = ClientSocket.Send(MsgSend);
                    //剩余字节数
                    len -= ret;

                    if (len > 0)
                    {
                        // Keeps only the unsent tail: after 3 of 10 bytes, bytes 3–9 become the
                        // next MsgSend and len is 7.
                        MsgSend = obtainSpecifyPositionByte(MsgSend, ret, MsgSend.Length - 1);
                    }
                }
            }

            return ret;
        }

        public CommStatus getCommStatus()
        {
            return ConnectStatus;
        }

        public void setCommStatus(CommStatus status)
        {
            if (ConnectStatus != status)
            {
                ConnectStatus = status;
            }
        }

        /// <summary>
        /// Each completed read that has data arms another read on the same socket into MsgBuffer.
        /// Zero bytes, a cleared ClientSocket or any exception ends the loop.
        /// </summary>
        void ReceiveCallBack(IAsyncResult AR)
        {
            try
            {
                if (ClientSocket != null)
                {
                    Socket ss = (Socket)AR.AsyncState;
                    int recvBytes = ss.EndReceive(AR);
                    if (recvBytes > 0)
                    {
                        recv(recvBytes);
                        ss.BeginReceive(MsgBuffer, 0,
                            MsgBuffer.Length,
                            SocketFlags.None,
                            new AsyncCallback(ReceiveCallBack),
                            ss);
                    }
                }
            }
            catch
            {
            }
        }

        private void recv(int recvByteLength)
        {
            if (recvByteLength > 0)
            {                
                byte[] b = obtainSpecifyPositionByte(MsgBuffer, 0, recvByteLength - 1);
                lock (RevInfo)
                {
                    int len = 0;
                    if (revInfoRunning)
                    {
                        len = RevInfo.Length;
                    }
                    byte[] oldRevInfo = RevInfo;
                    RevInfo = new byte[len + recvByteLength];
                    if (revInfoRunning)
                    {
                        oldRevInfo.CopyTo(RevInfo, 0);
                    }
                    b.CopyTo(RevInfo, len);
                    revInfoRunning = true;
                    extractPackage();
                }
            }
        }

        private void extractPackage()
        {
            if (RevInfo.Length < LEN_LEADING_HEAD)
            {
                revInfoRunning = true;
                return;
            }
            byte[] leadingCode = obtainSpecifyPositionByte(RevInfo, 0, 3);
            int index = 0;
            // On a bad leading code, everything up to and including the first non-0xFE byte is
            // dropped. Example: FE FE 12 ... loses three bytes, and then the method retries on the
            // rest.
            if (!CheckLeadingCode(leadingCode, out index))
            {
                RevInfo = obtainSpecifyPositionByte(RevInfo, index, RevInfo.Length - 1);
            }
            else
            {
                // Leading Code Correct
                byte[] head = obtainSpecifyPositionByte(RevInfo, LEN_LEADING_CODE, LEN_LEADING_CODE + 1);
                // The data length comes from header bytes 0–1, low byte first. Example: 10 00
                // gives 16, so the frame needs 26+16=42 buffered bytes, and the method returns to
                // wait for more until they are present.
                int lDataLen = Convert.ToInt32(head[1]) * 256 + Convert.ToInt32(head[0]);
                if (RevInfo.Length < LEN_LEADING_HEAD + lDataLen)
                {
                    return;
                }
                // The event receives the header plus data without the leading code, 22+length
                // bytes. Anything after that stays in RevInfo for the next pass.
                byte[] pkg = obtainSpecifyPositionByte(RevInfo, LEN_LEADING_CODE, LEN_LEADING_HEAD + lDataLen - 1);
                MsgRecvEventArgs se = new MsgRecvEventArgs(pkg);
                OnMsgRecv(se);
                byte[] temp = RevInfo;
                RevInfo = obtainSpecifyPositionByte(temp, LEN_LEADING_HEAD + lDataLen, temp.Length - 1);
            }
            // Each pass removes bytes or returns, so the recursion ends once too few bytes remain
            // or a frame is incomplete.
            extractPackage();
        }

        private bool CheckLeadingCode(byte[] soureData, out int index)
        {
            index = 0;
            if (soureData.Length != 4)
            {
                return false;
            }

            for (int i = 0; i < soureData.Length; i++)
            {
                if (!soureData[i].Equals((byte)0xfe))
                {
                    index = i + 1;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a copy of soureData from startIndex through ednIndex inclusive, with the end
        /// clipped to the last element. It returns an empty array when startIndex is past the end.
        /// Example: for 10 bytes, 4 to 20 gives bytes 4–9.
        /// </summary>
        private byte[] obtainSpecifyPositionByte(byte[] soureData, int startIndex, int ednIndex)
        {
            int index1 = 0;
            int index2 = soureData.Length - 1;
            if (index2 < startIndex)
            {//index required is more than data
                return new byte[0];
            }
            if (index2 > ednIndex)
            {
                index1 = ednIndex;
            }
            else
            {
                index1 = index2;
            }
            byte[] b = new byte[(index1 + 1 - startIndex)];
            for (int i = 0, j = startIndex; i < b.Length; i++, j++)
            {
                b[i] = soureData[j];
            }
            return b;
        }

        /// <summary>
        /// Copies destData into soureData from soureStartAddIndex, dropping anything that would run
        /// past the end of soureData.
        /// </summary>
        private void AddByte(ref byte[] soureData, byte[] destData, int soureStartAddIndex)
        {
            for (int i = 0; i < destData.Length && i < (soureData.Length - soureStartAddIndex); i++)
            {
                soureData[soureStartAddIndex + i] = destData[i];
            }
        }

        public event MsgRecvHandler MsgRecv;

        /// <summary>
        /// True when at least one handler is attached to MsgRecv.
        /// </summary>
        public bool getMsgRecvFlag()
        {
            if (MsgRecv != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        protected virtual void OnMsgRecv(MsgRecvEventArgs e)
        {
            if (MsgRecv != null)
            {
                MsgRecv(this, e);
            }
        }

    }
}
