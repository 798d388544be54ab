/*
 * Moves a SQLite database from version 2.0 to 2.1 by rebuilding tabOutRangeSetting with an extra
 * inRangeCheckTime column. Update reads every existing row into a DataTable and copies each one
 * into a clone that has the new column set to 5. It then builds one Begin/Commit script that drops
 * and recreates the table, reinserts the copied rows as quoted literals, resets the timing values
 * of one tabTwoToneSignaling row and writes the new version. The rows must be read before the
 * script runs, because the DROP removes them. The script goes to ExeNonQuery in one call.
 */
using System;
using System.Data;
using System.Linq;
using PelsaVan.FilePath;
using ValnoLia.U3.SQLite;

namespace PelsaVan.UpdateVersion
{
	public class UpdateVersion2P0_2P1 : DBUpdateChecker.IDBUpdateHandler
	{


		#region IDBUpdateHandler 成员
		public bool Update(string dbPath, ref string errMsg)
		{
			SQLiteDataBase uDB = new SQLiteDataBase(dbPath);
			SQLiteDataBase cli_db = new SQLiteDataBase(PathsManagement.GetU4ppsDbPathFullName());

			#region ---- tabOutRangeSetting 增加字段--inRangeCheckTime ----
			int newFieldValue = 5;
			string strSql = "SELECT * FROM tabOutRangeSetting";
			DataTable dt = uDB.ExcDataTable(strSql, "tabOutRangeSetting");
			// Clone copies only the column layout and no rows, so dt2 has dt's columns plus
			// inRangeCheckTime at the end.
			DataTable dt2 = dt.Clone();
			dt2.Columns.Add(new DataColumn() { ColumnName = "inRangeCheckTime", DataType = typeof(int) });
			foreach (DataRow item in dt.Rows)
			{
				DataRow dr = dt2.NewRow();
				// Copies the nine old columns by name. If the old table lacks any of these names,
				// the DataRow indexer throws before any SQL is built or run.
				dr["outRangeCheckTimer"] = item["outRangeCheckTimer"];
				dr["inRangeRssi"] = item["inRangeRssi"];
				dr["inRangeBER"] = item["inRangeBER"];
				dr["outRangeCheckCount"] = item["outRangeCheckCount"];
				dr["openRfTimer"] = item["openRfTimer"];
				dr["closeRfTimer"] = item["closeRfTimer"];
				dr["AlertRepeatedly"] = item["AlertRepeatedly"];
				dr["AlertDuration"] = item["AlertDuration"];
				dr["AlertInterval"] = item["AlertInterval"];
				// Every migrated row gets 5, which is the same value as the DEFAULT in the new
				// CREATE TABLE.
				dr["inRangeCheckTime"] = newFieldValue;
				dt2.Rows.Add(dr);
			}
			#endregion


			#region ---- tabDBVersion 2.0 to 2.1 ----
			string updateSql = "Begin; " + Environment.NewLine;
			// After this DROP, the rows held in dt2 are the only copy of the old settings that the
			// script can reinsert.
			updateSql += "DROP TABLE tabOutRangeSetting; " + Environment.NewLine;
			updateSql += "CREATE TABLE tabOutRangeSetting(\r\n    outRangeCheckTimer INTEGER NOT NULL DEFAULT 45,\r\n    inRangeRssi        INTEGER NOT NULL,\r\n    inRangeBER \t\t     INTEGER NOT NULL,\r\n    outRangeCheckCount INTEGER NOT NULL,\r\n    openRfTimer        INTEGER default 30 NOT NULL,\r\n    closeRfTimer       INTEGER default 30 NOT NULL,\r\n    AlertRepeatedly    INTEGER  NOT NULL,\r\n    AlertDuration      INTEGER NOT NULL,\r\n    AlertInterval      INTEGER NOT NULL,\r\n    inRangeCheckTime INTEGER default 5 NOT NULL\r\n);" +
						Environment.NewLine;
			if (dt2 != null)
			{
				foreach (DataRow drTwoToneSignaling in dt2.Rows)
				{
					// Each value is quoted as text. SQLite's INTEGER affinity stores numeric text
					// such as '45' as the integer 45.
					updateSql += String.Format(@"INSERT INTO tabOutRangeSetting(outRangeCheckTimer,inRangeRssi,inRangeBER,outRangeCheckCount,openRfTimer,closeRfTimer,AlertRepeatedly,AlertDuration,AlertInterval,inRangeCheckTime)
                                          values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}');",
						SqlText(drTwoToneSignaling["outRangeCheckTimer"]),
						SqlText(drTwoToneSignaling["inRangeRssi"]),
						SqlText(drTwoToneSignaling["inRangeBER"]),
						SqlText(drTwoToneSignaling["outRangeCheckCount"]),
						SqlText(drTwoToneSignaling["openRfTimer"]),
						SqlText(drTwoToneSignaling["closeRfTimer"]),
						SqlText(drTwoToneSignaling["AlertRepeatedly"]),
						SqlText(drTwoToneSignaling["AlertDuration"]),
						SqlText(drTwoToneSignaling["AlertInterval"]),
						SqlText(drTwoToneSignaling["inRangeCheckTime"]));
					updateSql += Environment.NewLine;
				}
			}

			// Sets fixed timing values only on the row whose ID is '000000000000'. If that row is
			// absent, the statement changes nothing.
			updateSql += string.Format("UPDATE tabTwoToneSignaling SET Pretime=600,Tone1TxDuration=1000,Gap1TxDuration=0,Tone2TxDuration=3000,Gap2TxDuration=0,LongToneDuration=8000,LongToneTxGap=0,LongToneRxTmout=6000,SignallingActivityTimeout=200,RxTimeout=1500,FreqSetID=1 WHERE ID='000000000000';");

			string desc = String.Format("add inRangeCheckTime into tabOutRangeSetting;");
			updateSql += "Update tabDBVersion set MainVersion='2',SubVersion='1',Comment='" + desc + "';" +
					   Environment.NewLine;
			updateSql += Environment.NewLine + "Commit;";
			uDB.ExeNonQuery(updateSql);
			#endregion

			return true;

		}




		#endregion

		/// <summary>
		/// Turns any value into text and doubles each single quote, so a'b becomes a''b and stays
		/// inside its '...' literal.
		/// </summary>
		private static string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		/// <summary>
		/// Runs a Begin/Commit script statement by statement. A fragment is joined to the one
		/// before it unless its first 11 characters contain a statement keyword. Statements opening
		/// with begin or commit are dropped, and any failure from ExeNonQuery is rethrown.
		/// </summary>
		private void ExeNonQueryByStatement(string sql, SQLiteDataBase db)
		{
			string[] sqlArr = sql.Split(new char[] { ';' });
			if (db == null)
			{
				return;
			}
			for (int i = 0; i < sqlArr.Length; i++)
			{
				string s = sqlArr[i];
				bool flag = false;
				for (int j = 1; (i + j) < sqlArr.Length && !flag; j++)
				{
					string nextStr = sqlArr[i + j];
					string cut_next_s = nextStr.Substring(0, nextStr.Length > 11 ? 11 : nextStr.Length).ToLower();
					if (cut_next_s.Contains("commit") ||
						cut_next_s.Contains("insert") ||
						cut_next_s.Contains("update") ||
						cut_next_s.Contains("delete") ||
						cut_next_s.Contains("create") ||
						cut_next_s.Contains("drop") ||
						cut_next_s.Contains("select") ||
						cut_next_s.Contains("begin"))
					{
						flag = true;
						i = i + j - 1;
					}
					else
					{
						s = s + ";" + sqlArr[i + j];
					}
				}

				string cut_s = s.Substring(0, s.Length > 8 ? 8 : s.Length).ToLower();

				if (cut_s.Contains("begin") ||
					cut_s.Contains("commit"))
				{
					continue;
				}

				try
				{
					db.ExeNonQuery(s);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}


	}
}
