using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Raldafen.SQLite
{
    /// <summary>
    /// Sends each call to the 32-bit or 64-bit native library based on the pointer size of the
    /// process, so the same managed code runs on either.
    /// </summary>
    public class SQLiteAPI
    {
        /// <summary>
        /// Open a new sqlite database handle
        /// </summary>
        /// <param name="fileName">database file name,if the database is not exist,will created automatically</param>
        /// <param name="mode">0 normal</param>
        /// <param name="error">error msg returned by the sqlite api</param>
        /// <returns>database handle</returns>
        public static IntPtr SQLiteOpen(string fileName, int mode, out string[] error)
        {
            // A pointer size of 4 bytes means a 32-bit process, and any other size selects the
            // 64-bit library.
            IntPtr err;
            IntPtr db;
            if (IntPtr.Size == 4) //32bit platform
                db = SQLiteAPI32.SQLiteOpen(fileName, mode, out err);
            else
                db = SQLiteAPI64.SQLiteOpen(fileName, mode, out err);
            error = ToError(err);
            return db;
        }

        /// <summary>
        /// The native char* error text as the one-element array the callers read; null when none
        /// </summary>
        private static string[] ToError(IntPtr err)
        {
            return err == IntPtr.Zero ? null : new string[] { Marshal.PtrToStringAnsi(err) };
        }

        /// <summary>
        ///  Close a opended database
        /// </summary>
        /// <param name="sqlite">database handle</param>
        public static void SQLiteClose(IntPtr sqlite)
        {
            if (IntPtr.Size == 4)
                SQLiteAPI32.SQLiteClose(sqlite);
            else
                SQLiteAPI64.SQLiteClose(sqlite);
        }

        /// <summary>
        /// Execute sql command, and return the first table to the caller
        /// </summary>
        /// <param name="sqlite">database handle</param>
        /// <param name="sql">sql query command</param>
        /// <param name="table">the pointer point to the table</param>
        /// <param name="row">the number of return rows</param>
        /// <param name="column">the number of return columns</param>
        /// <param name="error">error msg returned by the sqlite api</param>
        /// <returns>0 successful, others errorcode</returns>
        public static int SQLiteGetTable(IntPtr sqlite, string sql, IntPtr table, ref int row, ref int column, out string[] error)
        {
            // SQLiteGetTable passes the SQL as a managed string, unlike SQLiteExec, which converts
            // it to UTF-8 bytes itself.
            IntPtr err;
            int ret;
            if (IntPtr.Size == 4)
                ret = SQLiteAPI32.SQLiteGetTable(sqlite, sql, table, ref row, ref column, out err);
            else
                ret = SQLiteAPI64.SQLiteGetTable(sqlite, sql, table, ref row, ref column, out err);
            error = ToError(err);
            return ret;
        }

        /// <summary>
        /// Free the sql query results from sqlite_get_table
        /// </summary>
        /// <param name="table">table pointer</param>
        public static void SQLiteFreeTable(IntPtr table)
        {
            if (IntPtr.Size == 4)
                SQLiteAPI32.SQLiteFreeTable(table);
            else
                SQLiteAPI64.SQLiteFreeTable(table);
        }

        /// <summary>
        /// Parses and executes zero or more SQL statements.
        /// </summary>
        /// <param name="sqlite">database handle</param>
        /// <param name="sql">sql command</param>
        /// <param name="callBack">call back function,default is null</param>
        /// <param name="param">callback first parameter,default is null</param>
        /// <param name="error">the error msg returned by api</param>
        /// <returns>0 successful,others error code</returns>
        public static int SQLiteExec(IntPtr sqlite, string sql, IntPtr callBack, object param, out string[] error)
        {
            // The SQL is encoded to UTF-8 directly from the managed string,
            // because the native exec expects UTF-8 bytes.
            byte[] utf8byte = Encoding.UTF8.GetBytes(sql);
            // The native exec reads a NUL-terminated string.
            Array.Resize(ref utf8byte, utf8byte.Length + 1);
            // param can't be marshalled as a native pointer; only a callback would read it, and
            // callers pass none.
            IntPtr err;
            int ret;
            if (IntPtr.Size == 4)
                ret = SQLiteAPI32.SQLiteExec(sqlite, utf8byte, callBack, IntPtr.Zero, out err);
            else
                ret = SQLiteAPI64.SQLiteExec(sqlite, utf8byte, callBack, IntPtr.Zero, out err);
            error = ToError(err);
            return ret;
        }
    }
}
