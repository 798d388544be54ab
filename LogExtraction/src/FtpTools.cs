/*
 * Asks an FTP server for the size of one file with the SIZE command and returns it in bytes, or 0
 * when the server answers with an error.
 */
using System;
using System.Net;
using System.IO;

using ValnoLiaLog.Log;

namespace LogExtraction
{
    public class FtpTools
    {
        /// <summary>
        /// Get file size on FTP server by given file path.
        /// </summary>
        /// <param name="sFtpFilePath">File path on FTP server</param>
        /// <returns>File size.</returns>
        public static long GetFileSizeOnFtp(string sFtpFilePath, string username, string password)
        {
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(sFtpFilePath));
            // Clearing the proxy sends the request straight to the server instead of through any
            // default proxy.
            ftpWebRequest.Proxy = null;
            ftpWebRequest.Credentials = new NetworkCredential(username, password);
            ftpWebRequest.Method = "SIZE";

            FtpWebResponse ftpResponse;

            try
            {
                ftpResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
                // For a SIZE request the reply's content length carries the file size.
                long sFileSize = ftpResponse.ContentLength;
                ftpResponse.Close();

                return sFileSize;
            }
            catch (WebException ex)
            {
                ftpResponse = ex.Response as FtpWebResponse;
                Logger.WriteLog_ByLevel(String.Format("!Get FTP file size failed. Status code: {0} - {1}\n{2}", ftpResponse != null ? ftpResponse.StatusCode.ToString() : "none", ex.Message, ex.StackTrace));
            }

            // Reached only after a WebException, so 0 cannot tell an empty file from a failed
            // query; other exceptions propagate to the caller.
            return 0;
        }
    }
}
