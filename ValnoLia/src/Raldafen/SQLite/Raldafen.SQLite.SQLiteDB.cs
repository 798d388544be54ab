/*
 * Wraps one native SQLite handle opened through SQLiteAPI and turns query results into DataTables.
 * The constructor opens the handle. GetTableBySQL has the native get_table call fill a flat array
 * of char pointers: first one column name per column, then the cells row by row. CreateColumns and
 * CreateRows walk that array by pointer-sized offsets and copy each string into managed rows.
 * ExecuteSQL runs statements whose results are not needed. Every native result goes through
 * ThrowException, which prefers native error text over the numeric code. Close releases the handle
 * at most once, and Dispose calls it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Raldafen.SQLite
{
    /// <summary>
    /// Owns the handle stored in sqlite. After Close or Dispose the field is IntPtr.Zero, and later
    /// queries pass that zero handle on to the native calls.
    /// </summary>
    public class SQLiteDB : IDisposable
    {
        /// <summary>
        /// Delegates to Close, which checks for a zero handle, so disposing twice closes only once.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
        //all the error description goes here
        public static Dictionary<int, string> ErrorCodes =
            new Dictionary<int, string>
            {
                { 1 , "SQLITE_ERROR: SQL error or missing database"},
                { 2 , "SQLITE_INTERNAL:Internal logic error in SQLite"},
                { 3 , "SQLITE_PERM:Access permission denied"},
                { 4 , "SQLITE_ABORT:Callback routine requested an abort"},
                { 5 , "SQLITE_BUSY :The database file is locked"},
                { 6 , "SQLITE_LOCKED:A table in the database is locked"},
                { 7 , "SQLITE_NOMEM :A malloc() failed"},
                { 8 , "SQLITE_READONLY :Attempt to write a readonly database"},
                { 9 , "SQLITE_INTERRUPT:Operation terminated by sqlite3_interrupt()"},
                { 10 , "SQLITE_IOERR :Some kind of disk I/O error occurred"},
                { 11 , "SQLITE_CORRUPT:The database disk image is malformed"},
                { 12 , "SQLITE_NOTFOUND:Unknown opcode in sqlite3_file_control()"},
                { 13 , "SQLITE_FULL:Insertion failed because database is full"},
                { 14 , "SQLITE_CANTOPEN:Unable to open the database file"},
                { 15 , "SQLITE_PROTOCOL:Database lock protocol error"},
                { 16 , "SQLITE_EMPTY:Database is empty"},
                { 17 , "SQLITE_SCHEMA:The database schema changed"},
                { 18 , "SQLITE_TOOBIG:String or BLOB exceeds size limit"},
                { 19 , "SQLITE_CONSTRAINT:Abort due to constraint violation"},
                { 20 , "SQLITE_MISMATCH:Data type mismatch"},
                { 21 , "SQLITE_MISUSE:Library used incorrectly"},
                { 22 , "SQLITE_NOLFS:Uses OS features not supported on host"},
                { 23 , "SQLITE_AUTH:Authorization denied"},
                { 24 , "SQLITE_FORMAT:Auxiliary database format error"},
                { 25 , "SQLITE_RANGE:2nd parameter to sqlite3_bind out of range"},
                { 26 , "SQLITE_NOTADB:File opened that is not a database file"},
                { 27 , "SQLITE_NOTICE:Notifications from sqlite3_log()"},
                { 28 , "SQLITE_WARNING:Warnings from sqlite3_log()"},
                { 100 , "SQLITE_ROW      :sqlite3_step() has another row ready"},
                { 101 , "SQLITE_DONE     :sqlite3_step() has finished executing"}
            };

        /// <summary>
        /// Native database handle. IntPtr.Zero means it was never opened or has been closed.
        /// </summary>
        private IntPtr sqlite = IntPtr.Zero;

        public SQLiteDB(string dbName)
        {
            string[] error;
            sqlite = SQLiteAPI.SQLiteOpen(dbName, 0, out error);
            // A zero handle is mapped to code 1, so an exception is raised even when the native
            // open returned no message text. When there is message text, that text is what gets
            // thrown.
            ThrowException(error, sqlite == IntPtr.Zero ? 1 : 0, "Can't Open the sqlite database [" + dbName + "]", "");
        }
        /// <summary>
        /// 执行SQL查询语句，返回查询DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetTableBySQL(string sql)
        {
            // Unmanaged slot one pointer wide. The native get_table writes the address of its
            // result array into it. The finally block frees the slot even when the query throws.
            IntPtr table = Marshal.AllocHGlobal(IntPtr.Size);
            try
            {
                string[] error;
                int row = 0;
                int column = 0;

                //to get the sqlite table
                int ret = SQLiteAPI.SQLiteGetTable(sqlite, sql, table, ref row, ref column, out error);
                // Throws before the slot is read, so a failed query never dereferences it.
                ThrowException(error, ret, "Can't execute the sql command", sql);

                // Reads the result array address out of the slot. The array holds column names
                // first, then cells row by row.
                IntPtr ptr = Marshal.ReadIntPtr(table);
                DataTable dt = new DataTable();

                // Worked example on a 64-bit process with 2 columns and 3 rows: the names take
                // bytes 0 to 15, CreateColumns returns 16, and each row then takes 16 bytes, so
                // CreateRows ends at 64.
                int offset = CreateColumns(dt, ptr, column);

                CreateRows(dt, ptr, offset, row, column);

                // The native result is released only after every string has been copied into
                // managed rows.
                SQLiteAPI.SQLiteFreeTable(ptr);
                // Marks the freshly loaded rows Unchanged, so RowState checks in callers see only
                // edits made after loading.
                dt.AcceptChanges();
                return dt;
            }
            finally
            {
                Marshal.FreeHGlobal(table);
            }
        }
        /// <summary>
        /// 执行查询语句,不加载数据,只用做delete, update, insert and create命令
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="param"></param>
        public void ExecuteSQL(string sql, object param)
        {
            string[] error;
            int ret = SQLiteAPI.SQLiteExec(sqlite, sql, IntPtr.Zero, param, out error);
            string msg="";
            // Only positive codes get a message. Known SQLite result codes map through ErrorCodes,
            // and any other code gets a generic text. For example, ret 19 yields the
            // SQLITE_CONSTRAINT text.
            if (ret > 0)
            {
                if (ErrorCodes.ContainsKey(ret)) msg = ErrorCodes[ret];
                else msg = "Can't execute the sql command";
            }
            // Code 0 with no native text returns silently. Native text, when present, takes
            // precedence over msg.
            ThrowException(error, ret, msg, sql);
        }
        /// <summary>
        /// 根据数据表名加载数据表全部内容
        /// </summary>
        /// <param name="tbName"></param>
        /// <returns></returns>
        public DataTable GetTableByName(string tbName)
        {
            // tbName is inserted into the SQL verbatim, so it must already be a valid table
            // reference. The same string becomes the result's TableName.
            DataTable dt = GetTableBySQL("SELECT * FROM " + tbName);
            dt.TableName = tbName;
            return dt;
        }
        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void Close()
        {
            // The zero check makes a second Close, or Dispose after Close, a no-op.
            if (sqlite != IntPtr.Zero)
            {
                SQLiteAPI.SQLiteClose(sqlite);
                sqlite = IntPtr.Zero;
            }
        }
        /// <summary>
        /// 抛出异常
        /// </summary>
        /// <param name="error"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <param name="command"></param>
        private void ThrowException(string[] error, int code, string msg, string command)
        {
            // A non-empty first error string raises an exception carrying the whole error array.
            // Otherwise a non-zero code raises one built from msg, code and command. Code 0
            // without text returns normally.
            if (error != null && error.Length > 0 && !String.IsNullOrEmpty(error[0]))
            {
                throw new SQLiteException(error);
            }
            else if (code != 0)
            {
                throw new SQLiteException(msg, code, command);
            }
        }
        /// <summary>
        /// 建立数据列
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="startAddr"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private int CreateColumns(DataTable dt, IntPtr startAddr, int column)
        {
            int offset = 0;
            for (int i = 0; i < column; i++)
            {
                // Each entry is a char pointer to a column name, read as ANSI text.
                IntPtr firstAddr = Marshal.ReadIntPtr(startAddr, offset);
                string columnName = Marshal.PtrToStringAnsi(firstAddr);
                string baseName = columnName;
                // Duplicate names, such as two selected columns both called id, get a numeric
                // suffix. The second becomes id1 and a third becomes id2, skipping any suffix
                // already taken.
                for (int n = 1; dt.Columns.Contains(columnName); n++) columnName = baseName + n;
                dt.Columns.Add(columnName);
                offset += IntPtr.Size;
            }
            // The returned value is the byte offset of the first cell, column * IntPtr.Size.
            return offset;
        }
        /// <summary>
        /// 建立数据行
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="startAddr"></param>
        /// <param name="column"></param>
        /// <param name="offset">数据行起始索引</param>
        /// <param name="row">数据行数</param>
        /// <returns></returns>
        private int CreateRows(DataTable dt, IntPtr startAddr, int offset, int row,int column)
        {
            // Each CreateRow call advances offset by one row of pointers, column * IntPtr.Size
            // bytes. The caller's offset must already point past the column names.
            for (int i = 0; i < row; i++)
            {
                offset = CreateRow(dt, startAddr, offset, column);
            }
            return offset;
        }
        /// <summary>
        /// 建立单个数据行
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="startAddr"></param>
        /// <param name="offset"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private int CreateRow(DataTable dt, IntPtr startAddr, int offset, int column)
        {
            DataRow dr = dt.NewRow();
            for (int i = 0; i < column; i++)
            {
                // A zero cell pointer skips the copy, leaving that column at its default, DBNull.
                IntPtr firstAddr = Marshal.ReadIntPtr(startAddr, offset);
                if (firstAddr != IntPtr.Zero)
                {
                    List<byte> list = new List<byte>();
                    int j = 0;
                    // Reads bytes one at a time up to the NUL terminator. The string's length is
                    // not known in advance.
                    while (true)
                    {
                        byte b = Marshal.ReadByte(firstAddr, j);
                        if (b == 0) break;
                        list.Add(b);
                        j++;
                    }
                    // An empty string also stays DBNull. This is why OriginalCondition in
                    // SQLiteDataBase matches DBNull against both NULL and ''.
                    if (list.Count != 0)
                    {
                        // Cell bytes are taken as UTF-8 and re-encoded into the system default
                        // code page before decoding. Characters that page cannot represent may be
                        // replaced during Convert.
                        byte[] strUTF8 = Encoding.Convert(Encoding.UTF8, Encoding.Default, list.ToArray());
                        dr[i] = Encoding.Default.GetString(strUTF8);
                    }
                }
                offset += IntPtr.Size;
            }
            dt.Rows.Add(dr);
            return offset;
        }
    }
    /// <summary>
    /// 异常
    /// </summary>
    public class SQLiteException : Exception
    {
        /// <summary>
        /// Stays 0 when the exception is built from a message array.
        /// </summary>
        private int m_code;
        private string m_command;

        public SQLiteException()
        {
        }

        public SQLiteException(string message) : base(message)
        {
        }

        public SQLiteException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Stores message as a one-element list so that Message can return it.
        /// </summary>
        public SQLiteException(string message, int code, string command) : base(message)
        {
            m_code = code;
            m_command = command;
            errorMsg = new string[] { message };
        }

        /// <summary>
        /// Code stays 0 and Command stays null in this form. Message joins the given strings.
        /// </summary>
        public SQLiteException(string[] msgList)
        {
            errorMsg = msgList;
        }

        public int Code
        {
            get { return m_code; }
        }

        public string Command
        {
            get { return m_command; }
        }
        private string[] errorMsg=null;
        /// <summary>
        /// Joins the stored messages with newlines; for example, {"a", "b"} gives "a", a newline,
        /// then "b". With no stored messages the result is an empty string.
        /// </summary>
        public override string Message
        {
            get
            {
                string msg = "";
                if(errorMsg!=null)
                {
                    for (int i = 0; i < errorMsg.Length; i++)
                    {
                        if (i == 0)
                        {
                            msg = errorMsg[i];
                        }
                        else
                        {
                            msg += Environment.NewLine + errorMsg[i];
                        }
                    }
                }
                return msg;
            }
        }
    }
}
