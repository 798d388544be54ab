using System;
using System.IO;
using Raldafen.SQLite;

namespace PelsaVan.FilePath
{
    /// <summary>
    /// Folders and database files of the program. The base data, the database templates, help and
    /// images lie under the program's own folder; profiles and backups under the user's data
    /// folder. A folder is made when it is first asked for, and a database that is not there yet
    /// is made from the schema (.sql of the same name) shipped beside it.
    /// </summary>
    public static class PathsManagement
    {
        /// <summary>
        /// MFG database of a model (in its DBFolderName) and template
        /// </summary>
        public const string DB_U4MFG_Name = "U4MFG.db";

        /// <summary>
        /// BSS database of a model (in its DBFolderName) and template
        /// </summary>
        public const string DB_U4BSS_Name = "U4BSS.db";

        private const string DB_U4PPS_Name = "U4PPS.db";
        private const string DB_Data_Name = "Data.db";

        /// <summary>
        /// Database file of the profile being worked on.
        /// </summary>
        public static string DbFileFullPath { get; set; }

        /// <summary>
        /// Held while a web user control binds: DbFileFullPath is one for the whole application domain.
        /// </summary>
        public static readonly object DbFileFullPathLock = new object();

        /// <summary>
        /// Root of the user's data: ...\U4PPS in the user's local application data.
        /// </summary>
        public static string GetUserDataRootPath()
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "U4PPS");
            Directory.CreateDirectory(root);
            return root;
        }

        /// <summary>
        /// Folder of the profile databases, ending with a separator.
        /// </summary>
        public static string GetOrgDbPathFolder()
        {
            return Folder(GetUserDataRootPath(), "DataBase", "Org");
        }

        /// <summary>
        /// Folder of profiles being imported, ending with a separator.
        /// </summary>
        public static string GetTempProfilePath()
        {
            return Folder(GetUserDataRootPath(), "DataBase", "Temp");
        }

        /// <summary>
        /// Folder of the base data, the database templates and the model folders, ending with a
        /// separator.
        /// </summary>
        public static string GetDataDbPathFolder()
        {
            return Folder(AppDomain.CurrentDomain.BaseDirectory, "DataBase");
        }

        /// <summary>
        /// Base data and PPS settings (users, last login).
        /// </summary>
        public static string GetDataDbPathFullName()
        {
            return DbFile(DB_Data_Name);
        }

        /// <summary>
        /// Template that a new profile is copied from.
        /// </summary>
        public static string GetU4ppsDbPathFullName()
        {
            return DbFile(DB_U4PPS_Name);
        }

        /// <summary>
        /// MFG template
        /// </summary>
        public static string GetU4MfgDbPathFullName()
        {
            return DbFile(DB_U4MFG_Name);
        }

        /// <summary>
        /// BSS template
        /// </summary>
        public static string GetU4BSSDbPathFullName()
        {
            return DbFile(DB_U4BSS_Name);
        }

        /// <summary>
        /// Folder of the help pages, ending with a separator.
        /// </summary>
        public static string GetHelpHtmlPath()
        {
            return Folder(AppDomain.CurrentDomain.BaseDirectory, "Help");
        }

        /// <summary>
        /// Folder of the logo, product and About images.
        /// </summary>
        public static string GetStatusBarImgPath()
        {
            return Folder(AppDomain.CurrentDomain.BaseDirectory, "Images", "StatusBar");
        }

        private static string Folder(params string[] names)
        {
            string folder = Path.Combine(names) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string DbFile(string name)
        {
            string dbFile = GetDataDbPathFolder() + name;
            string schemaFile = Path.ChangeExtension(dbFile, ".sql");
            if (!File.Exists(dbFile) && File.Exists(schemaFile))
            {
                using (SQLiteDB db = new SQLiteDB(dbFile))
                {
                    db.ExecuteSQL(File.ReadAllText(schemaFile), null);
                }
            }
            return dbFile;
        }
    }
}
