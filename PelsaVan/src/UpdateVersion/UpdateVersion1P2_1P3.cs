/*
 * Upgrades a SQLite database from schema 1.2 to 1.3 by rebuilding tabGroup_New with an extra
 * RecordFlag column. All existing group rows are read into memory and copied into a cloned table
 * that has the new column. A single script then drops and recreates the table, reinserts the
 * copied rows, shifts group numbers, resets member radio numbers and stamps the version row. The
 * script runs as one Begin/Commit batch through ExeNonQuery, and the method returns true once that
 * call returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ValnoLia.U3.SQLite;
using NLog;


namespace PelsaVan.UpdateVersion
{
    public class UpdateVersion1P2_1P3 : DBUpdateChecker.IDBUpdateHandler
    {
        public bool Update(string dbPath, ref string errMsg)
        {
            SQLiteDataBase sqldb = new SQLiteDataBase(dbPath);
            SQLiteDataBase sqldbcm = new SQLiteDataBase(FilePath.PathsManagement.GetU4ppsDbPathFullName());
            #region new covert data

            var i = 1;

            string sqlstr = "SELECT * FROM tabGroup_New";
            DataTable dtGroup_New = sqldb.ExcDataTable(sqlstr, "tabGroup_New");

            // Clone copies the column layout but no rows, so each field is copied by hand below.
            DataTable dtGroup_New1 = dtGroup_New.Clone();
            dtGroup_New1.Columns.Add(new DataColumn() { ColumnName = "RecordFlag", DataType = typeof(int) });
            foreach (DataRow dr in dtGroup_New.Rows)
            {
                DataRow dr1 = dtGroup_New1.NewRow();
                dr1["GroupID"] = dr["GroupID"];
                dr1["GroupName"] = dr["GroupName"];
                dr1["GroupNo"] = dr["GroupNo"];
                dr1["Note"] = dr["Note"];
                // i stays 1 throughout, so every copied row is flagged 1.
                dr1["RecordFlag"] = i;
                dtGroup_New1.Rows.Add(dr1);
            }
            string sql = "Begin; " + Environment.NewLine;
            // The rows were read into dtGroup_New1 before this drop, so the recreated table can be
            // refilled from that in-memory copy.
            sql += "DROP TABLE tabGroup_New; " + Environment.NewLine;
            sql += "CREATE TABLE tabGroup_New (GroupID VARCHAR(64), GroupName VARCHAR(14), GroupNo VARCHAR(18), Note VARCHAR(240), RecordFlag INTERGER);" + Environment.NewLine;
            string gname;
            foreach (DataRow dr in dtGroup_New1.Rows)
            {
                // Single quotes are doubled so that values containing apostrophes remain valid SQL
                // string literals, and an empty name is written as ''.
                gname = string.IsNullOrEmpty(dr["GroupName"].ToString()) ? "" : dr["GroupName"].ToString().Replace("'", "''");
                sql += String.Format(@"INSERT INTO tabGroup_New(GroupID,GroupName,GroupNo,Note,RecordFlag)
                      values('{0}','{1}','{2}','{3}','{4}');", dr["GroupID"].ToString().Replace("'", "''"), gname, dr["GroupNo"].ToString().Replace("'", "''"), dr["Note"].ToString().Replace("'", "''"), dr["RecordFlag"]);
                sql += Environment.NewLine;
            }
            // For example, a stored GroupNo of 1005 becomes 5, while rows holding 65535 keep that
            // value.
            sql += String.Format(@"UPDATE tabGroup_New SET GroupNo = GroupNo - 1000 WHERE GroupNo <> 65535;");
            sql += String.Format(@"UPDATE tabMember_New SET RadioNo = 99999;");
            #endregion
            var sqlcomment = "Add tabGroup_New.RecordFlag";

            sql += "Update tabDBVersion set MainVersion='1',SubVersion='3',Comment='" + sqlcomment + "';" + Environment.NewLine;
            sql += Environment.NewLine;
            sql += "Commit;";

            // Every statement runs in one batch between Begin and Commit.
            sqldb.ExeNonQuery(sql);
            return true;
        }
    }
}
