/*
 * Builds outgoing packets with SendDataToBR01 and returns each as a string made with
 * Encoding.Default: either a single PCT600 or PCT601 command with empty data, or a file split into
 * numbered PCT601 packets. GetOpCode maps opcode names to small integers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using ValnoLia.U3.CommraldafenLayer;

namespace EthernetBusiness
{
    public class SendDataCommand
    {
        /// <summary>
        /// Maps five opcode names to 1 to 5; any other string, matched case-sensitively, gives 0.
        /// </summary>
        public int GetOpCode(string opCode)
        {
            int cmd = 0;
            switch (opCode)
            {
                case "PCT600":
                    cmd = 1;
                    break;
                case "PCT601":
                    cmd = 2;
                    break;
                case "PCT602":
                    cmd = 3;
                    break;
                case "PCT603":
                    cmd = 4;
                    break;
                case "TRP995":
                    cmd = 5;
                    break;
            }
            return cmd;
        }

        //opCode 1:600 ，其他：601
        public static string PackageCmd(int opCode)
        {
            SendDataToBR01 sendData = new SendDataToBR01();
            ArrayList arrayList = new ArrayList();
            MPPSCommData data = new MPPSCommData();
            data.Data = new ArrayList();
            data.PacketNumber = 1;
            data.TotalPackage = 1;
            string strData = "";
            if (opCode == 1)
            {
                data.OpCode = "PCT600";
            }
            else
            {
                data.OpCode = "PCT601";
            }
            if (sendData.packMCUCommData(data, out arrayList))
            {
                Common comm = new Common();
                // Encoding.Default follows the machine's code page, so the string's content
                // depends on that setting.
                strData = System.Text.Encoding.Default.GetString(comm.TransArrayListToByte(arrayList));
            }

            return strData;
        }

        //当文件data.Data对象大于1个时进行分包处理
        public static List<string> pkgCmdFileTrans(string destPath, string filePath, string fileName, int maxLength)
        {
            List<string> dataResult = new List<string>();
            SendDataToBR01 sendData = new SendDataToBR01();
            ArrayList arrayList = new ArrayList();
            bool isBuildFileData = sendData.BuildFileData(filePath, fileName, out arrayList);
            if (isBuildFileData)
            {
                ArrayList arrayForSplitFile = new ArrayList();
                bool isSplitFile = sendData.SplitFileData(maxLength, arrayList, out arrayForSplitFile);
                Common comm = new Common();

                for (int i = 0; i < arrayForSplitFile.Count; i++)
                {
                    MPPSCommData data = new MPPSCommData();
                    data.Data = comm.TransByteToArrayList((byte[])arrayForSplitFile[i]);
                    // Convert.ToByte throws OverflowException above 255, so more than 255 chunks
                    // cannot be numbered.
                    data.PacketNumber = Convert.ToByte(i + 1);
                    data.TotalPackage = Convert.ToByte(arrayForSplitFile.Count);
                    data.OpCode = "PCT601";
                    ArrayList dataArrayList = new ArrayList();

                    bool ispackMCUCommData = sendData.packMCUCommData(data, out dataArrayList);
                    if (ispackMCUCommData)
                    {
                        string strdData = System.Text.Encoding.Default.GetString(comm.TransArrayListToByte(dataArrayList));
                        dataResult.Add(strdData);
                    }
                }
            }
            return dataResult;
        }
    }
}
