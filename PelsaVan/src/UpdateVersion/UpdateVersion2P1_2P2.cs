/*
 * Moves a SQLite database from version 2.1 to 2.2 by rebuilding tabRingModeSettingPPS with four
 * alert columns. Update copies every existing row into a cloned DataTable that fills the new
 * columns with fixed values. It then builds one Begin/Commit script that drops and recreates the
 * table and reinserts the rows with their ids. The script also adds FunctionID 151 to
 * tabFunctionList and tabMemberFunctionList, but only where a query shows it missing, so that row
 * is not duplicated. Finally the script writes the new version and is passed to ExeNonQuery in one
 * call.
 */
using System;
using System.Data;
using System.Linq;
using ValnoLia.U3.SQLite;
using PelsaVan.FilePath;

namespace PelsaVan.UpdateVersion
{
	public class UpdateVersion2P1_2P2 : DBUpdateChecker.IDBUpdateHandler
	{

		#region IDBUpdateHandler 成员

		public bool Update(string dbPath, ref string errMsg)
		{
			SQLiteDataBase uDB = new SQLiteDataBase(dbPath);
			SQLiteDataBase cli_db = new SQLiteDataBase(PathsManagement.GetU4ppsDbPathFullName());

			#region ---- tabRingModeSettingPPS 增加字段 ----
			int TwoToneAlertType = 0;
			int TwoToneAlertDuration = 2000;
			int FiveToneMdcAlertDuration = 2000;
			int DigitalAlertDuration = 2000;
			string strSql = "SELECT * FROM tabRingModeSettingPPS";
			DataTable dt = uDB.ExcDataTable(strSql, "tabRingModeSettingPPS");
			DataTable dt2 = dt.Clone();
			// The four new columns come after the nine copied ones in dt2, in the same order as in
			// the INSERT below.
			dt2.Columns.Add(new DataColumn() { ColumnName = "TwoToneAlertType", DataType = typeof(int) });
			dt2.Columns.Add(new DataColumn() { ColumnName = "TwoToneAlertDuration", DataType = typeof(int) });
			dt2.Columns.Add(new DataColumn() { ColumnName = "FiveToneMdcAlertDuration", DataType = typeof(int) });
			dt2.Columns.Add(new DataColumn() { ColumnName = "DigitalAlertDuration", DataType = typeof(int) });
			foreach (DataRow item in dt.Rows)
			{
				DataRow dr = dt2.NewRow();
				// The old id is kept because the recreated id column is PRIMARY KEY UNIQUE. A
				// duplicate id would make its INSERT fail.
				dr["id"] = item["id"];
				dr["isOn"] = item["isOn"];
				dr["mode"] = item["mode"];
				dr["time"] = item["time"];
				dr["IntervalTime"] = item["IntervalTime"];
				dr["IsVibInterval"] = item["IsVibInterval"];
				dr["VibIntervalOnTime"] = item["VibIntervalOnTime"];
				dr["VibIntervalOffTime"] = item["VibIntervalOffTime"];
				dr["isVoiceStartStopRing"] = item["isVoiceStartStopRing"];
				// Migrated rows get 0, 2000, 2000 and 2000. For TwoToneAlertDuration and
				// FiveToneMdcAlertDuration these differ from the column defaults of 3000 and 1000,
				// which apply only to later inserts that omit the value.
				dr["TwoToneAlertType"] = TwoToneAlertType;
				dr["TwoToneAlertDuration"] = TwoToneAlertDuration;
				dr["FiveToneMdcAlertDuration"] = FiveToneMdcAlertDuration;
				dr["DigitalAlertDuration"] = DigitalAlertDuration;
				dt2.Rows.Add(dr);
			}
			#endregion


			#region ---- tabDBVersion 2.1 to 2.2 ----
			string updateSql = "Begin; " + Environment.NewLine;
			// Dropping the table before the rows are captured would lose them. They are read into
			// dt2 first for that reason.
			updateSql += "DROP TABLE tabRingModeSettingPPS; " + Environment.NewLine;
			updateSql += "CREATE TABLE tabRingModeSettingPPS(\r\n    id INTEGER PRIMARY KEY UNIQUE,\r\n    isOn INTEGER NOT NULL DEFAULT '0',\r\n    mode INTEGER NOT NULL DEFAULT '0',\r\n    time INTEGER NOT NULL DEFAULT '2',\r\n    IntervalTime INTEGER NOT NULL DEFAULT '1',\r\n    IsVibInterval INTEGER NOT NULL DEFAULT '0',\r\n    VibIntervalOnTime INTEGER NOT NULL DEFAULT '1',\r\n    VibIntervalOffTime INTEGER NOT NULL DEFAULT '1',\r\n    isVoiceStartStopRing INTEGER NOT NULL DEFAULT '0',\r\n    TwoToneAlertType SMALLINT NOT NULL DEFAULT '0', -- 0 - By Tone, 1 - By Length\r\n    TwoToneAlertDuration INTEGER NOT NULL DEFAULT '3000', -- 1000 ~ 4000 msec \r\n    FiveToneMdcAlertDuration INTEGER NOT NULL DEFAULT '1000', -- 500, 1000, 1500, 2000 msec \r\n    DigitalAlertDuration INTEGER NOT NULL DEFAULT '2000' -- 1000 ~ 4000 msec \r\n);" +
						Environment.NewLine;
			if (dt2 != null)
			{
				foreach (DataRow drTwoToneSignaling in dt2.Rows)
				{
					// Thirteen placeholders, {0} to {12}, map in order to the thirteen columns.
					// Each value is escaped by SqlText and quoted, and INTEGER affinity turns
					// numeric text back into integers.
					updateSql += String.Format(@"INSERT INTO tabRingModeSettingPPS(id,isOn,mode,time,IntervalTime,IsVibInterval,VibIntervalOnTime,VibIntervalOffTime,isVoiceStartStopRing,TwoToneAlertType,TwoToneAlertDuration,FiveToneMdcAlertDuration,DigitalAlertDuration)
                                          values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}');",
						SqlText(drTwoToneSignaling["id"]),
						SqlText(drTwoToneSignaling["isOn"]),
						SqlText(drTwoToneSignaling["mode"]),
						SqlText(drTwoToneSignaling["time"]),
						SqlText(drTwoToneSignaling["IntervalTime"]),
						SqlText(drTwoToneSignaling["IsVibInterval"]),
						SqlText(drTwoToneSignaling["VibIntervalOnTime"]),
						SqlText(drTwoToneSignaling["VibIntervalOffTime"]),
						SqlText(drTwoToneSignaling["isVoiceStartStopRing"]),
						SqlText(drTwoToneSignaling["TwoToneAlertType"]),
						SqlText(drTwoToneSignaling["TwoToneAlertDuration"]),
						SqlText(drTwoToneSignaling["FiveToneMdcAlertDuration"]),
						SqlText(drTwoToneSignaling["DigitalAlertDuration"]));
					updateSql += Environment.NewLine;
				}
			}
			// add no channel disconn(low battery disconn) func id to  tabFunctionList
			string strSql2 = "SELECT * FROM tabFunctionList";
			DataTable dt_tabFunctionList = uDB.ExcDataTable(strSql2, "tabFunctionList");
			// DataTable.Select runs the filter on the rows already read into memory and returns an
			// empty array when no row has FunctionID 151. In that case the insert is appended.
			var rows2 = dt_tabFunctionList.Select("FunctionID=151");
			if (rows2 == null || rows2.Length <= 0)
			{
				// No line break follows this INSERT. The ';' still ends the statement, so the next
				// statement can follow on the same line.
				updateSql += "INSERT INTO tabFunctionList(FunctionID,Enable) VALUES('151','1');";
			}
			// add no channel disconn(low battery disconn) func id to  tabMemberFunctionList
			string strSql3 = "SELECT * FROM tabMemberFunctionList";
			DataTable dt_tabMemberFunctionList = uDB.ExcDataTable(strSql3, "tabMemberFunctionList");
			var rows3 = dt_tabMemberFunctionList.Select("FunctionID=151");
			// The check is made separately for the member table, so each of the two tables gets
			// the row only where it lacks it.
			if (rows3 == null || rows3.Length <= 0)
			{
				updateSql += "INSERT INTO tabMemberFunctionList(FunctionID,Enable) VALUES('151','1');";
			}

			string desc = String.Format("add TwoToneAlertType,TwoToneAlertDuration,FiveToneMdcAlertDuration,DigitalAlertDuration into tabAlertModeSetting;");
			updateSql += "Update tabDBVersion set MainVersion='2',SubVersion='2',Comment='" + desc + "';" +
					   Environment.NewLine;
			updateSql += Environment.NewLine + "Commit;";
			// All statements, including the conditional inserts, are sent together in this one
			// call.
			uDB.ExeNonQuery(updateSql);
			#endregion

			return true;

		}




		#endregion

		/// <summary>
		/// Convert.ToString gives the text of the value, and Replace doubles its quotes, e.g. x'y
		/// becomes x''y.
		/// </summary>
		private static string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		/// <summary>
		/// Each ';' fragment is merged with the statement before it until a fragment shows a
		/// keyword in its first 11 characters. Begin and commit statements are skipped, and the
		/// others run one by one on the given database. A null database makes it return without
		/// running anything.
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
