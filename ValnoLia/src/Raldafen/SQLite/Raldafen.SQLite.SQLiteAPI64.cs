using System;
using System.Runtime.InteropServices;

namespace Raldafen.SQLite
{
    /// <summary>
    /// Same entry points as SQLiteAPI32, but bound to the 64-bit library so the process can load
    /// the build that matches its pointer size.
    /// </summary>
    public class SQLiteAPI64
    {
        /// <summary>
        /// Open a new sqlite database handle
        /// </summary>
        /// <param name="fileName">database file name,if the database is not exist,will created automatically</param>
        /// <param name="mode">0 normal</param>
        /// <param name="error">error msg returned by the sqlite api</param>
        /// <returns>database handle</returns>
        [DllImport("SQLiteDll64.dll", EntryPoint = "sqlite_open", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SQLiteOpen(string fileName, int mode, out IntPtr error);

        /// <summary>
        ///  Close a opended database
        /// </summary>
        /// <param name="sqlite">database handle</param>
        [DllImport("SQLiteDll64.dll", EntryPoint = "sqlite_close", CallingConvention = CallingConvention.Cdecl)]

        public static extern void SQLiteClose(IntPtr sqlite);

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
        [DllImport("SQLiteDll64.dll", EntryPoint = "sqlite_get_table", CallingConvention = CallingConvention.Cdecl)]

        public static extern int SQLiteGetTable(IntPtr sqlite, string sql, IntPtr table, ref int row, ref int column, out IntPtr error);

        /// <summary>
        /// Free the sql query results from sqlite_get_table
        /// </summary>
        /// <param name="table">table pointer</param>
        [DllImport("SQLiteDll64.dll", EntryPoint = "sqlite_free_table", CallingConvention = CallingConvention.Cdecl)]

        public static extern void SQLiteFreeTable(IntPtr table);

        /// <summary>
        /// Parses and executes zero or more SQL statements.
        /// </summary>
        /// <param name="sqlite">database handle</param>
        /// <param name="sql">sql command</param>
        /// <param name="callBack">call back function,default is null</param>
        /// <param name="param">callback first parameter,default is null</param>
        /// <param name="error">the error msg returned by api</param>
        /// <returns>0 successful,others error code</returns>
        [DllImport("SQLiteDll64.dll", EntryPoint = "sqlite_exec", CallingConvention=CallingConvention.Cdecl)]

        public static extern int SQLiteExec(IntPtr sqlite, byte[] sql, IntPtr callBack, IntPtr param, out IntPtr error);


    }

}
