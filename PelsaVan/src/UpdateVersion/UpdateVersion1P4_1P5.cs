/*
 * Upgrades a SQLite database from schema 1.4 to 1.5. It creates tabVoiceMemoSetting with one
 * settings row, adds function 502 to three function-list tables and sets the version to 1.5, all
 * within one Begin/Commit script run by ExeNonQuery.
 */
using System;
using System.Windows.Forms;
using ValnoLia.U3.SQLite;
using NLog;


namespace PelsaVan.UpdateVersion
{
    public class UpdateVersion1P4_1P5 : DBUpdateChecker.IDBUpdateHandler
    {
        public bool Update(string dbPath, ref string errMsg)
        {
            SQLiteDataBase sqldb = new SQLiteDataBase(dbPath);
            SQLiteDataBase sqldbcm = new SQLiteDataBase(FilePath.PathsManagement.GetU4ppsDbPathFullName());

            string sql = "Begin; " + Environment.NewLine;
            // ID is the primary key and defaults to 1, so the table is meant to hold a single row,
            // and the inserted values match the column defaults.
            sql += @"CREATE TABLE tabVoiceMemoSetting (
    ID INTEGER NOT NULL DEFAULT 1,
    MaxNumber INTEGER NOT NULL DEFAULT 198,
    RecordTime INTEGER NOT NULL DEFAULT 60,
    AlertToneDur INTEGER NOT NULL DEFAULT 15,
    PlayOption INTEGER NOT NULL DEFAULT 0,
    PRIMARY KEY(ID)
);
INSERT INTO tabVoiceMemoSetting VALUES(1,198,60,15,0);" + Environment.NewLine;
            // These inserts give no column list, so each target table must have exactly two
            // columns for the statements to succeed.
            sql += @"INSERT INTO tabFunctionList VALUES(502,1);" + Environment.NewLine;
            sql += @"INSERT INTO tabLeaderFunctionList VALUES(502,1);" + Environment.NewLine;
            sql += @"INSERT INTO tabMemberFunctionList VALUES(502,1);" + Environment.NewLine;
            var sqlcomment = "add tabVoiceMemoSetting";

            // This is an UPDATE, so it changes only a version row that already exists in
            // tabDBVersion.
            sql += "Update tabDBVersion set MainVersion='1',SubVersion='5',Comment='" + sqlcomment + "';" + Environment.NewLine;
            sql += Environment.NewLine;
            sql += "Commit;";

            sqldb.ExeNonQuery(sql);
            return true;
        }
    }
}
