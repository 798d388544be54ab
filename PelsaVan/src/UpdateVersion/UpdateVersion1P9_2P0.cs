/*
 * Moves a SQLite database from version 1.9 to 2.0. Update first deletes the per-channel voice
 * files in a folder derived from the database path. It then builds one Begin/Commit script that
 * creates and seeds tabDateTimeSetting, adds rows 848 and 849 to three function tables, empties
 * tabKnobChAnnouncement and writes the new version. The whole script goes to ExeNonQuery in a
 * single call. ExeNonQueryByStatement can instead run such a script one statement at a time.
 */
using System;
using System.IO;
using System.Linq;
using PelsaVan.FilePath;
using ValnoLia.U3.SQLite;

namespace PelsaVan.UpdateVersion
{
	public class UpdateVersion1P9_2P0 : DBUpdateChecker.IDBUpdateHandler
	{


		#region IDBUpdateHandler 成员

		public bool Update(string dbPath, ref string errMsg)
		{
			SQLiteDataBase uDB = new SQLiteDataBase(dbPath);
			SQLiteDataBase cli_db = new SQLiteDataBase(PathsManagement.GetU4ppsDbPathFullName());
			#region ---- tabDBVersion 1.9 to 2.0 ----
			string updateSql = "Begin; " + Environment.NewLine;
			updateSql += "CREATE TABLE tabDateTimeSetting ( \r\n    date_format INT NOT NULL, -- MMDDYYYY = 0, DDMMYYYY = 1, YYYYMMDD = 2\r\n    hour_format INT NOT NULL  -- 12 Hours = 0, 24 Hours = 1\r\n);" +
						"\r\nINSERT INTO tabDateTimeSetting VALUES(1,1);" + Environment.NewLine;
			updateSql += "INSERT INTO tabFunctionList VALUES(848,1);" + Environment.NewLine;
			updateSql += "INSERT INTO tabLeaderFunctionList VALUES(848,1);" + Environment.NewLine;
			updateSql += "INSERT INTO tabMemberFunctionList VALUES(848,1);" + Environment.NewLine;
			updateSql += "INSERT INTO tabFunctionList VALUES(849,1);" + Environment.NewLine;
			updateSql += "INSERT INTO tabLeaderFunctionList VALUES(849,1);" + Environment.NewLine;
			updateSql += "INSERT INTO tabMemberFunctionList VALUES(849,1);" + Environment.NewLine;
			updateSql += "DELETE FROM tabKnobChAnnouncement;" + Environment.NewLine;
			// The voice folder is the database path with ".db" removed, so C:\data\radio.db gives
			// C:\data\radio.
			string voiceDir = dbPath.Replace(".db", "");
			// Covers i = 0 to 62. For i = 4 it deletes 4.wav and G4-ChVoice-005.dat, because the
			// .dat number is i+1 padded to three digits. File.Delete does not throw for a file
			// that does not exist.
			for (int i = 0; i < 63; i++)
			{
				// del wav file
				string wavName = $"{voiceDir}\\{i}.wav";
				System.IO.File.Delete(wavName);
				// del dat file
				string datName = string.Format("G4-ChVoice-{0}.dat", (i+1).ToString().PadLeft(3, '0'));
				string datPath = voiceDir + "\\" + datName;
				System.IO.File.Delete(datPath);
			}

			string desc = String.Format("add tabDateTimeSetting;");
			// desc is placed between single quotes without escaping, so it must not contain a
			// quote.
			updateSql += "Update tabDBVersion set MainVersion='2',SubVersion='0',Comment='" + desc + "';" + Environment.NewLine;
			updateSql += Environment.NewLine + "Commit;";
			uDB.ExeNonQuery(updateSql);
			#endregion

			return true;

		}




		#endregion
		/// <summary>
		/// Splits the script on ';' and rejoins fragments until the next one has a SQL keyword in
		/// its first 11 characters, so a semicolon inside a statement stays with that statement. A
		/// statement whose first 8 characters hold begin or commit is skipped, and each other
		/// statement gets its own ExeNonQuery call.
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
						// Setting i to i+j-1 makes the loop's i++ land on the fragment that starts
						// the next statement.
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
