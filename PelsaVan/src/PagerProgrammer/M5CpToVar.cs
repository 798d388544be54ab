/*
 * Decodes a pager codeplug, held as a grid of rows indexed by intM5Name values and read at columns
 * 0 to 3, into a table of strings keyed by the VAR_ members of the same enum. getValue stores the
 * grid in a static field and runs five decoders in a fixed order. Each decoder unpacks bit fields
 * or whole bytes into decimal strings or labels in the one static output array, which getValue
 * then returns. The two channel decoders share scratch buffers for frequency and tone bytes.
 * ModelOptions reads back the switch modes that FunctionSwitches has just written, so that pair
 * must keep its order.
 */
using PagerProgram.Pelbenor.Global;
using NLog;

namespace PagerProgrammer
{
    /// <summary>
    /// All state is static, so every call reuses the same buffers and output array, and any slot a
    /// call does not rewrite keeps the value from the previous call.
    /// </summary>
    public class M5CpToVar
    {
        private static Logger m_Logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Output table of 200 slots, indexed by casting VAR_ members of intM5Name to int; getValue
        /// returns this same instance each time, so a caller holding an earlier result sees it
        /// change on the next call.
        /// </summary>
        private static string[] sCodeplugVar=new  string[200];
        /// <summary>
        /// The 250 by 4 array is only the initial value: getValue replaces it with the caller's
        /// array by reference, and every decoder reads rows from this field.
        /// </summary>
        private static byte[,] M5_Codeplug=new  byte[250,4];
        /// <summary>
        /// Scratch for the frequency inputs, with bytes 0 to 3 holding the N row and bytes 4 to 7
        /// the R row; each channel decoder refills it before calling Frequency.getM5Frequency.
        /// </summary>
        private static byte[] NR=new  byte[8];
        /// <summary>
        /// Holds the first two bytes of one tone row at a time for
        /// math_NRFrequency._getToneFrequency.
        /// </summary>
        private static byte[] ToneFreq=new  byte[2];
        /// <summary>
        /// Decoded tones for the 20 tone rows of a channel; call entries pick a tone by index into
        /// these, and the tables are rebuilt on every call before any lookup.
        /// </summary>
        private static   float[] F1_ToneCall=new  float[20];
        private static float[] F2_ToneCall=new  float[20];

        public static string[] getValue(byte[,] aArray)
        {
            m_Logger.Debug("getValue");
            M5_Codeplug = aArray;
            General();
            ChannelF1();
            ChannelF2();
            // FunctionSwitches must run before ModelOptions, whose priority scan check parses the
            // VAR_SW?_Mode strings. Run the other way, it would test the previous call's modes, or
            // null slots on the first call, which Convert.ToInt32 turns into 0.
            FunctionSwitches();
            ModelOptions();

            return sCodeplugVar;
        }

        /// <summary>
        /// For band and frequency count the decimal value is written first and then replaced when
        /// the switch has a label, so unknown codes stay as their number and are logged.
        /// </summary>
        private static void General()
        {
            // Band is a 4-bit code: bit 0 of MODEL_NO byte 0 becomes bit 3, and bits 6 and 7 of
            // byte 1 become bits 0 and 1, giving 0 to 11 with bit 2 never set. Example: bytes 0x00
            // and 0xC0 give 0 | 3 = 3, so UHF; bytes 0x01 and 0x80 give 8 | 2 = 10, which has no
            // label.
            int i_BAND = ((M5_Codeplug[(int)intM5Name.MODEL_NO, 0] & 0x01) << 3 |
                                     ((M5_Codeplug[(int) intM5Name.MODEL_NO, 1] >> 6) & 0x03));
            sCodeplugVar[(int)intM5Name.VAR_Band] = System.Convert.ToString((i_BAND));
            switch (i_BAND)
            {
                case 0x0:
                    sCodeplugVar[(int)intM5Name.VAR_Band] = "LB";
                    break;
                case 0x02:
                    sCodeplugVar[(int)intM5Name.VAR_Band] = "VHF";
                    break;
                case 0x03:
                    sCodeplugVar[(int)intM5Name.VAR_Band] = "UHF";
                    break;
                // Codes 1 and 8 to 11 land here and keep the decimal string written above.
                default:
                    m_Logger.Warn("iBand = " + i_BAND);
                    break;
            }
            // Low nibble of MODEL_NO byte 3, 0 to 15, kept as a number.
            int i_Band_Split = (M5_Codeplug[(int)intM5Name.MODEL_NO, 3] & 0x0f);
            sCodeplugVar[(int) intM5Name.VAR_Band_Split] = System.Convert.ToString(i_Band_Split);
            // Bits 3 to 5 of MODEL_NO byte 2, giving 0 to 7; for a byte of 0x10 the value is (0x10
            // >> 3) & 7 = 2.
            int i_Frequency_Number = ((M5_Codeplug[(int)intM5Name.MODEL_NO, 2] >> 3) & 0x07);
            sCodeplugVar[(int) intM5Name.VAR_Frequency_Number] = System.Convert.ToString(i_Frequency_Number);
            switch (i_Frequency_Number)
            {
                case 0x0:
                    sCodeplugVar[(int) intM5Name.VAR_Frequency_Number] = "One Freq";
                    break;
                case 0x01:
                    sCodeplugVar[(int) intM5Name.VAR_Frequency_Number] = "Two Freq";
                    break;
                case 0x02:
                    sCodeplugVar[(int) intM5Name.VAR_Frequency_Number] = "";
                    break;
                // Codes 3 to 7 keep their decimal form and are logged.
                default:
                    m_Logger.Warn("iFrequency_Number = " + i_Frequency_Number);
                    break;
            }
            // High nibble of TONE_SYS byte 0; both channel decoders recompute the same value to
            // pass to the tone conversion.
            int i_Tone_System = ((M5_Codeplug[(int)intM5Name.TONE_SYS, 0] >> 4) & 0x0F);
            sCodeplugVar[(int) intM5Name.VAR_Tone_System] = System.Convert.ToString(i_Tone_System);
            m_Logger.Debug("==========General==========");
            m_Logger.Debug("VAR_Band= [" + sCodeplugVar[(int) intM5Name.VAR_Band]
                       + "] |VAR_Band_Split= [" + sCodeplugVar[(int) intM5Name.VAR_Band_Split]
                      + "] |VAR_Frequency_Number= [" + sCodeplugVar[(int) intM5Name.VAR_Frequency_Number]
                      + "] |VAR_Tone_System= [" + sCodeplugVar[(int) intM5Name.VAR_Tone_System] 
                      + "] ");
            m_Logger.Debug("");
        }
        #region ChannelF1
        /// <summary>
        /// Reads the F1 frequency from the F1_N and F1_R rows, a 20-entry tone table from rows
        /// F1T00 onward, and 20 calls from rows F1_1A onward. The tone table must be filled before
        /// the call loop, which looks tones up by index.
        /// </summary>
        private static void ChannelF1()
        {
            float F1_Frequency = 0.0f;
            float F1_ToneCallF = 0.0f;

            // RF_PAR byte 0 is passed with the N and R bytes to the frequency conversion.
            byte RF_PAR = M5_Codeplug[(int) intM5Name.RF_PAR, 0];
            int i_Tone_System = ((M5_Codeplug[(int)intM5Name.TONE_SYS, 0] >> 4) & 0x0F);

            // Packs the four N bytes, then the four R bytes, into NR; getM5Frequency receives the
            // whole 8-byte buffer.
            int i = 0;
            for (; i < 4; i++)
            {
                NR[i] = M5_Codeplug[(int) intM5Name.F1_N, i];
                NR[4 + i] = M5_Codeplug[(int) intM5Name.F1_R, i];
            }
            
            F1_Frequency = Frequency.getM5Frequency(NR,RF_PAR);
                
            // float.ToString uses the current culture, so the decimal separator in this slot
            // follows the machine's settings.
            sCodeplugVar[(int) intM5Name.VAR_F1_Frequency] = F1_Frequency.ToString();

            // Each tone row gives its first two bytes, which are converted together with the tone
            // system and stored by position 0 to 19.
            for ( i = 0; i < 20; i++)
            {
                ToneFreq[0] = M5_Codeplug[(int) intM5Name.F1T00 + i, 0];
                ToneFreq[1] = M5_Codeplug[(int) intM5Name.F1T00 + i, 1];
                F1_ToneCallF = math_NRFrequency._getToneFrequency(ToneFreq, 0, i_Tone_System);
                F1_ToneCall[i] = F1_ToneCallF;
            }

            // Calls 1 to 12 store alert, duty, enable and tone; calls 13 to 20 store only a tone.
            for ( i = 0; i < 20; i++)
            {
                if (i < 12)
                {
                    // The alert tone index of call i is the raw byte of row CALL1_ALERT_IDX + i,
                    // written in decimal.
                    int i_F1_AlertTone_Call = M5_Codeplug[(int)intM5Name.CALL1_ALERT_IDX + i, 0];
                    sCodeplugVar[(int)intM5Name.VAR_F1_AlertTone_Call1 + i] = i_F1_AlertTone_Call.ToString();

                    // Call byte layout: bit 7 is the flag stored as Call1_Enable, bit 6 the duty
                    // flag, and bits 0 to 5 the tone index. Example: 0x45 gives flag 0, duty 1 and
                    // tone index 5, so the tone slot gets F1_ToneCall[5].
                    int i_F1_Duty_Call = ((M5_Codeplug[(int) intM5Name.F1_1A + i, 0] >> 6) & 0x01);
                    sCodeplugVar[(int)intM5Name.VAR_F1_Duty_Call1 + i] = i_F1_Duty_Call == 0 ? "0" : "1";

                    int i_F1_Call1_Enable = ((M5_Codeplug[(int) intM5Name.F1_1A + i, 0] >> 7) & 0x01);
                    sCodeplugVar[(int) intM5Name.VAR_F1_Call1_Enable + i] = System.Convert.ToString(i_F1_Call1_Enable);
                    // The tone is decoded only while bit 7 is clear; with bit 7 set, as in 0x80 or
                    // 0xC5, the tone slot is "0" whatever the low bits hold.
                    if (i_F1_Call1_Enable == 0x00)
                    {
                        int i_F1_Tone_Call_ID1 = (M5_Codeplug[(int) intM5Name.F1_1A + i, 0] & 0x3F);
                        sCodeplugVar[(int) intM5Name.VAR_F1_Tone1_Call_ID1 + i] =
                            System.Convert.ToString(F1_ToneCall[i_F1_Tone_Call_ID1]);
                    }
                    else
                    {
                        sCodeplugVar[(int) intM5Name.VAR_F1_Tone1_Call_ID1 + i] = "0";
                    }

                }
                else
                {
                    // Calls 13–20 treat 0x80, or a tone index past the table, as unused. Any other
                    // byte, even one with bit 7 set, is decoded through its low 6 bits.
                    if (M5_Codeplug[(int)intM5Name.F1_1A + i, 0] != 0x80
                        && (M5_Codeplug[(int)intM5Name.F1_1A + i, 0] & 0x3F) < F1_ToneCall.Length)
                    {
                        int i_F1_Tone_Call_ID1 = (M5_Codeplug[(int) intM5Name.F1_1A + i, 0] & 0x3F);
                        sCodeplugVar[(int) intM5Name.VAR_F1_Tone1_Call_ID1 + i] = System.Convert.ToString(F1_ToneCall[i_F1_Tone_Call_ID1]);
                    }
                    else
                    {
                        sCodeplugVar[(int)intM5Name.VAR_F1_Tone1_Call_ID1 + i] = "0";
                    }
                }
            }
        }
        #endregion

        #region ChannelF2
        /// <summary>
        /// Mirrors ChannelF1 for the F2 channel, using the F2_N, F2_R, F2T00 and F2_1A rows.
        /// Indexes in F2 calls look up F2_ToneCall, so they refer to F2's own tones.
        /// </summary>
        private static void ChannelF2()
        {
            float F2_Frequency = 0.0f;
            float F2_ToneCallF = 0.0f;

            byte RF_PAR = M5_Codeplug[(int) intM5Name.RF_PAR, 0];
            int i_Tone_System = ((M5_Codeplug[(int)intM5Name.TONE_SYS, 0] >> 4) & 0x0F);

            // NR is overwritten here, so the F1 frequency bytes are gone once this runs; only the
            // F1 string result remains.
            int i = 0;
            for (; i < 4; i++)
            {
                NR[i] = M5_Codeplug[(int) intM5Name.F2_N, i];
                NR[4 + i] = M5_Codeplug[(int) intM5Name.F2_R, i];

            }
            F2_Frequency = Frequency.getM5Frequency(NR,RF_PAR);

            sCodeplugVar[(int) intM5Name.VAR_F2_Frequency] = F2_Frequency.ToString();

            for (i = 0; i < 20; i++)
            {
                ToneFreq[0] = M5_Codeplug[(int) intM5Name.F2T00 + i, 0];
                ToneFreq[1] = M5_Codeplug[(int) intM5Name.F2T00 + i, 1];
                F2_ToneCallF = math_NRFrequency._getToneFrequency(ToneFreq, 0, i_Tone_System);
                F2_ToneCall[i] = F2_ToneCallF;
            }

            for (i = 0; i < 20; i++)
            {
                if (i < 12)
                {
                    // Alert indexes for F2 calls 1 to 12 start at the CALL13_ALERT_IDX row, so
                    // call i reads row CALL13_ALERT_IDX + i.
                    int i_F2_AlertTone_Call = M5_Codeplug[(int) intM5Name.CALL13_ALERT_IDX + i, 0];
                    sCodeplugVar[(int) intM5Name.VAR_F2_AlertTone_Call1 + i] = i_F2_AlertTone_Call.ToString();

                    int i_F2_Duty_Call = ((M5_Codeplug[(int) intM5Name.F2_1A + i, 0] >> 6) & 0x01);
                    sCodeplugVar[(int)intM5Name.VAR_F2_Duty_Call1 + i] = i_F2_Duty_Call == 0 ? "0" : "1";

                    // Same bit layout as in F1: bit 7 is stored as the enable flag, and the low 6
                    // bits pick a tone only when that bit is clear.
                    int i_F2_Call13_Enable = ((M5_Codeplug[(int) intM5Name.F2_1A + i, 0] >> 7) & 0x01);
                    sCodeplugVar[(int) intM5Name.VAR_F2_Call1_Enable + i] = System.Convert.ToString(i_F2_Call13_Enable);

                    if (i_F2_Call13_Enable == 0x00)
                    {
                        int i_F2_Tone_Call_ID1 = (M5_Codeplug[(int) intM5Name.F2_1A + i, 0] & 0x3F);
                        sCodeplugVar[(int) intM5Name.VAR_F2_Tone1_Call_ID1 + i] =
                            System.Convert.ToString(F2_ToneCall[i_F2_Tone_Call_ID1]);
                    }
                    else
                    {
                        sCodeplugVar[(int) intM5Name.VAR_F2_Tone1_Call_ID1 + i] = "0";
                    }

                }
                else
                {
                    // Same rule as in F1: 0x85 still decodes tone 5, while 0x14 gives index 20,
                    // past the table, and so "0".
                    if (M5_Codeplug[(int)intM5Name.F2_1A + i, 0] != 0x80
                        && (M5_Codeplug[(int)intM5Name.F2_1A + i, 0] & 0x3F) < F2_ToneCall.Length)
                    {
                        int i_F2_Tone_Call_ID1 = (M5_Codeplug[(int) intM5Name.F2_1A + i, 0] & 0x3F);
                        sCodeplugVar[(int) intM5Name.VAR_F2_Tone1_Call_ID1 + i] = System.Convert.ToString(F2_ToneCall[i_F2_Tone_Call_ID1]);
                    }
                    else
                    {
                        sCodeplugVar[(int)intM5Name.VAR_F2_Tone1_Call_ID1 + i] = "0";
                    }
                }
            }
        }
        #endregion
        #region ModelOptions

        /// <summary>
        /// Decodes option flags, timers and squelch bytes. It then derives the squelch level and
        /// the priority scan F1 setting from values already in sCodeplugVar.
        /// </summary>
        private static void ModelOptions()
        {
            // BLK_SELFNC packs two nibbles, the high one for the stored voice function and the low
            // one for the reset function; 0x31 gives 3 and 1.
            int i_Stored_Voice_Function = ((M5_Codeplug[(int) intM5Name.BLK_SELFNC, 0] >> 4) & 0x0F);
            sCodeplugVar[(int)intM5Name.VAR_Stored_Voice_Function] = System.Convert.ToString(i_Stored_Voice_Function);

            int i_Reset_Function = (M5_Codeplug[(int) intM5Name.BLK_SELFNC, 0] & 0x0F);
            sCodeplugVar[(int)intM5Name.VAR_Reset_Function] = System.Convert.ToString(i_Reset_Function);

            // The OPTION byte holds seven flags in bits 7 down to 1, and bit 0 is not read.
            // Example: 0xA4 sets stored voice enable, fixed alert and priority alert, and leaves
            // the other flags 0.
            int i_Stored_Voice_Enable = ((M5_Codeplug[(int) intM5Name.OPTION, 0] >> 7) & 0x01);
            sCodeplugVar[(int) intM5Name.VAR_Stored_Voice_Enable] = i_Stored_Voice_Enable == 0 ? "0" : "1";

            int i_Voice_Memo = ((M5_Codeplug[(int) intM5Name.OPTION, 0] >> 6) & 0x01);
            sCodeplugVar[(int) intM5Name.VAR_Voice_Memo] = System.Convert.ToString(i_Voice_Memo);

            int i_Fixed_Alert = ((M5_Codeplug[(int) intM5Name.OPTION, 0] >> 5) & 0x01);
            sCodeplugVar[(int) intM5Name.VAR_Fixed_Alert] = System.Convert.ToString(i_Fixed_Alert);

            int i_Call_Reminder = ((M5_Codeplug[(int) intM5Name.OPTION, 0] >> 4) & 0x01);
            sCodeplugVar[(int) intM5Name.VAR_Call_Reminder] = System.Convert.ToString(i_Call_Reminder);

            int i_Alert_Duration = ((M5_Codeplug[(int) intM5Name.OPTION, 0] >> 3) & 0x01);
            sCodeplugVar[(int) intM5Name.VAR_Alert_Duration] = System.Convert.ToString(i_Alert_Duration);

            int i_Priority_Alert = ((M5_Codeplug[(int) intM5Name.OPTION, 0] >> 2) & 0x01);
            sCodeplugVar[(int) intM5Name.VAR_Priority_Alert] = i_Priority_Alert == 0 ? "0" : "1";

            int i_Privacy = ((M5_Codeplug[(int) intM5Name.OPTION, 0] >> 1) & 0x01);
            sCodeplugVar[(int) intM5Name.VAR_Privacy] = System.Convert.ToString(i_Privacy);

            // These five settings are whole bytes, written as 0 to 255 in decimal.
            int i_Alert_LNG = (M5_Codeplug[(int) intM5Name.ALRT_LNG, 0]);
            sCodeplugVar[(int) intM5Name.VAR_Alert_LNG] = System.Convert.ToString(i_Alert_LNG);

            int i_Delay_Timer = (M5_Codeplug[(int) intM5Name.AUTO_N, 0]);
            sCodeplugVar[(int) intM5Name.VAR_Delay_Timer] = System.Convert.ToString(i_Delay_Timer);

            int i_Priority_Scan_Back = (M5_Codeplug[(int) intM5Name.SCAM_BACK, 0]);
            sCodeplugVar[(int) intM5Name.VAR_Priority_Scan_Back] = System.Convert.ToString(i_Priority_Scan_Back);

            int i_Squelch_V4_Level = (M5_Codeplug[(int) intM5Name.SQ_V4_LVL, 0]);
            sCodeplugVar[(int) intM5Name.VAR_Squelch_V4_Level] = System.Convert.ToString(i_Squelch_V4_Level);

            int i_Squelch_V10_Level = (M5_Codeplug[(int) intM5Name.SQ_V10_LVL, 0]);
            sCodeplugVar[(int) intM5Name.VAR_Squelch_V10_Level] = System.Convert.ToString(i_Squelch_V10_Level);
            // The squelch bytes give a level only as one of five exact pairs, where V4 steps by 2
            // from 46 and V10 is 25 less. Any other pair, even with one byte off, gives level "0".
            if (i_Squelch_V4_Level == 46 && i_Squelch_V10_Level == 21)
            {
                sCodeplugVar[(int) intM5Name.VAR_Squelch_Level] = "1";
            }
            else if (i_Squelch_V4_Level == 48 && i_Squelch_V10_Level == 23)
            {
                sCodeplugVar[(int) intM5Name.VAR_Squelch_Level] = "2";
            }
            else if (i_Squelch_V4_Level == 50 && i_Squelch_V10_Level == 25)
            {
                sCodeplugVar[(int) intM5Name.VAR_Squelch_Level] = "3";
            }
            else if (i_Squelch_V4_Level == 52 && i_Squelch_V10_Level == 27)
            {
                sCodeplugVar[(int) intM5Name.VAR_Squelch_Level] = "4";
            }
            else if (i_Squelch_V4_Level == 54 && i_Squelch_V10_Level == 29)
            {
                sCodeplugVar[(int) intM5Name.VAR_Squelch_Level] = "5";
            }
            else
            {
                sCodeplugVar[(int) intM5Name.VAR_Squelch_Level] = "0";
            }

            // Starts as OFF and can only be switched to ON below, so one match in any slot is
            // enough.
            sCodeplugVar[(int) intM5Name.VAR_Priority_Scan_F1] = "OFF";


            // For offsets 0 to 3 from each of the four mode slots, a value of 5 turns priority
            // scan F1 on. Offset 0 is the switch mode written by FunctionSwitches; offsets 1 to 3
            // read the slots that follow each mode slot in the VAR_ numbering.
            for (int i = 0; i < 4; i++)
            {
                try
                {
                    // Convert.ToInt32 returns 0 for a null string but throws on non-numeric text,
                    // which sends the whole iteration to the catch block.
                    if (System.Convert.ToInt32(sCodeplugVar[(int) intM5Name.VAR_SWA_Mode + i]) == 5
                        || System.Convert.ToInt32(sCodeplugVar[(int) intM5Name.VAR_SWB_Mode + i]) == 5
                        || System.Convert.ToInt32(sCodeplugVar[(int) intM5Name.VAR_SWC_Mode + i]) == 5
                        || System.Convert.ToInt32(sCodeplugVar[(int) intM5Name.VAR_SWD_Mode + i]) == 5)
                    {
                        sCodeplugVar[(int) intM5Name.VAR_Priority_Scan_F1] = "ON";
                    }
                }
                catch (System.Exception)
                {
                    // Fallback for a group with a non-numeric slot: a slot matches if it holds the
                    // text Priority Scan F1 or exactly "5". The "5" checks matter for slots after
                    // the one that failed to parse, which the try block never reached.
                    if ("Priority Scan F1".Equals(sCodeplugVar[(int) intM5Name.VAR_SWA_Mode + i])
                        || "5".Equals(sCodeplugVar[(int) intM5Name.VAR_SWA_Mode + i])
                        || "Priority Scan F1".Equals(sCodeplugVar[(int) intM5Name.VAR_SWB_Mode + i])
                        || "5".Equals(sCodeplugVar[(int) intM5Name.VAR_SWB_Mode + i])
                        || "Priority Scan F1".Equals(sCodeplugVar[(int) intM5Name.VAR_SWC_Mode + i])
                        || "5".Equals(sCodeplugVar[(int) intM5Name.VAR_SWC_Mode + i])
                        || "Priority Scan F1".Equals(sCodeplugVar[(int) intM5Name.VAR_SWD_Mode + i])
                        || "5".Equals(sCodeplugVar[(int) intM5Name.VAR_SWD_Mode + i]))
                    {
                        sCodeplugVar[(int) intM5Name.VAR_Priority_Scan_F1] = "ON";
                    }
                }
            }
        }

        #endregion
        #region FunctionSwitches
        /// <summary>
        /// Unpacks the four switch position bytes, MODE_POSA to MODE_POSD, with one identical
        /// layout: bit 7 wide band, bit 6 push to listen, bits 4 and 5 alert type 0 to 3, bit 3
        /// enable duty, and bits 0 to 2 mode 0 to 7. Example: 0xB5 gives wide band 1, push to
        /// listen 0, alert type 3, duty 0 and mode 5, the mode ModelOptions turns into priority
        /// scan F1 ON.
        /// </summary>
        private static void FunctionSwitches()
        {
            int i_SWA_Mode_logo = M5_Codeplug[(int) intM5Name.MODE_POSA, 0];
            sCodeplugVar[(int)intM5Name.VAR_SWA_Wide_Band] = System.Convert.ToString(((i_SWA_Mode_logo >> 7) & 0x01));
            sCodeplugVar[(int)intM5Name.VAR_SWA_Push_To_Listen] = System.Convert.ToString(((i_SWA_Mode_logo >> 6) & 0x01));
            int i_SWA_Alert_Type = ((i_SWA_Mode_logo >> 4) & 0x03);
            sCodeplugVar[(int)intM5Name.VAR_SWA_Alert_Type] = System.Convert.ToString(i_SWA_Alert_Type);
            sCodeplugVar[(int)intM5Name.VAR_SWA_Enable_Duty] = System.Convert.ToString(((i_SWA_Mode_logo >> 3) & 0x01));
            // The mode is written as a bare digit, which is the form ModelOptions parses back.
            int i_SWA_Mode = (i_SWA_Mode_logo & 0x07);
            sCodeplugVar[(int)intM5Name.VAR_SWA_Mode] = System.Convert.ToString(i_SWA_Mode);


            int i_SWB_Mode_logo = M5_Codeplug[(int) intM5Name.MODE_POSB, 0];
            sCodeplugVar[(int)intM5Name.VAR_SWB_Wide_Band] = System.Convert.ToString(((i_SWB_Mode_logo >> 7) & 0x01));
            sCodeplugVar[(int)intM5Name.VAR_SWB_Push_To_Listen] = System.Convert.ToString(((i_SWB_Mode_logo >> 6) & 0x01));
            int i_SWB_Alert_Type = ((i_SWB_Mode_logo >> 4) & 0x03);
            sCodeplugVar[(int)intM5Name.VAR_SWB_Alert_Type] = System.Convert.ToString(i_SWB_Alert_Type);
            sCodeplugVar[(int)intM5Name.VAR_SWB_Enable_Duty] = System.Convert.ToString(((i_SWB_Mode_logo >> 3) & 0x01));
            int i_SWB_Mode = (i_SWB_Mode_logo & 0x07);
            sCodeplugVar[(int)intM5Name.VAR_SWB_Mode] = System.Convert.ToString(i_SWB_Mode);

            int i_SWC_Mode_logo = M5_Codeplug[(int) intM5Name.MODE_POSC, 0];
            sCodeplugVar[(int)intM5Name.VAR_SWC_Wide_Band] = System.Convert.ToString(((i_SWC_Mode_logo >> 7) & 0x01));
            sCodeplugVar[(int)intM5Name.VAR_SWC_Push_To_Listen] = System.Convert.ToString(((i_SWC_Mode_logo >> 6) & 0x01));
            int i_SWC_Alert_Type = ((i_SWC_Mode_logo >> 4) & 0x03);
            sCodeplugVar[(int)intM5Name.VAR_SWC_Alert_Type] = System.Convert.ToString(i_SWC_Alert_Type);
            sCodeplugVar[(int)intM5Name.VAR_SWC_Enable_Duty] = System.Convert.ToString(((i_SWC_Mode_logo >> 3) & 0x01));
            int i_SWC_Mode = (i_SWC_Mode_logo & 0x07);
            sCodeplugVar[(int)intM5Name.VAR_SWC_Mode] = System.Convert.ToString(i_SWC_Mode);

            int i_SWD_Mode_logo = M5_Codeplug[(int) intM5Name.MODE_POSD, 0];
            sCodeplugVar[(int)intM5Name.VAR_SWD_Wide_Band] = System.Convert.ToString(((i_SWD_Mode_logo >> 7) & 0x01));
            sCodeplugVar[(int)intM5Name.VAR_SWD_Push_To_Listen] = System.Convert.ToString(((i_SWD_Mode_logo >> 6) & 0x01));
            int i_SWD_Alert_Type = ((i_SWD_Mode_logo >> 4) & 0x03);
            sCodeplugVar[(int)intM5Name.VAR_SWD_Alert_Type] = System.Convert.ToString(i_SWD_Alert_Type);
            sCodeplugVar[(int)intM5Name.VAR_SWD_Enable_Duty] = System.Convert.ToString(((i_SWD_Mode_logo >> 3) & 0x01));
            int i_SWD_Mode = (i_SWD_Mode_logo & 0x07);
            sCodeplugVar[(int)intM5Name.VAR_SWD_Mode] = System.Convert.ToString(i_SWD_Mode);
        }
        #endregion
    }
}
