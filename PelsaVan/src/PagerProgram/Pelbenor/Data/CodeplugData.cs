/*
 * Holds a radio codeplug as sixteen fixed-size byte regions in one shared instance, splitting an
 * incoming image into them and joining them back. SpliteData fills the regions in index order from
 * one contiguous array and MergeData concatenates them in that same order, so region sizes and
 * order define the image layout. GetSegmentData and SetSegmentData give access to single regions,
 * and the total length is summed in the constructor alongside the allocations.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PagerProgram.Pelbenor.Data
{
    public class CodeplugData
    {
        /// <summary>
        /// Created once when the type loads; every caller of GetInstance shares and changes the
        /// same buffers.
        /// </summary>
        private static readonly CodeplugData classInstance = new CodeplugData();

        private const int CodePlugSize = 16;
        /// <summary>
        /// Each slot is allocated once by the constructor; SetSegmentData and SpliteData copy into
        /// these arrays and do not reallocate them.
        /// </summary>
        private byte[][] codePlugRegionData = new byte[CodePlugSize][]; //字节流数组
        /// <summary>
        /// 16个段的所有数据
        /// </summary>
        public byte[][] CodePlugRegionData
        {
            get { return codePlugRegionData; }
            set { codePlugRegionData = value; }
        }

        /// <summary>
        /// Rebuilt by each MergeData call; being public, it shows the contents of the last merge.
        /// </summary>
        public List<byte> codePlugAllData = new List<byte>();       //每个区域的数据都在添加到这个list中

        /// <summary>
        /// Sum of the region sizes, 13768 bytes; it is added up separately from the allocations, so
        /// both must change together if a region size changes.
        /// </summary>
        private int codePlugTotalLength = 0;

        public static CodeplugData GetInstance() 
        {
            return classInstance;
        }

        private CodeplugData()
        {
            // The sizes fix the image layout: region 0 starts at offset 0, region 1 at 576, region
            // 2 at 832, and so on.
            codePlugRegionData[0] = new byte[576];      //Dip_Switch_Image
            codePlugRegionData[1] = new byte[256];     //General_Configuration
            codePlugRegionData[2] = new byte[128];     //Startup_Configuration
            codePlugRegionData[3] = new byte[640];    //Alarm_Configuration
            codePlugRegionData[4] = new byte[4096];     //Hardware
            codePlugRegionData[5] = new byte[240];     //Flash_Tone_Assignment
            codePlugRegionData[6] = new byte[256];    //Receiving_Configuration
            codePlugRegionData[7] = new byte[448];   //Scan_Configuration
            codePlugRegionData[8] = new byte[2112];   //Channel_Configuration
            codePlugRegionData[9] = new byte[192];    //Zone_Configuration

            codePlugRegionData[10] = new byte[200];   //GPS_Configuration

            codePlugRegionData[11] = new byte[48];   //Trunking_Configuration
            codePlugRegionData[12] = new byte[256];  //Testing_Configuration
            codePlugRegionData[13] = new byte[960];  //Freqence_Table
            codePlugRegionData[14] = new byte[1280];   //Power_Table
            codePlugRegionData[15] = new byte[2080];   //Signaling_Configuration

            codePlugTotalLength += 576;
            codePlugTotalLength += 256;
            codePlugTotalLength += 128;
            codePlugTotalLength += 640;
            codePlugTotalLength += 4096;
            codePlugTotalLength += 240;
            codePlugTotalLength += 256;
            codePlugTotalLength += 448;
            codePlugTotalLength += 2112;
            codePlugTotalLength += 192;
            codePlugTotalLength += 200;
            codePlugTotalLength += 48;
            codePlugTotalLength += 256;
            codePlugTotalLength += 960;
            codePlugTotalLength += 1280;
            codePlugTotalLength += 2080;
        }

        /// <summary>
        /// Returns the stored array itself, so writes through it change the codeplug directly; an
        /// index of 16 or more gives null.
        /// </summary>
        public byte[] GetSegmentData(RegionIndex index)
        {
            if ((int)index < CodePlugSize)
            {
                return codePlugRegionData[(int)index];
            }
            else
                return null;
        }

        /// <summary>
        /// Copies into the existing region only when lengths match exactly; null data is a no-op
        /// that returns true, while a wrong length or an index of 16 or more returns false.
        /// </summary>
        public bool SetSegmentData(RegionIndex index, byte[] data)
        {
            if ((int)index < CodePlugSize)
            {
                if (data != null)
                {
                    if (data.Length == codePlugRegionData[(int)index].Length)
                    {
                        Array.Copy(data, codePlugRegionData[(int)index], (int)data.Length);
                        return true;
                    }
                    else 
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// 把ICF的工程数据 分到到每一个段
        /// </summary>
        /// <param name="cpData"></param>
        public bool SpliteData(byte[] cpData)
        {
            int offset = 0;
            try
            {
                // Copies consecutive slices into the regions; null input, or input shorter than
                // 13768 bytes, makes Array.Copy throw and returns false, but regions already
                // filled keep the new data. Bytes beyond the total are ignored.
                for (int k = 0; k < codePlugRegionData.Length; k++)
                {
                    Array.Copy(cpData, offset, codePlugRegionData[k], 0, codePlugRegionData[k].Length);
                    offset += codePlugRegionData[k].Length;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 合并数据Segment
        /// </summary>
        /// <returns></returns>
        public byte[] MergeData()
        {
            // Cleared first so that repeated merges don't append to the previous image.
            codePlugAllData.Clear(); //清除原来数据

            //添加数据到List中
            foreach (byte[] z in codePlugRegionData)
            {
                codePlugAllData.AddRange(z);
            }

            // With the constructor's regions the count is 13768; null comes back only for a zero
            // total length.
            if (codePlugAllData.Count > 0)
            {
                return codePlugAllData.ToArray();
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the constructor's sum, not a recount of the current arrays.
        /// </summary>
        public int GetCodeplugTotaTToString
        {
            get
            {
                return codePlugTotalLength;
            }
        }



    }
}
