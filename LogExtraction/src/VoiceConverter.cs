using System.Runtime.InteropServices;
using System.IO;
using ValnoLiaLog.Log;

namespace LogExtraction
{
    public class VoiceConverter
    {
        /// <summary>
        /// Takes the input and output paths as character arrays, each ending in a NUL (the
        /// marshaller adds none). A result of 0 means success and any other value means failure.
        /// </summary>
        [DllImport("CodecG729ab.dll")]
        public static extern short G729Decoder(char[] src, char[] dst, short s_useSyncWord);

        /// <summary>
        /// convert the G729 format to the Wav format
        /// </summary>
        /// <param name="sG729FilePath">the G729 voice message file saved with hexademcal format</param>
        /// <param name="sNewName">the name of the wav file, placed beside the source file</param>
        /// <returns>true if the file was decoded</returns>
        public static bool ConvertG729ToWav(string sG729FilePath, string sNewName = "")
        {
            string sFilePath = "";

            if (!File.Exists(sG729FilePath))
            {
                Logger.WriteLog_ByLevel(string.Format("!Voice message {0} does not exist.", sG729FilePath), DebugLevel.DebugLevel_Info);
                return false;
            }

            // Joins two strings into one string.
            if (string.IsNullOrEmpty(sNewName))
                sFilePath = string.Format("{0}.wav", sG729FilePath);
            else
                sFilePath = Path.GetDirectoryName(sG729FilePath) + '/' + sNewName;

            // The third argument, s_useSyncWord, is always passed as 0 here.
            short nResult = G729Decoder((sG729FilePath + '\0').ToCharArray(), (sFilePath + '\0').ToCharArray(), 0);
            if (nResult != 0)
            {
                Logger.WriteLog_ByLevel(string.Format("Decode file {0} failed.", sG729FilePath), DebugLevel.DebugLevel_Info);
                return false;
            }

            return true;
        }

    }

    public enum DeviceType : int
    {
        DeviceType_None = 0,
        DeviceType_Gx = 1,
        DeviceType_U3 = 2,
        DeviceType_U3_2nd = 3,
        DeviceType_U4 = 4,
        DeviceType_M2 = 5,
    }
}
