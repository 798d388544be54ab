/*
 * Reads voice-record metadata from the first connected device and copies the matching recordings
 * to a local folder, converting each one to WAV. LoadDbData builds a SELECT over the given record
 * types, copies the device's dispatch database file into the saved folder and queries it into
 * m_dataTable. GetData then applies the FilterData hook and runs ExtractDataTask on a worker
 * thread while a modal progress form listens to m_publisher. Subclasses call LoadDbData before
 * GetData and can narrow the rows with FilterDataByTimestamp or FilterDataByID inside FilterData.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Text;
using System.IO;
using System.Collections.Generic;

using ValnoLia.U4.Controls;
using ValnoLiaLog.Log;
using Raldafen.SQLite;
using ValnoLia.U3.BussinessLayer;

using LogExtraction;
using View.UI;
using Log = ValnoLiaLog.Log;

namespace View
{
    public class AttachSelectedRecordBaseForm : BaseForm
    {
        private const String SQLITE_TEMP_NAME = "SQLiteDll_.dll";
        /// <summary>
        /// Read once at type initialization and shared by all instances; it holds both the copied
        /// database and the extracted recordings.
        /// </summary>
        private static String m_savedDir = LogUploadUI.SavedVoiceMsgDir;
        /// <summary>
        /// Static, so every form of this type reports progress through the same publisher.
        /// </summary>
        protected static DeviceFileExtractPublisher m_publisher = new DeviceFileExtractPublisher();
        protected ExtractProgressForm m_progressForm;
        private DataTable m_dataTable = new DataTable();
        private PPSMessageBoxA m_MessageBox = new PPSMessageBoxA();
        private String m_sqlCommand;
        /// <summary>
        /// Ordinal positions of the columns returned by the SELECT built in SetupSqlCommand, so
        /// COLUMN_FILENAME is the message column and COLUMN_TIMESHIFT is timeZone; reordering
        /// either side breaks every row lookup.
        /// </summary>
        public enum DataColumn
        {
            COLUMN_ID = 0,
            COLUMN_TIMESTAMP,
            COLUMN_TONAME,
            COLUMN_FILENAME,
            COLUMN_TIMESHIFT
        }
        private IContainer components;

        public AttachSelectedRecordBaseForm()
        {
            InitializeComponent();
        }

        public String SQL_Command
        {
            get { return m_sqlCommand; }
            set { m_sqlCommand = value; }
        }

        /// <summary>
        /// Null after a failed LoadDbData, since GetDataTable's null result replaces the table.
        /// </summary>
        public DataTable Record_Data_Table
        {
            get { return m_dataTable; }
        }

        /// <summary>
        /// SetupSqlCommand must run first because GetDataTable reads SQL_Command; the result is
        /// false when no device is connected, the database file or SQLite library is missing, or
        /// the query throws.
        /// </summary>
        protected bool LoadDbData(List<int> lstType)
        {
            SetupSqlCommand(lstType);
            m_dataTable = GetDataTable();
            if (m_dataTable == null)
                return false;
            return true;
        }

        /// <summary>
        /// Returns false only when no table was loaded; the no-rows and no-device cases show a
        /// message and still return true.
        /// </summary>
        protected bool GetData()
        {
            if (m_dataTable == null)
                return false;
            FilterData();
            if (m_dataTable.Rows.Count == 0)
                m_MessageBox.ShowMessage("Message",
                    "No data was extracted, please check your query, or if there's any voice record files in the device.");
            else if (U3DeviceList.Instance.NETDevices.Count == 0)
                m_MessageBox.ShowMessage("Message", "No device is connected.");
            else
            {
                // ShowDialog blocks this thread until the progress form closes, and Join then
                // waits for the worker to finish before returning.
                m_progressForm = new ExtractProgressForm(m_publisher);
                Thread thd1 = new Thread(new ThreadStart(ExtractDataTask));
                thd1.Start();
                thd1.IsBackground = true;
                m_progressForm.ShowDialog();
                thd1.Join();
            }
            return true;
        }

        private void SetupSqlCommand(List<int> lstType = null)
        {
            if (lstType == null)
                lstType = new List<int>(1);

            // Builds an IN list, e.g. types 1 and 3 give "(1, 3)".
            StringBuilder strTypes = new StringBuilder("(");
            for (int i = 0; i < lstType.Count; i++)
            {
                strTypes.Append(lstType[i] + ((i == lstType.Count - 1) ? ")" : ", "));
            }
            Log.Logger.WriteLog_ByLevel(String.Format("SQL command: {0}",
                String.Format(
                    "SELECT id, startTime, toName, message, timeZone FROM tabDispatchCenterBox WHERE type IN {0} AND isVisible = 1 ORDER BY startTime DESC;",
                    strTypes.ToString())));
            SQL_Command =
                String.Format(
                    "SELECT id, startTime, toName, message, timeZone FROM tabDispatchCenterBox WHERE type IN {0} AND isVisible = 1 ORDER BY startTime DESC;",
                    strTypes.ToString());
        }

        private DataTable GetDataTable()
        {
            if (U3DeviceList.Instance.NETDevices.Count == 0)
            {
                m_MessageBox.ShowMessage("Message", "No device is connected.");
                return null;
            }

            if (!Directory.Exists(m_savedDir))
            {
                Directory.CreateDirectory(m_savedDir);
            }
            DirectoryInfo dInfo = new DirectoryInfo(m_savedDir);
            // Assigning Hidden replaces the directory's other attributes rather than adding to
            // them.
            dInfo.Attributes = FileAttributes.Hidden;

            // FileMode.Create overwrites any database copied on a previous load.
            using (FileStream fStream = new FileStream(m_savedDir + "/dispatchCenterBox.db", FileMode.Create))
            {
                using (BinaryWriter bw = new BinaryWriter(fStream))
                {
                    byte[] contents = U3DeviceList.Instance.NETDevices[0].ReadU3Parameters(
                        "/userdata/Applications/dispatchCenterBox/dispatchCenterBox.db");
                    // The empty file created above stays in place when the device returns nothing.
                    if (contents == null)
                    {
                        Log.Logger.WriteLog_ByLevel("No dispatch DB file was found.");
                        return null;
                    }
                    bw.Write(contents);
                }
            }
            // The library is renamed to SQLiteDll.dll only for the duration of the query and
            // renamed back once the database is closed; if it is absent under the temporary name,
            // nothing is queried.
            if (File.Exists(SQLITE_TEMP_NAME))
            {
                File.Move(SQLITE_TEMP_NAME, "SQLiteDll.dll");
            }
            else
            {
                MessageBox.Show("No SQLite library was found.");
                return null;
            }
            // Get data table from device DB file.
            SQLiteDB sqliteDB = new SQLiteDB(m_savedDir + "/dispatchCenterBox.db");
            String sqlText = SQL_Command;
            // Records saved and ready to return.
            DataTable resultTable = null;
            // Query errors are logged and swallowed, so the caller sees a null table just as for a
            // missing file.
            try
            {
                resultTable = sqliteDB.GetTableBySQL(sqlText);
            }
            catch
            {
                Log.Logger.WriteLog_ByLevel("Get data from device SQLite db failed.", DebugLevel.DEBUG_LEVEL_ERROR);
            }
            sqliteDB.Close();
            File.Move("SQLiteDll.dll", SQLITE_TEMP_NAME);
            Log.Logger.WriteLog_ByLevel(String.Format("{0} rows in table.", resultTable == null ? 0 : resultTable.Rows.Count));
            return resultTable;
        }

        /// <summary>
        /// Hook called by GetData before extraction; the base keeps every row.
        /// </summary>
        protected virtual bool FilterData()
        {
            return true;
        }

        /// <summary>
        /// Runs on the worker thread started by GetData and reports progress through m_publisher
        /// after every row, skipped ones included.
        /// </summary>
        private void ExtractDataTask()
        {
            if (m_dataTable == null)
            {
                MessageBox.Show("No Gx device is connected.");
                return;
            }

            U3Device device = U3DeviceList.Instance.NETDevices[0];
            if (m_dataTable.Rows.Count > 0)
            {
                try
                {
                    for (int i = 0; i < m_dataTable.Rows.Count; i++)
                    {
                        String destFilePath = String.Format("{0}/{1}", m_savedDir, m_dataTable.Rows[i][(Int32)DataColumn.COLUMN_FILENAME].ToString());
                        // File names come from the device database, so each destination is checked
                        // to resolve under the saved folder before anything is written.
                        if (!IsInsideSavedDir(destFilePath))
                        {
                            Log.Logger.WriteLog_ByLevel(String.Format("Skipping file {0}, it does not resolve inside the saved folder.",
                                m_dataTable.Rows[i][(Int32)DataColumn.COLUMN_FILENAME]));
                            // Progress is integer percent of rows handled, e.g. the first of 4
                            // rows reports 1 * 100 / 4 = 25.
                            m_publisher.OnEventCall(new EventPercentage() { percentage = (i + 1) * 100 / m_dataTable.Rows.Count });
                            continue;
                        }
                        using (FileStream fStream = new FileStream(destFilePath, FileMode.Create))
                        {
                            using (BinaryWriter bw = new BinaryWriter(fStream))
                            {
                                byte[] contents = device.ReadU3Parameters(
                                    String.Format("/userdata/Applications/voicebox/record/{0}", m_dataTable.Rows[i][(Int32)DataColumn.COLUMN_FILENAME]));
                                    // Read uploaded voice records.
                                if (contents != null)
                                {
                                    bw.Write(contents);
                                }
                                else
                                {
                                    Log.Logger.WriteLog_ByLevel(String.Format("Unable to extract file {0}",
                                        m_dataTable.Rows[i][(Int32)DataColumn.COLUMN_FILENAME]));
                                }
                            }
                        }

                        // True even when the device returned nothing, since the stream above
                        // already created the file.
                        if (File.Exists(destFilePath))
                        {
                            DateTime converTime = ConvertTimestampToDateTime(
                                m_dataTable.Rows[i][(Int32) DataColumn.COLUMN_TIMESTAMP].ToString(),
                                m_dataTable.Rows[i][(Int32) DataColumn.COLUMN_TIMESHIFT].ToString());
                            // Output name is the shifted time in "u" format with ':' turned to '-'
                            // and 'Z' to a space, then the recipient name with invalid file name
                            // characters replaced by '_', a space, the first four characters of
                            // the stored file name and ".wav"; a name shorter than four characters
                            // throws and ends the loop through the catch below.
                            if (!VoiceConverter.ConvertG729ToWav(destFilePath,
                                converTime.ToString("u").Replace(':', '-').Replace('Z', ' ') + String.Join("_", m_dataTable.Rows[i][(Int32)DataColumn.COLUMN_TONAME].ToString().Split(Path.GetInvalidFileNameChars())) + " " +
                                m_dataTable.Rows[i][(Int32)DataColumn.COLUMN_FILENAME].ToString().Substring(0, 4) + ".wav"))
                            {
                                MessageBox.Show(String.Format("Failed to convert file {0}",
                                    m_savedDir + '/' + m_dataTable.Rows[i][(Int32)DataColumn.COLUMN_FILENAME].ToString()));
                            }
                        }

                        var percentage = new EventPercentage() { percentage = (i + 1) * 100 / m_dataTable.Rows.Count };
                        m_publisher.OnEventCall(percentage);
                    }
                }
                catch (Exception ex)
                {
                    m_MessageBox.ShowMessage("Error", String.Format("Extract file error, please try again - {0}", ex.Message));
                    Log.Logger.WriteLog_ByLevel(String.Format("Extract message file error - {0}\n{1}", ex.Message, ex.StackTrace));
                    // Any exception stops the remaining rows and reports workfine = false instead
                    // of a percentage.
                    EventPercentage pct = new EventPercentage();
                    pct.workfine = false;
                    m_publisher.OnEventCall(pct);
                }
            }
            else
            {
                // An empty table still reports 100 so the progress form sees completion.
                EventPercentage percentage = new EventPercentage() { percentage = 100 };
                m_publisher.OnEventCall(percentage);
                m_MessageBox.ShowMessage("Message", "No data was extracted, please check your query.");
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and requires the candidate to start with the saved
        /// folder plus a separator and be longer, ignoring case; "../x" resolves outside and an
        /// empty file name resolves to the folder itself, so both are rejected.
        /// </summary>
        private static bool IsInsideSavedDir(String path)
        {
            String baseDir = Path.GetFullPath(m_savedDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                + Path.DirectorySeparatorChar;
            String fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseDir.Length;
        }

        /// <summary>
        /// Keeps rows whose timestamp lies within startTime..endTime inclusive; int.Parse throws on
        /// a non-numeric value.
        /// </summary>
        protected bool FilterDataByTimestamp(int startTime, int endTime)
        {
            if (m_dataTable.Rows.Count == 0)
                return true;

            // Walks backwards so RemoveAt does not shift rows not yet visited.
            for (int i = m_dataTable.Rows.Count - 1; i >= 0; i--)
            {
                int val = int.Parse(m_dataTable.Rows[i][(Int32)DataColumn.COLUMN_TIMESTAMP].ToString());
                if (val < startTime || val > endTime)
                {
                    m_dataTable.Rows.RemoveAt(i);
                }
            }
            return true;
        }

        protected bool FilterDataByID(List<String> lstID)
        {
            if (m_dataTable == null)
                return false;
            if (m_dataTable.Rows.Count > 0)
            {
                for (int i = m_dataTable.Rows.Count - 1; i >= 0; i--)
                {
                    // Ordinal comparison of the ID column text against each entry; rows whose ID
                    // is absent from lstID are removed.
                    if (!lstID.Exists(x => x == m_dataTable.Rows[i][(Int32)DataColumn.COLUMN_ID].ToString()))
                    {
                        m_dataTable.Rows.RemoveAt(i);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the offset in seconds to the seconds since the Unix epoch, e.g. "100" and "-50"
        /// give 50 seconds past the epoch; int.Parse throws on non-numeric text.
        /// </summary>
        protected DateTime ConvertTimestampToDateTime(String timestamp, String timeshift)
        {
            DateTime originalTimeStamp = new DateTime(1970, 1, 1, 0, 0, 0);
            return originalTimeStamp.AddSeconds(int.Parse(timestamp) + int.Parse(timeshift));
        }

        #region Windows Form Designer generated code

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AttachSelectedRecordBaseForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttachSelectedRecordBaseForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
