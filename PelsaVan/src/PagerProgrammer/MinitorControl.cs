/*
 * Loads a pager codeplug, either from a .DAT text file chosen in a dialog or from the pager over a
 * serial port, and turns it into an array of setting strings. The raw bytes go through M4Cp or
 * M5Cp getCp into a byte table, then through M4CpToVar or M5CpToVar into strings. The static
 * M4ReadOk and M5ReadOk flags decide which pair runs. The static buffer and sCodeplugVar carry
 * results from one call to the next.
 */
using System;
using System.Text;
using System.Windows.Forms;
using AlsaNia;
using System.IO.Ports;
using System.Threading;

namespace PagerProgrammer
{
    public class MinitorControl
    {
        private static NLog.Logger m_Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Format flags shared by both read paths. ReadFile sets one of them true based on the file
        /// size, and the failure paths set them false.
        /// </summary>
        public static bool M4ReadOk = false;
        public static bool M5ReadOk = false;

        private static byte[,] M5_Codeplug = new byte[250, 4];
        private static byte[,] M4_Codeplug = new byte[62, 4];

        /// <summary>
        /// Raw bytes from the last read. ReadFile returns this array unchanged when the dialog is
        /// cancelled, so it is null only until the first assignment.
        /// </summary>
        private static byte[] buffer;
        /// <summary>
        /// Last decoded result; it is returned again when a later read decodes nothing.
        /// </summary>
        private static string[] sCodeplugVar;

        /// <summary>
        /// 讀取錄音器DAT檔
        /// </summary>
        public static string[] MinitorReadFile()
        {
            // A null buffer or an exception gives 200 null entries. If the buffer exists but
            // neither flag is set, for example after a cancelled dialog or a failed parse, the
            // previous sCodeplugVar is returned unchanged.
            byte[] readbuffer = new byte[512];
            M5_Codeplug = new byte[250, 4];
            M4_Codeplug = new byte[62, 4];
            try
            {
                readbuffer = ReadFile();
                if (readbuffer != null)
                {
                    // The M5 flag is tested first, so M5 decoding wins when both flags are true.
                    if (M5ReadOk == true)
                    {
                        sCodeplugVar = new string[200];

                        M5_Codeplug = M5Cp.getCp(readbuffer);
                        sCodeplugVar = M5CpToVar.getValue(M5_Codeplug);
                    }
                    else if (M4ReadOk == true)
                    {
                        sCodeplugVar = new string[60];

                        M4_Codeplug = M4Cp.getCp(readbuffer);
                        sCodeplugVar = M4CpToVar.getValue(M4_Codeplug);
                        M4ReadOk = true;
                    }
                    else
                    {
                        M4ReadOk = false;
                        M5ReadOk = false;
                    }
                }
                else
                {
                    sCodeplugVar = new string[200];
                    m_Logger.Error("讀取失敗!!");
                    M4ReadOk = false;
                    M5ReadOk = false;
                }
            }
            catch (System.Exception ex)
            {
                sCodeplugVar = new string[200];
                M4ReadOk = false;
                M5ReadOk = false;
                m_Logger.Error(ex);
            }
            return sCodeplugVar;

        }

        /// <summary>
        /// 讀檔
        /// </summary>
        /// <returns></returns>
        private static byte[] ReadFile()
        {
            int i = 0;
            string data;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Voice Pager files (*.DAT)|*.DAT";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;


            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.FileStream RXmsg = new System.IO.FileStream(openFileDialog.FileName, System.IO.FileMode.Open);
                    System.IO.StreamReader readmsg = new System.IO.StreamReader(RXmsg, Encoding.ASCII);
                    // Files under 2000 bytes are read as M4: one byte per line, taken from the two
                    // hex characters at columns 7–8, with at most 128 lines. Larger files are read
                    // as M5 from columns 8–9, with at most 513 lines. Extra lines throw, and the
                    // catch clears both flags.
                    if (RXmsg.Length < 2000)
                    {
                        buffer = new byte[128];
                        while (!readmsg.EndOfStream)
                        {
                            data = readmsg.ReadLine();
                            buffer[i] = Utilits.HexStringToByte(data.Substring(7, 2));
                            i++;
                        }
                        M4ReadOk = true;
                        M5ReadOk = false;
                    }
                    else
                    {
                        buffer = new byte[513];
                        while (!readmsg.EndOfStream)
                        {
                            data = readmsg.ReadLine();
                            // A line shorter than 9 characters leaves its byte at zero but still
                            // advances the index, so byte positions stay in line with line
                            // numbers.
                            if (data.Length >= 9)
                                buffer[i] = Utilits.HexStringToByte(data.Substring(8, 2));
                            i++;
                        }
                        M5ReadOk = true;
                    }
                    readmsg.Close();
                }
                catch (System.Exception ex)
                {
                    openFileDialog.Dispose();
                    M5ReadOk = false;
                    M4ReadOk = false;
                    buffer = new byte[513];
                    m_Logger.Error(ex);
                }
            }
            else
            {
                M5ReadOk = false;
                M4ReadOk = false;
            }

            // On cancel the previous buffer is returned with both flags false, so the caller
            // decodes nothing from it.
            return buffer;

        }

        /// <summary>
        /// 讀取錄音器的內容並設定
        /// </summary>
        public static string[] MinitorReadPager(string sPort)
        {
            // Decodes the serial-port bytes the same way as MinitorReadFile. ReadPager never sets
            // either flag true, so the branch taken depends on the flag values left over from
            // before this call.
            byte[] readbuffer = new byte[512];
            M5_Codeplug = new byte[250, 4];
            try
            {
                readbuffer = ReadPager(sPort);
                if (readbuffer != null)
                {
                    if (M5ReadOk == true)
                    {
                        sCodeplugVar = new string[200];

                        M5_Codeplug = M5Cp.getCp(readbuffer);
                        sCodeplugVar = M5CpToVar.getValue(M5_Codeplug);
                    }
                    else if (M4ReadOk == true)
                    {
                        sCodeplugVar = new string[60];

                        M4_Codeplug = M4Cp.getCp(readbuffer);
                        sCodeplugVar = M4CpToVar.getValue(M4_Codeplug);
                        M4ReadOk = true;
                    }
                    else
                    {
                        M4ReadOk = false;
                        M5ReadOk = false;
                    }
                }
                else
                {
                    
                    m_Logger.Error("讀取失敗!!");
                    M5ReadOk = false;
                }

            }
            catch (System.Exception ex)
            {
                M5ReadOk = false;
                m_Logger.Error(ex);
            }
            return sCodeplugVar;
        }

        /// <summary>
        /// 讀錄音器
        /// </summary>
        private static byte[] ReadPager(string sPort)
        {
            SerialPort serialport_SP;
            

            try
            {
                // An empty port name falls back to COM1.
                if ("".Equals(sPort))
                {
                    sPort = "COM1";
                }
                // 1200 baud, 8 data bits, no parity, one stop bit.
                serialport_SP = new SerialPort(sPort, 1200, Parity.None, 8, StopBits.One);
                if (serialport_SP.IsOpen == true)
                {
                    serialport_SP.Close();
                }
                try
                {
                    buffer = new byte[513];
                    serialport_SP.Open();
                    // Sends the single character r, waits a fixed 5 seconds, then takes whatever
                    // has arrived. The result length is BytesToRead at that moment and may be zero
                    // or a partial dump.
                    serialport_SP.Write("r");
                    Thread.Sleep(5000);
                    buffer = new byte[serialport_SP.BytesToRead];
                    serialport_SP.Read(buffer, 0, buffer.Length);
                    serialport_SP.Close();
                }
                catch (System.Exception ex)
                {
                    M5ReadOk = false;
                    M4ReadOk = false;
                    m_Logger.Error(ex);
                    // On any port error the caller gets 513 zero bytes and both flags are cleared.
                    buffer = new byte[513];
                    serialport_SP.Close();
                }
            }
            catch (System.Exception ex)
            {
                M5ReadOk = false;
                M4ReadOk = false;
                m_Logger.Error(ex);
                buffer = new byte[513];
            }
            return buffer;
        }
    }
}
