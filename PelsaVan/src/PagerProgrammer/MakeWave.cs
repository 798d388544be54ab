 /*
  * Builds a 16-bit PCM WAVE file from a sequence of sine tones and silences, then plays it.
  * MakeWaveHeader checks the settings and the Frequency and Time lists, then appends a 44-byte
  * RIFF header to dataBuffer. MakeWaveData must be called next: it appends the samples, writes the
  * whole buffer to FileName, and clears dataBuffer and both lists. Each method reports its outcome
  * as a numeric code, and 1 means success. PlayWave then plays the file at FileName.
  */
 using System;
using System.Collections;
using System.IO;
using System.Linq;

namespace PagerProgrammer
{
	internal class MakeWave
    {
        protected System.UInt32 uint32_SampleRate = 44100;

        //取樣頻率
        public System.UInt32 SampleRate
        {
            get
            {
                return uint32_SampleRate;
            }
            // The setter clamps the sample rate to 11025–88200, so 96000 is stored as 88200 and
            // 8000 as 11025.
            set
            {
                if (value > 88200)
                {
                    uint32_SampleRate = 88200;
                }
                else if (value < 11025)
                {
                    uint32_SampleRate = 11025;
                }
                else
                {
                    uint32_SampleRate = value;
                }
            }
        }

        //聲道(1:mono/2:stereo)
        protected System.UInt16 uint16_NumChannels = 2;
        public System.UInt16 NumChannels
        {
            get
            {
                return uint16_NumChannels;
            }
            set
            {
                if (value > 2)
                {
                    uint16_NumChannels = 2;
                }
                else if (value < 1)
                {
                    uint16_NumChannels = value;
                }
                else
                {
                    uint16_NumChannels = value;
                }
            }
        }

        /// <summary>
        /// 頻率
        /// </summary>
        protected System.Collections.ArrayList arraylist_Frequency = new ArrayList();
        /// <summary>
        /// Tone frequencies in hertz, stored as boxed float values. Both steps convert them with
        /// ToArray(typeof(float)), which throws InvalidCastException if any element is another
        /// type, such as an int or a double.
        /// </summary>
        public System.Collections.ArrayList Frequency
        {
            get
            {
                return arraylist_Frequency;
            }
            set
            {
                arraylist_Frequency = value;
            }
        }

        //時間
        protected System.Collections.ArrayList arraylist_Time = new ArrayList();
        /// <summary>
        /// Segment durations in milliseconds, alternating tone and silence. With 16 frequencies the
        /// list holds 31 entries: entry 0 sounds Frequency[0], entry 1 is silent, entry 2 sounds
        /// Frequency[1], and so on.
        /// </summary>
        public System.Collections.ArrayList Time
        {
            get
            {
                return arraylist_Time;
            }
            set
            {
                arraylist_Time = value;
            }
        }

        //檔名
        protected string str_FilePathName;
        public string FileName
        {
            get
            {
                return str_FilePathName;
            }
            set
            {
                str_FilePathName = value;
            }
        }

        /// <summary>
        /// 最大聲量
        /// </summary>
        protected System.UInt16 uint16_Amplitude = 32767;
        public System.UInt16 Amplitude
        {
            get
            {
                return uint16_Amplitude;
            }
            // Peak sample value. The setter raises 0 to 1 and lowers anything above 32767 to
            // 32767, so Amplitude times a sine always fits in Int16.
            set
            {
                if (value == 0)
                {
                    uint16_Amplitude = 1;
                }
                else if (value <= 32767 && value > 0)
                {
                    uint16_Amplitude = value;
                }
                else if (value > 32767)
                {
                    uint16_Amplitude = 32767;
                }
            }
        }

        /// <summary>
        /// 最大頻率數量
        /// </summary>
        protected System.UInt16 uint16_MaxFrequencyCount = 16;

        /// <summary>
        /// Checks every setting and list before building anything and returns the code of the first
        /// failed check. The Frequency list must hold exactly uint16_MaxFrequencyCount entries, and
        /// Time must hold twice that minus one, which is 16 and 31 by default. On success the
        /// header goes into dataBuffer and the method returns 1.
        /// </summary>
        public UInt16 MakeWaveHeader()
        {
            // Contruct the WAVE_HEADER.
            System.UInt16 uint16_BitsPerSample = 16;
            int DataSize = 0;

            if (uint16_MaxFrequencyCount == 0) return 27;

            //取樣頻率
            if (this.uint32_SampleRate == 0) return 2;
            //聲道
            if (this.uint16_NumChannels < 0 || this.uint16_NumChannels > 2) return 3;
            //檔名
            if (this.str_FilePathName == null) return 4;
            //聲音大小
            if (this.uint16_Amplitude <= 0 || this.uint16_Amplitude > 32767) return 5;
            //頻率陣列
            if (arraylist_Frequency.Count == 0) return 6;
            // If the frequencies sum to zero or less, for example when all are zero, the method
            // returns code 7; the Time list gets the same check with code 9.
            float floatSum = ((float[])arraylist_Frequency.ToArray(typeof(float))).Sum();
            if (floatSum <= 0) return 7;
            //時間陣列
            if (arraylist_Time.Count == 0) return 8;
            floatSum = ((float[])arraylist_Time.ToArray(typeof(float))).Sum();
            if (floatSum <= 0) return 9;
            //判斷頻時陣列長度
            if (((float[])arraylist_Frequency.ToArray(typeof(float))).Length < this.uint16_MaxFrequencyCount)
                return 28;
            if (((float[])arraylist_Frequency.ToArray(typeof(float))).Length > this.uint16_MaxFrequencyCount)
                return 29;
            if (((float[])arraylist_Time.ToArray(typeof(float))).Length < (this.uint16_MaxFrequencyCount - 1) * 2 + 1)
                return 30;
            if (((float[])arraylist_Time.ToArray(typeof(float))).Length > (this.uint16_MaxFrequencyCount - 1) * 2 + 1)
                return 31;

            // Data size in bytes is the sample count over all segments times channels times two
            // bytes. At 44100 Hz with stereo and Time summing to 1000 ms, this is 44100 × 2 × 16 /
            // 8 = 176400. The int cast drops any fractional sample count before the
            // multiplication.
            DataSize = (int)(this.uint32_SampleRate * ((float[])arraylist_Time.ToArray(typeof(float))).Sum() / 1000)
                * this.uint16_NumChannels * uint16_BitsPerSample / 8;

            int fileSize;
            UInt32 SampleRatePerSecond;
            UInt16 BlockAlignment;
            // Byte rate and block alignment for the fmt chunk. 44100 Hz stereo gives 176400 bytes
            // per second and 4 bytes per frame; mono halves both.
            SampleRatePerSecond = this.uint32_SampleRate * this.uint16_NumChannels * uint16_BitsPerSample / 8;
            // The RIFF size counts everything after its own 8-byte prefix: the remaining 36 header
            // bytes plus the data.
            fileSize = 36 + DataSize;
            BlockAlignment = (ushort)(this.uint16_NumChannels * uint16_BitsPerSample / 8);
            byte[] Byte_Array_wav = new byte[44];

            // Standard 44-byte layout with every multi-byte field little-endian: the RIFF tag and
            // size, the WAVE and fmt tags, the fmt fields at offsets 16–35, then the data tag and
            // its size at 40–43.
            Byte_Array_wav[0] = (byte)('R');
            Byte_Array_wav[1] = (byte)('I');
            Byte_Array_wav[2] = (byte)('F');
            Byte_Array_wav[3] = (byte)('F');

            Byte_Array_wav[4] = (byte)(fileSize & 0x0000ff);
            Byte_Array_wav[5] = (byte)((fileSize & 0x00ff00) >> 8);
            Byte_Array_wav[6] = (byte)((fileSize & 0xff0000) >> 16);
            Byte_Array_wav[7] = (byte)((fileSize & 0xff000000) >> 24);


            Byte_Array_wav[8] = (byte)('W');
            Byte_Array_wav[9] = (byte)('A');
            Byte_Array_wav[10] = (byte)('V');
            Byte_Array_wav[11] = (byte)('E');
            Byte_Array_wav[12] = (byte)('f');
            Byte_Array_wav[13] = (byte)('m');
            Byte_Array_wav[14] = (byte)('t');
            Byte_Array_wav[15] = (byte)(' ');

            // fmt chunk length 16 and audio format 1, which is uncompressed PCM.
            Byte_Array_wav[16] = (byte)(0x10);
            Byte_Array_wav[17] = (byte)(0x00);
            Byte_Array_wav[18] = (byte)(0x00);
            Byte_Array_wav[19] = (byte)(0x00);
            Byte_Array_wav[20] = (byte)(0x01);
            Byte_Array_wav[21] = (byte)(0x00);
            //channel
            Byte_Array_wav[22] = (byte)(this.uint16_NumChannels & 0x00ff);
            Byte_Array_wav[23] = (byte)((this.uint16_NumChannels & 0xff00) >> 8);
            //sample rate
            Byte_Array_wav[24] = (byte)((this.uint32_SampleRate & 0x000000ff));
            Byte_Array_wav[25] = (byte)((this.uint32_SampleRate & 0x0000ff00) >> 8);
            Byte_Array_wav[26] = (byte)((this.uint32_SampleRate & 0x00ff0000) >> 16);
            Byte_Array_wav[27] = (byte)((this.uint32_SampleRate & 0xff000000));

            //NumBytesPerSecond
            Byte_Array_wav[28] = (byte)((SampleRatePerSecond & 0x000000ff));
            Byte_Array_wav[29] = (byte)((SampleRatePerSecond & 0x0000ff00) >> 8);
            Byte_Array_wav[30] = (byte)((SampleRatePerSecond & 0x00ff0000) >> 16);
            Byte_Array_wav[31] = (byte)((SampleRatePerSecond & 0xff000000));

            //BlockAlign
            Byte_Array_wav[32] = (byte)((BlockAlignment & 0x00ff));
            Byte_Array_wav[33] = (byte)((BlockAlignment & 0xff00) >> 8);

            //BitsPerSample

            Byte_Array_wav[34] = (byte)(uint16_BitsPerSample & 0x00ff);
            Byte_Array_wav[35] = (byte)((uint16_BitsPerSample & 0xff00) >> 8);

            Byte_Array_wav[36] = (byte)('d');
            Byte_Array_wav[37] = (byte)('a');
            Byte_Array_wav[38] = (byte)('t');
            Byte_Array_wav[39] = (byte)('a');

            Byte_Array_wav[40] = (byte)(DataSize & 0x000000ff);
            Byte_Array_wav[41] = (byte)((DataSize & 0x0000ff00) >> 8);
            Byte_Array_wav[42] = (byte)((DataSize & 0x00ff0000) >> 16);
            Byte_Array_wav[43] = (byte)((DataSize & 0xff000000) >> 24);

            // The header is only buffered here; MakeWaveData writes it in front of the samples.
            // Calling this method twice without MakeWaveData in between leaves two headers in
            // dataBuffer.
            this.dataBuffer.AddRange(Byte_Array_wav);

            if (this.dataBuffer == null)
            {
                return 10;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Expands the segments into PCM samples after the buffered header and writes the result to
        /// FileName. Codes 11–14 return before the try block and leave dataBuffer and both lists
        /// untouched. Every return or exception inside the try runs the finally block, which
        /// empties dataBuffer, Frequency and Time, so they must be filled again before another
        /// attempt.
        /// </summary>
        public UInt16 MakeWaveData()
        {
            if (this.dataBuffer == null) return 21;

            Int16 xx;
            float _Frequency = 0;
            float _Time = 0;
            if (arraylist_Frequency.Capacity == 0)
            {
                return 11;
            }
            if (arraylist_Time.Capacity == 0)
            {
                return 12;
            }

            // Builds a frequency for each segment. Frequency[i] goes to slot 2i and the odd slots
            // stay 0, so with 16 frequencies slots 0, 2, …, 30 are tones and slots 1, 3, …, 29
            // produce zero-valued samples, giving silence for their Time duration.
            int _Timer = ((int)uint16_MaxFrequencyCount - 1) * 2 + 1;
            float[] _Time_Array = new float[_Timer];

            float[] _Frequency_Array = (float[])arraylist_Frequency.ToArray(typeof(float));
            // Only a shorter list is rejected here; entries beyond uint16_MaxFrequencyCount are
            // not copied.
            if (_Frequency_Array.Length < uint16_MaxFrequencyCount)
            {
                return 13;
            }
            else
            {
                for (int i = 0; i < uint16_MaxFrequencyCount; i++)
                {
                    _Time_Array[i * 2] = _Frequency_Array[i];
                }
            }

            // EndsWith is case-sensitive, so a name ending in .WAV returns code 14.
            if (str_FilePathName == string.Empty || !str_FilePathName.EndsWith(".wav"))
            {
                return 14;
            }
           
            try
            {
                string _IsCreated;
                _IsCreated = PagerProgram.Pelbenor.Global.SetWorkFolder(str_FilePathName);
                if (_IsCreated == string.Empty)
                {
                    return 32;
                }

                // 對應檔案
                FileStream File_write;
                File_write = new FileStream(str_FilePathName, FileMode.Create);

                Byte[] byteBuffer = new Byte[2];
                // The Time list must match the 2n−1 segment count exactly, which is 31 for 16
                // frequencies.
                if (_Time_Array.Length != arraylist_Time.ToArray().Length)
                {
                    return 15;
                }
                for (int i = 0; i < _Timer; i++)
                {
                    _Frequency = _Time_Array[i];
                    // Converts milliseconds to seconds; 250 becomes 0.25.
                    _Time = ((float[])arraylist_Time.ToArray(typeof(float)))[i] / 1000;

                    // The bound is inclusive, so a segment gets floor(rate × seconds) + 1 samples.
                    // For example, 1000 ms at 44100 Hz runs idx from 0 through 44100, which is
                    // 44101 samples.
                    for (int idx = 0; idx <= (float)(uint32_SampleRate * _Time); idx++)
                    {
                        // Sine at the segment frequency, scaled by Amplitude and truncated toward
                        // zero into Int16. The phase restarts at idx 0 in each segment, so every
                        // tone begins at a zero crossing.
                        xx = (short)(uint16_Amplitude * Math.Sin(2 * 3.1415926 * _Frequency * idx / uint32_SampleRate));
                        // Stored as little-endian two's complement; −1 becomes the bytes FF FF.
                        byteBuffer[0] = (byte)(xx & 0x00ff);
                        byteBuffer[1] = (byte)((xx & 0xff00) >> 8);

                        this.dataBuffer.AddRange(byteBuffer);
                        // In stereo the same sample goes to left and right, giving 4-byte frames
                        // that match BlockAlignment.
                        if (uint16_NumChannels == 2)
                            this.dataBuffer.AddRange(byteBuffer);
                    }

                }
                if(this.dataBuffer.Count == 0)
                {
                    return 16;
                }
                //寫入檔案
                File_write.Write(this.dataBuffer.ToArray(), 0, this.dataBuffer.Count);
                this.dataBuffer.Clear();
                arraylist_Frequency.Clear();
                arraylist_Time.Clear();
                File_write.Close();
            }
            catch (ArgumentException)
            {
                return 18;
            }
            catch (System.Security.SecurityException)
            {
                return 19;
            }
            catch (IOException)
            {
                return 20;
            }
            finally
            {
                this.dataBuffer.Clear();
                arraylist_Frequency.Clear();
                arraylist_Time.Clear();
            }
            return 1;
        }

        /// <summary>
        /// 播放聲音檔
        /// </summary>
        /// <returns></returns>
        public UInt16 PlayWave()
        {
            // Play returns without waiting for the sound to finish. The codes are 22 for an empty
            // name, 25 for null, 24 for a name not ending in .wav, 23 if the file is not found, 26
            // for any other exception, and 1 once playback has started.
            if (str_FilePathName == string.Empty)
            {
                return 22;
            }
            if (str_FilePathName == null)
            {
                return 25;
            }
            try
            {
                if (str_FilePathName.EndsWith(".wav") == false) return 24;
                System.Media.SoundPlayer _SoundPlayer = new System.Media.SoundPlayer();
                _SoundPlayer.SoundLocation = str_FilePathName;
                _SoundPlayer.LoadAsync();
                _SoundPlayer.Play();
            }
            catch (System.IO.FileNotFoundException)
            {
                return 23;
            }
            catch (System.Exception)
            {
                return 26;
            }
            return 1;
        }

        /// <summary>
        /// 記錄資料串流
        /// </summary>
        protected System.Collections.Generic.List<byte> dataBuffer = new System.Collections.Generic.List<byte>();
    }
}
