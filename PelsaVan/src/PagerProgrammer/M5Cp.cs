/*
 * Loads a pager's codeplug image, either over a serial link or from a .DAT text file, and turns it
 * into named values. Both read paths fill a raw byte array. getCp spreads that array into a table
 * with one row per intM5Name field constant and up to four bytes per row, and M5CpToVar.getValue
 * turns the table into the string array that callers receive. All state is static and shared
 * between calls: the serial port, the raw buffer, the decoded table, the last string array and the
 * M5ReadOk flag. A failed read still returns a string array, so callers must check M5ReadOk after
 * each read to know whether the result is fresh.
 */
using NLog;
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace PagerProgrammer
{
    /// <summary>
    /// Holds no instance state; every member is static, so one read's results are visible to all
    /// callers until the next read replaces them.
    /// </summary>
    public class M5Cp
    {
        /// <summary>
        /// One logger is shared by every read path; exceptions and failed reads are written here
        /// rather than thrown to the caller.
        /// </summary>
        private static Logger m_Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared port object, first set to COM1 at 1200 baud, no parity, 8 data bits and one stop
        /// bit. ReadPager(string) replaces it, and ReadPager() reuses whichever object is current.
        /// </summary>
        private static SerialPort sa = new SerialPort("COM1", 1200, Parity.None, 8, StopBits.One);
        /// <summary>
        /// Raw image from the latest read. Each read reassigns it: to 513 zero bytes before or
        /// after a failure, or to exactly the bytes received from the port.
        /// </summary>
        private static byte[] buffer = new byte[513];
        /// <summary>
        /// Decoded table from the latest read. The read methods reset it to an empty 250-row table
        /// before reading and then replace it with getCp's 244-row result.
        /// </summary>
        private static byte[,] M5_Codeplug = new byte[250, 4];
        /// <summary>
        /// Last decoded values. The serial readers return it unchanged on failure, so it can hold
        /// an earlier read's result, or 200 nulls if nothing has been decoded yet.
        /// </summary>
        private static string[] sCodeplugVar = new string[200];
        /// <summary>
        /// Status of the latest read, set by every read path; it is the only way a caller can tell
        /// a fresh result from a stale or empty one.
        /// </summary>
        public static bool M5ReadOk = false;

        /// <summary>
        /// Nothing to set up; all work goes through the static methods.
        /// </summary>
        public M5Cp()
        {
        }

        /// <summary>
        /// Copies bytes 0 to 511 of the raw image into a 244 by 4 table, block by block. Each block
        /// has a base offset and a field width, and a field's bytes start at base + (constant −
        /// first constant of block) × width. With consecutive constants the blocks sit end to end:
        /// 24 + 40×2 = 104, 104 + 118 = 222, 222 + 4×2 = 230, 256 + 15×3 = 301 and 301 + 48×4 =
        /// 493. An image shorter than the highest offset read throws IndexOutOfRangeException,
        /// which the callers catch.
        /// </summary>
        public static byte[,] getCp(byte[] aArray)
        {
            byte[,] numArray = new byte[244, 4];
            // First block: six 4-byte fields. Unlike the later blocks, the position here is the
            // constant's own value times four plus the byte index, with no base offset.
            int num1 = 4;
            int index1 = 0;
            while (index1 < num1)
            {
                numArray[intM5Name.F1_N, index1] = aArray[intM5Name.F1_N * num1 + index1];
                numArray[intM5Name.F1_R, index1] = aArray[intM5Name.F1_R * num1 + index1];
                numArray[intM5Name.F2_N, index1] = aArray[intM5Name.F2_N * num1 + index1];
                numArray[intM5Name.F2_R, index1] = aArray[intM5Name.F2_R * num1 + index1];
                numArray[intM5Name.FT_N, index1] = aArray[intM5Name.FT_N * num1 + index1];
                numArray[intM5Name.FT_R, index1] = aArray[intM5Name.FT_R * num1 + index1];
                ++index1;
            }
            // Forty 2-byte fields start at byte 24. For a constant 5 above F1T00, byte 1 comes
            // from 24 + 5×2 + 1 = 35.
            int num2 = 24;
            int num3 = 2;
            int index2 = 0;
            while (index2 < num3)
            {
                numArray[intM5Name.F1T00, index2] = aArray[num2 + (intM5Name.F1T00 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T01, index2] = aArray[num2 + (intM5Name.F1T01 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T02, index2] = aArray[num2 + (intM5Name.F1T02 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T03, index2] = aArray[num2 + (intM5Name.F1T03 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T04, index2] = aArray[num2 + (intM5Name.F1T04 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T05, index2] = aArray[num2 + (intM5Name.F1T05 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T06, index2] = aArray[num2 + (intM5Name.F1T06 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T07, index2] = aArray[num2 + (intM5Name.F1T07 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T08, index2] = aArray[num2 + (intM5Name.F1T08 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T09, index2] = aArray[num2 + (intM5Name.F1T09 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T10, index2] = aArray[num2 + (intM5Name.F1T10 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T11, index2] = aArray[num2 + (intM5Name.F1T11 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T12, index2] = aArray[num2 + (intM5Name.F1T12 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T13, index2] = aArray[num2 + (intM5Name.F1T13 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T14, index2] = aArray[num2 + (intM5Name.F1T14 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T15, index2] = aArray[num2 + (intM5Name.F1T15 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T16, index2] = aArray[num2 + (intM5Name.F1T16 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T17, index2] = aArray[num2 + (intM5Name.F1T17 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T18, index2] = aArray[num2 + (intM5Name.F1T18 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F1T19, index2] = aArray[num2 + (intM5Name.F1T19 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T00, index2] = aArray[num2 + (intM5Name.F2T00 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T01, index2] = aArray[num2 + (intM5Name.F2T01 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T02, index2] = aArray[num2 + (intM5Name.F2T02 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T03, index2] = aArray[num2 + (intM5Name.F2T03 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T04, index2] = aArray[num2 + (intM5Name.F2T04 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T05, index2] = aArray[num2 + (intM5Name.F2T05 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T06, index2] = aArray[num2 + (intM5Name.F2T06 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T07, index2] = aArray[num2 + (intM5Name.F2T07 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T08, index2] = aArray[num2 + (intM5Name.F2T08 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T09, index2] = aArray[num2 + (intM5Name.F2T09 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T10, index2] = aArray[num2 + (intM5Name.F2T10 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T11, index2] = aArray[num2 + (intM5Name.F2T11 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T12, index2] = aArray[num2 + (intM5Name.F2T12 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T13, index2] = aArray[num2 + (intM5Name.F2T13 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T14, index2] = aArray[num2 + (intM5Name.F2T14 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T15, index2] = aArray[num2 + (intM5Name.F2T15 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T16, index2] = aArray[num2 + (intM5Name.F2T16 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T17, index2] = aArray[num2 + (intM5Name.F2T17 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T18, index2] = aArray[num2 + (intM5Name.F2T18 - intM5Name.F1T00) * num3 + index2];
                numArray[intM5Name.F2T19, index2] = aArray[num2 + (intM5Name.F2T19 - intM5Name.F1T00) * num3 + index2];
                ++index2;
            }
            // The 118 single bytes from 104 to 221 go into column 0 of consecutive rows from F1_1A
            // upward; columns 1 to 3 of those rows stay zero.
            int num4 = 104;
            int num5 = 118;
            int index3 = 0;
            while (index3 < num5)
            {
                numArray[intM5Name.F1_1A + index3, 0] = aArray[num4 + index3];
                ++index3;
            }
            // Four 2-byte fields at base 222, offset relative to LO_ALRT_FREQ.
            int num6 = 222;
            int num7 = 2;
            int index4 = 0;
            while (index4 < num7)
            {
                numArray[intM5Name.LO_ALRT_FREQ, index4] = aArray[num6 + (intM5Name.LO_ALRT_FREQ - intM5Name.LO_ALRT_FREQ) * num7 + index4];
                numArray[intM5Name.HI_ALRT_FREQ, index4] = aArray[num6 + (intM5Name.HI_ALRT_FREQ - intM5Name.LO_ALRT_FREQ) * num7 + index4];
                numArray[intM5Name.MUSIC_ALRT_FREQ0, index4] = aArray[num6 + (intM5Name.MUSIC_ALRT_FREQ0 - intM5Name.LO_ALRT_FREQ) * num7 + index4];
                numArray[intM5Name.MUSIC_ALRT_FREQ1, index4] = aArray[num6 + (intM5Name.MUSIC_ALRT_FREQ1 - intM5Name.LO_ALRT_FREQ) * num7 + index4];
                ++index4;
            }
            // Two bases share this loop only because both sets of fields are 4 bytes wide: the
            // four reserved fields count from 230, and the serial and model fields count from 248.
            int num8 = 230;
            int num9 = 248;
            int num10 = 4;
            int index5 = 0;
            while (index5 < num10)
            {
                numArray[intM5Name.P1_RESERVED_1, index5] = aArray[num8 + (intM5Name.P1_RESERVED_1 - intM5Name.P1_RESERVED_1) * num10 + index5];
                numArray[intM5Name.P1_RESERVED_2, index5] = aArray[num8 + (intM5Name.P1_RESERVED_2 - intM5Name.P1_RESERVED_1) * num10 + index5];
                numArray[intM5Name.P1_RESERVED_3, index5] = aArray[num8 + (intM5Name.P1_RESERVED_3 - intM5Name.P1_RESERVED_1) * num10 + index5];
                numArray[intM5Name.P1_RESERVED_4, index5] = aArray[num8 + (intM5Name.P1_RESERVED_4 - intM5Name.P1_RESERVED_1) * num10 + index5];
                numArray[intM5Name.SERIAL_NO, index5] = aArray[num9 + (intM5Name.SERIAL_NO - intM5Name.SERIAL_NO) * num10 + index5];
                numArray[intM5Name.MODEL_NO, index5] = aArray[num9 + (intM5Name.MODEL_NO - intM5Name.SERIAL_NO) * num10 + index5];
                ++index5;
            }
            // This 2-byte field fills 246 and 247, the gap between the reserved block that ends at
            // 245 and the serial field at 248 when the constants are consecutive.
            numArray[intM5Name.P1_RESERVED_5, 0] = aArray[246];
            numArray[intM5Name.P1_RESERVED_5, 1] = aArray[247];
            // Fifteen 3-byte fields start at 256, all offset from MONITORF1; columns 3 of these
            // rows stay zero.
            int num11 = 256;
            int num12 = 3;
            int index6 = 0;
            while (index6 < num12)
            {
                numArray[intM5Name.MONITORF1, index6] = aArray[num11 + (intM5Name.MONITORF1 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.MONITORF2, index6] = aArray[num11 + (intM5Name.MONITORF2 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.SELCALLF1, index6] = aArray[num11 + (intM5Name.SELCALLF1 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.SELCALLF2, index6] = aArray[num11 + (intM5Name.SELCALLF2 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.NORSCAN, index6] = aArray[num11 + (intM5Name.NORSCAN - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.PRISCAN, index6] = aArray[num11 + (intM5Name.PRISCAN - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.SILSCAN, index6] = aArray[num11 + (intM5Name.SILSCAN - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.UNUESEDMEMO1, index6] = aArray[num11 + (intM5Name.UNUESEDMEMO1 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.UNUESEDMEMO2, index6] = aArray[num11 + (intM5Name.UNUESEDMEMO2 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.UNUESEDMEMO3, index6] = aArray[num11 + (intM5Name.UNUESEDMEMO3 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.UNUESEDMEMO4, index6] = aArray[num11 + (intM5Name.UNUESEDMEMO4 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.UNUESEDMEMO5, index6] = aArray[num11 + (intM5Name.UNUESEDMEMO5 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.UNUESEDMEMO6, index6] = aArray[num11 + (intM5Name.UNUESEDMEMO6 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.UNUESEDMEMO7, index6] = aArray[num11 + (intM5Name.UNUESEDMEMO7 - intM5Name.MONITORF1) * num12 + index6];
                numArray[intM5Name.UNUESEDMEMO8, index6] = aArray[num11 + (intM5Name.UNUESEDMEMO8 - intM5Name.MONITORF1) * num12 + index6];
                ++index6;
            }
            // Forty-eight 4-byte fields run from 301, and four more from 496. The last of those
            // ends at 496 + 3×4 + 3 = 511, the highest byte read when the constants are
            // consecutive.
            int num13 = 301;
            int num14 = 496;
            int num15 = 4;
            int index7 = 0;
            while (index7 < num15)
            {
                numArray[intM5Name.FUNC00, index7] = aArray[num13 + (intM5Name.FUNC00 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC01, index7] = aArray[num13 + (intM5Name.FUNC01 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC02, index7] = aArray[num13 + (intM5Name.FUNC02 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC03, index7] = aArray[num13 + (intM5Name.FUNC03 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC04, index7] = aArray[num13 + (intM5Name.FUNC04 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC05, index7] = aArray[num13 + (intM5Name.FUNC05 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC06, index7] = aArray[num13 + (intM5Name.FUNC06 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC07, index7] = aArray[num13 + (intM5Name.FUNC07 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC08, index7] = aArray[num13 + (intM5Name.FUNC08 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC09, index7] = aArray[num13 + (intM5Name.FUNC09 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC0A, index7] = aArray[num13 + (intM5Name.FUNC0A - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC0B, index7] = aArray[num13 + (intM5Name.FUNC0B - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC0C, index7] = aArray[num13 + (intM5Name.FUNC0C - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC0D, index7] = aArray[num13 + (intM5Name.FUNC0D - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC0E, index7] = aArray[num13 + (intM5Name.FUNC0E - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC0F, index7] = aArray[num13 + (intM5Name.FUNC0F - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC10, index7] = aArray[num13 + (intM5Name.FUNC10 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC11, index7] = aArray[num13 + (intM5Name.FUNC11 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC12, index7] = aArray[num13 + (intM5Name.FUNC12 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC13, index7] = aArray[num13 + (intM5Name.FUNC13 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC14, index7] = aArray[num13 + (intM5Name.FUNC14 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC15, index7] = aArray[num13 + (intM5Name.FUNC15 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC16, index7] = aArray[num13 + (intM5Name.FUNC16 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC17, index7] = aArray[num13 + (intM5Name.FUNC17 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC18, index7] = aArray[num13 + (intM5Name.FUNC18 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC19, index7] = aArray[num13 + (intM5Name.FUNC19 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC1A, index7] = aArray[num13 + (intM5Name.FUNC1A - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC1B, index7] = aArray[num13 + (intM5Name.FUNC1B - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC1C, index7] = aArray[num13 + (intM5Name.FUNC1C - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC1D, index7] = aArray[num13 + (intM5Name.FUNC1D - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC1E, index7] = aArray[num13 + (intM5Name.FUNC1E - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC1F, index7] = aArray[num13 + (intM5Name.FUNC1F - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC20, index7] = aArray[num13 + (intM5Name.FUNC20 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC21, index7] = aArray[num13 + (intM5Name.FUNC21 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC22, index7] = aArray[num13 + (intM5Name.FUNC22 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC23, index7] = aArray[num13 + (intM5Name.FUNC23 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC24, index7] = aArray[num13 + (intM5Name.FUNC24 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC25, index7] = aArray[num13 + (intM5Name.FUNC25 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC26, index7] = aArray[num13 + (intM5Name.FUNC26 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC27, index7] = aArray[num13 + (intM5Name.FUNC27 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC28, index7] = aArray[num13 + (intM5Name.FUNC28 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC29, index7] = aArray[num13 + (intM5Name.FUNC29 - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC2A, index7] = aArray[num13 + (intM5Name.FUNC2A - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC2B, index7] = aArray[num13 + (intM5Name.FUNC2B - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC2C, index7] = aArray[num13 + (intM5Name.FUNC2C - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC2D, index7] = aArray[num13 + (intM5Name.FUNC2D - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC2E, index7] = aArray[num13 + (intM5Name.FUNC2E - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.FUNC2F, index7] = aArray[num13 + (intM5Name.FUNC2F - intM5Name.FUNC00) * num15 + index7];
                numArray[intM5Name.P2_RESERVED_1, index7] = aArray[num14 + (intM5Name.P2_RESERVED_1 - intM5Name.P2_RESERVED_1) * num15 + index7];
                numArray[intM5Name.P2_RESERVED_2, index7] = aArray[num14 + (intM5Name.P2_RESERVED_2 - intM5Name.P2_RESERVED_1) * num15 + index7];
                numArray[intM5Name.P2_RESERVED_3, index7] = aArray[num14 + (intM5Name.P2_RESERVED_3 - intM5Name.P2_RESERVED_1) * num15 + index7];
                numArray[intM5Name.P2_RESERVED_4, index7] = aArray[num14 + (intM5Name.P2_RESERVED_4 - intM5Name.P2_RESERVED_1) * num15 + index7];
                ++index7;
            }
            // Three single bytes lie between the function block, which ends at 492, and the block
            // at 496; the two security bytes fill columns 0 and 1 of one row.
            numArray[intM5Name.CHECKSUM, 0] = aArray[493];
            numArray[intM5Name.SECURITY_WORD, 0] = aArray[494];
            numArray[intM5Name.SECURITY_WORD, 1] = aArray[495];
            // Rows and columns that no block writes stay zero in the returned table.
            return numArray;
        }

        /// <summary>
        /// Opens the named port and sends the read command. It returns whatever arrived after a
        /// fixed wait. On any exception it returns null, so callers can tell a failed read apart.
        /// </summary>
        private static byte[] ReadPager(string sPort)
        {
            try
            {
                // Only an empty name falls back to COM1; any other value, including one the system
                // does not know, goes straight to the constructor and fails there if invalid.
                if ("".Equals(sPort))
                {
                    sPort = "COM1";
                }

                // A new port object replaces the shared one on every call. The previous object is
                // closed first if it is still open.
                if (sa.IsOpen)
                {
                    sa.Close();
                }
                // Same line settings as the initial field, so ReadPager() uses the same framing on
                // whichever port was named last.
                sa = new SerialPort(sPort, 1200, Parity.None, 8, StopBits.One);
                try
                {
                    buffer = new byte[513];
                    sa.Open();
                    // The whole request is one character. SerialPort.Write(string) sends it using
                    // the port's encoding, ASCII unless changed.
                    sa.Write("r");
                    // There is no handshake or length check; the reply must arrive within this
                    // fixed five-second wait, and anything later is left in the port's input
                    // buffer.
                    Thread.Sleep(5000);
                    // The buffer is sized to the bytes waiting, not to the image size. A reply
                    // shorter than the offsets getCp reads makes getCp throw in M5ReadPager, which
                    // then reports failure. On success the port stays open until the next read
                    // closes it.
                    buffer = new byte[sa.BytesToRead];
                    sa.Read(buffer, 0, sa.BytesToRead);
                }
                catch (Exception ex)
                {
                    // Failures while opening, writing or reading land here: the shared buffer goes
                    // back to 513 zeros and the port is closed before null is returned.
                    M5ReadOk = false;
                    m_Logger.Error(ex);
                    buffer = new byte[513];
                    sa.Close();
                    return null;
                }
                return buffer;
            }
            catch (Exception ex1)
            {
                // This outer catch covers the steps before the inner try, such as closing the old
                // port or building the new one. No port is closed here because the new one was
                // never opened.
                M5ReadOk = false;
                m_Logger.Error(ex1);
                buffer = new byte[513];
                return null;
            }
        }

        /// <summary>
        /// Reads from the named port and decodes the result through getCp and M5CpToVar.getValue.
        /// It sets M5ReadOk to true only when both succeed.
        /// </summary>
        public static string[] M5ReadPager(string sPort)
        {
            // This local hides the shared field; the 512-byte allocation is simply replaced by
            // ReadPager's result or by null.
            byte[] buffer = new byte[512];
            // Clearing the table first means a failed read leaves it empty rather than holding the
            // previous pager's bytes.
            M5_Codeplug = new byte[250, 4];
            try
            {
                buffer = ReadPager(sPort);
                // ReadPager returns null when the port cannot be opened or read, which takes the
                // failure path, as do exceptions from getCp or getValue.
                if (buffer != null)
                {
                    M5_Codeplug = getCp(buffer);
                    sCodeplugVar = M5CpToVar.getValue(M5_Codeplug);
                    M5ReadOk = true;
                    return sCodeplugVar;
                }
                else
                {
                    m_Logger.Error("讀取失敗!!");
                    M5ReadOk = false;
                    // sCodeplugVar is not cleared on this path, so the caller gets the previous
                    // result (or 200 nulls) and must rely on M5ReadOk being false.
                    return sCodeplugVar;
                }
            }
            catch (Exception ex2)
            {
                // Exceptions from getCp on a short reply, or from getValue, end here with the same
                // stale array and a false flag.
                M5ReadOk = false;
                m_Logger.Error(ex2);
                return sCodeplugVar;
            }
        }

        /// <summary>
        /// Same exchange as ReadPager(string) but on the current shared port object, whose name is
        /// the one last passed in or COM1. Exceptions from Close are outside the try and reach
        /// M5ReadPager()'s catch.
        /// </summary>
        private static byte[] ReadPager()
        {
            if (sa.IsOpen)
            {
                sa.Close();
            }
            try
            {
                // Reset before opening so a failure after this point never leaves the previous
                // read's bytes in the shared buffer.
                buffer = new byte[513];
                sa.Open();
                sa.Write("r");
                Thread.Sleep(5000);
                buffer = new byte[sa.BytesToRead];
                sa.Read(buffer, 0, sa.BytesToRead);
            }
            catch (Exception ex)
            {
                // The port is closed on failure only; after a successful read it stays open until
                // the next call closes it at the top.
                M5ReadOk = false;
                m_Logger.Error(ex);
                buffer = new byte[513];
                sa.Close();
                return null;
            }
            return buffer;
        }

        /// <summary>
        /// Same flow as M5ReadPager(string), reading through the port object left by the last named
        /// read.
        /// </summary>
        public static string[] M5ReadPager()
        {
            byte[] buffer = new byte[512];
            // The table is emptied before the read, while sCodeplugVar keeps its old value on
            // failure.
            M5_Codeplug = new byte[250, 4];
            try
            {
                buffer = ReadPager();
                if (buffer != null)
                {
                    M5_Codeplug = getCp(buffer);
                    sCodeplugVar = M5CpToVar.getValue(M5_Codeplug);
                    M5ReadOk = true;
                    return sCodeplugVar;
                }
                else
                {
                    // Null from ReadPager() means opening, writing or reading failed; the caller
                    // gets the previous array with M5ReadOk false.
                    m_Logger.Error("讀取失敗!!");
                    M5ReadOk = false;
                    return sCodeplugVar;
                }
            }
            catch (Exception ex2)
            {
                M5ReadOk = false;
                m_Logger.Error(ex2);
                return sCodeplugVar;
            }
        }

        /// <summary>
        /// Lets the user pick a .DAT file and fills a 513-byte image from it, one byte per text
        /// line. It never returns null: cancel and every failure return an all-zero buffer with
        /// M5ReadOk false.
        /// </summary>
        private static byte[] ReadFile()
        {
            int num = 0;
            int length = 0;
            // This fresh zero buffer is also what a cancelled dialog returns.
            buffer = new byte[513];
            string fileName = "";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Only files ending in .DAT are offered.
            openFileDialog.Filter = "Voice Pager files (*.DAT)|*.DAT";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    fileName = openFileDialog.FileName;
                    FileStream fileStream = new FileStream(fileName, FileMode.Open);
                    StreamReader streamReader = new StreamReader(fileStream, Encoding.ASCII);
                    try
                    {
                        // num counts every line, including short ones, so line n always maps to
                        // byte n. A short line leaves a zero at its index instead of shifting the
                        // bytes after it.
                        while (!streamReader.EndOfStream)
                        {
                            string str = streamReader.ReadLine();
                            length = str.Length;
                            if (length >= 9)
                            {
                                // The two characters at positions 8 and 9 go to
                                // Utilits.HexStringToByte. For example, the eleventh line (num =
                                // 10) fills buffer[10]. A file with more than 513 lines throws at
                                // buffer[513] and ends in the catch below.
                                buffer[num] = Utilits.HexStringToByte(str.Substring(8, 2));
                            }
                            ++num;
                        }
                        // Success does not depend on the line count; bytes for lines the file
                        // lacks stay zero.
                        M5ReadOk = true;
                        return buffer;
                    }
                    catch (Exception ex)
                    {
                        // Errors while reading or converting lines discard any bytes already
                        // parsed and return 513 zeros.
                        openFileDialog.Dispose();
                        M5ReadOk = false;
                        buffer = new byte[513];
                        m_Logger.Error(ex);
                        return buffer;
                    }
                }
                catch (Exception ex)
                {
                    // This catch covers errors from opening the file, before any line is read; the
                    // result is the same zero buffer and false flag.
                    openFileDialog.Dispose();
                    M5ReadOk = false;
                    buffer = new byte[513];
                    m_Logger.Error(ex);
                    return buffer;
                }
            }
            else
            {
                // A cancelled dialog is reported as a failed read with the zero buffer from the
                // start of the method.
                M5ReadOk = false;
                return buffer;
            }
        }

        /// <summary>
        /// Decodes whatever ReadFile returns. It does not set M5ReadOk itself; the flag stays as
        /// ReadFile left it.
        /// </summary>
        public static string[] M5ReadFile()
        {
            byte[] buffer = new byte[512];
            M5_Codeplug = new byte[250, 4];
            try
            {
                // Because ReadFile returns a zero buffer rather than null on cancel or error,
                // decoding still runs, and only M5ReadOk shows that the result does not come from
                // a file.
                buffer = ReadFile();
                if (buffer != null)
                {
                    // Unlike the serial readers, this path never sets M5ReadOk to true here; a
                    // true flag comes only from ReadFile's successful parse.
                    M5_Codeplug = getCp(buffer);
                    sCodeplugVar = M5CpToVar.getValue(M5_Codeplug);
                    return sCodeplugVar;
                }
                else
                {
                    sCodeplugVar = new string[200];
                    m_Logger.Error("讀取失敗!!");
                    M5ReadOk = false;
                    return sCodeplugVar;
                }
            }
            catch (Exception ex)
            {
                // Unlike the serial readers, a decoding exception here replaces sCodeplugVar with
                // 200 nulls instead of returning the previous result.
                sCodeplugVar = new string[200];
                M5ReadOk = false;
                m_Logger.Error(ex);
                return sCodeplugVar;
            }
        }
    }
}
