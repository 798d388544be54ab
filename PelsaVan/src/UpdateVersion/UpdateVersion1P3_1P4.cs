/*
 * Moves a SQLite database from schema 1.3 to 1.4 in one Begin/Commit script run by ExeNonQuery.
 * The script resets three ring-mode fields on every tabRingModeSettingPPS row and creates
 * tabCustomAlertTone. It then records version 1.4 in tabDBVersion, with a comment naming those
 * changes.
 */
using System;
using System.Windows.Forms;
using ValnoLia.U3.SQLite;
using NLog;


namespace PelsaVan.UpdateVersion
{
    public class UpdateVersion1P3_1P4 : DBUpdateChecker.IDBUpdateHandler
    {
        public bool Update(string dbPath, ref string errMsg)
        {
            SQLiteDataBase sqldb = new SQLiteDataBase(dbPath);
            SQLiteDataBase sqldbcm = new SQLiteDataBase(FilePath.PathsManagement.GetU4ppsDbPathFullName());

            string sql = "Begin; " + Environment.NewLine;
            sql += string.Format(@"UPDATE tabRingModeSettingPPS SET time = 2, VibIntervalOnTime = 2, isVoiceStartStopRing = 0;");
            // In SQLite, an INTEGER PRIMARY KEY column aliases the rowid, so an ID is assigned
            // automatically when an insert leaves it out.
            sql += @"CREATE TABLE tabCustomAlertTone(
    ID INTEGER PRIMARY KEY,
    ToneAlias VARCHAR (32),
    SourceFileName VARCHAR (256),
    ToneFileName VARCHAR (32)
);" + Environment.NewLine;
            var sqlcomment = "update tabRingModeSettingPPS set time=2,VibIntervalOnTime=2,isVoiceStartStopRing=0; add tabCustomAlertTone";

            sql += "Update tabDBVersion set MainVersion='1',SubVersion='4',Comment='" + sqlcomment + "';" + Environment.NewLine;
            sql += Environment.NewLine;
            sql += "Commit;";

            sqldb.ExeNonQuery(sql);
            return true;
        }
    }
}
