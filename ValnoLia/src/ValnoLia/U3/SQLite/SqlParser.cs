/*
 * Turns a SQLite CREATE TABLE statement into a SQLiteTable holding its name, fields and primary
 * key. ParseSQLiteTable splits the text at the first "(". The head gives the table name, and the
 * rest goes to the column parser. Commas inside "--" remarks and inside nested parentheses are
 * first rewritten to "$_$", so the column text can be cut at each remaining comma. Each chunk
 * becomes a SQLiteField, and "$_$" is turned back into "," in types, remarks and key lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
namespace ValnoLia.U3.SQLite
{
	public class SqlParser
	{

		public SQLiteTable ParseSQLiteTable(string sql)
		{
			SQLiteTable sqliteTable = new SQLiteTable();

			//清除 造成linux和windows换行不一致 导致无法识别column的情况
			sql = sql.Replace("\r", "");
			// The head is everything before the first "("; the column text runs from that "(" to
			// the end of the string, and the column parser removes the outer parentheses itself.
			int firstParenthese = sql.IndexOf("(");

			int lastParenthese = sql.LastIndexOf(")");

			string txt_head = sql.Substring(0, firstParenthese);

			string txt_columns = sql.Substring(firstParenthese, sql.Length - txt_head.Length);

			// Newlines are dropped so the head splits into words on spaces only.
			ParseSQLiteCreateTableHead(sqliteTable, txt_head.Trim().Replace("\n", ""));
			ParseSQLiteCreateTableColumns(sqliteTable, txt_columns);

			return sqliteTable;
		}

		private void ParseSQLiteCreateTableHead(SQLiteTable st, string txt_head)
		{
			txt_head = SqlParserTools.TrimStartAndEnd(txt_head);
			string[] txt_head_array = SqlParserTools.Split(txt_head, " ");

			// The last word of the head is the name, so both "CREATE TABLE users" and "CREATE
			// TABLE IF NOT EXISTS users" give "users".
			st.TableName = txt_head_array[txt_head_array.Length - 1];
		}

		private void ParseSQLiteCreateTableColumns(SQLiteTable st, string columns)
		{
			string txt_columns = columns;

			txt_columns = txt_columns.Replace("\t", " ");
			int firstParenthese = txt_columns.IndexOf("(");

			// Removes the opening parenthesis of the column list; the cut at the last ")" below
			// removes its closing one.
			txt_columns = txt_columns.Substring(firstParenthese + "(".Length, (txt_columns.Length - firstParenthese - "(".Length));

			int lastParenthese = txt_columns.LastIndexOf(")");
			txt_columns = txt_columns.Substring(0, lastParenthese);

			// Commas in remarks are hidden first, so "id int, -- a, b" still splits into one
			// column.
			txt_columns = ReplaceComma(txt_columns, "--");
			// Commas inside parentheses become "$_$" as well, so that a type such as decimal(10,2)
			// or a PRIMARY KEY(a,b) stays one chunk.
			StringBuilder inParentheses = new StringBuilder();
			// The outer parentheses are already gone, so depth > 0 means the comma sits inside a
			// type or a constraint list.
			int depth = 0;
			foreach (char c in txt_columns)
			{
				if (c == '(') depth++;
				if (c == ')') depth--;
				inParentheses.Append(c == ',' && depth > 0 ? "$_$" : c.ToString());
			}
			txt_columns = inParentheses.ToString();

			while (txt_columns.Length > 0)
			{
				int firstComma = txt_columns.IndexOf(",");
				string curTxt = "";
				if (firstComma >= 0)
				{
					// The chunk keeps its trailing comma; ParseSQLiteField removes commas later.
					curTxt = txt_columns.Substring(0, firstComma + 1);
					txt_columns = txt_columns.Substring(curTxt.Length, txt_columns.Length - curTxt.Length);
				}
				else//最后一个column的情况 没有","
				{
					curTxt = txt_columns;
					txt_columns = "";
				}

				// On the first UNIQUE(...), FOREIGN KEY or PRIMARY KEY(...) chunk the method returns,
				// so no column after it is added; a PRIMARY KEY(...) chunk names the table's key. A
				// column declared UNIQUE or PRIMARY KEY itself is a column.
				if (Regex.IsMatch(curTxt, @"unique\s*\(", RegexOptions.IgnoreCase))
				{//不处理 唯一
					return;
				}
				if (curTxt.ToLower().IndexOf("foreign key") >= 0)
				{
					return;
				}
				if (Regex.IsMatch(curTxt, @"primary\s+key\s*\(", RegexOptions.IgnoreCase))
				{
					ParsePrimartKey(st, curTxt);
					return;
				}
				// A column's "--" remark follows its comma, so it begins the remaining text. If
				// the remark comes before the next comma, or no comma is left, the text up to and
				// including the next newline is moved into this chunk, so the remark belongs to
				// this column.
				if (txt_columns.IndexOf("--") >= 0)//有注释
				{
					if (txt_columns.IndexOf("--") < txt_columns.IndexOf(",") || txt_columns.IndexOf(",") < 0)
					{
						int firstEnter = txt_columns.IndexOf("\n");
						string curTxt1 = txt_columns.Substring(0, firstEnter + 1);
						curTxt += curTxt1;
						txt_columns = txt_columns.Substring(firstEnter + 1, txt_columns.Length - curTxt1.Length);
					}
				}

				SQLiteField sf = new SQLiteField();
				sf.TableName = st.TableName;
				ParseSQLiteField(sf, curTxt);
				st.FieldList.Add(sf);
				// For example, "id INTEGER PRIMARY KEY," makes "id" the table's key.
				if (curTxt.ToLower().IndexOf("primary key") >= 0)
					st.PrimaryKey = sf.FieldName;
			}
		}

		private static string ReplaceComma(string txt_columns, string sign)
		{
			// Each span runs from a sign to the next newline, or to the end of the text. Replace
			// acts on the whole text, so every identical span changes too.
			int firstSign = txt_columns.IndexOf(sign, StringComparison.InvariantCultureIgnoreCase);
			List<string> commaStrList = new List<string>();
			int lastSign = 0;
			while (firstSign >= 0)
			{
				lastSign = txt_columns.IndexOf("\n", firstSign);
				if (lastSign >= 0)
					commaStrList.Add(txt_columns.Substring(firstSign, lastSign - firstSign));
				else
					commaStrList.Add(txt_columns.Substring(firstSign, txt_columns.Length - firstSign));
				if (lastSign >= 0)
					firstSign = txt_columns.IndexOf(sign, lastSign + 1);
				else
					break;
			}
			foreach (string commaStr in commaStrList)
			{
				string newStr = commaStr.Replace(",", "$_$");
				txt_columns = txt_columns.Replace(commaStr, newStr);
			}
			return txt_columns;
		}

		private int ParsePrimartKey(SQLiteTable st, string txt)
		{
			int first = txt.IndexOf("(");
			int last = txt.IndexOf(")");

			if (first < 0 || last < 0)
			{
				st.PrimaryKey = "";
				return 1;
			}
			else
			{
				// Takes the text between the first "(" and the first ")", so "PRIMARY KEY(a$_$b)"
				// gives "a,b". The return value is 1 when a parenthesis is missing and 2
				// otherwise.
				string priKey = txt.Substring(first + "(".Length, (last - first - ")".Length)).Replace("\n", "").Trim();
				st.PrimaryKey = priKey.Replace("$_$", ",");
				return 2;
			}
		}

		private void ParseSQLiteField(SQLiteField sf, string txt)
		{
			string tempTxt = txt;
			string remark = "";
			int firstSign = tempTxt.IndexOf("--");
			int lastSign = 0;
			// Each remark is cut out of tempTxt, and its text after "--" is added to Remark,
			// ending in ";".
			while (firstSign >= 0)
			{
				lastSign = tempTxt.IndexOf("\n", firstSign);
				if (lastSign > firstSign)
				{
					remark = tempTxt.Substring(firstSign, lastSign - firstSign + 1);
				}
				else
				{
					remark = tempTxt.Substring(firstSign);
				}
				tempTxt = tempTxt.Replace(remark, "");
				sf.Remark += (lastSign > firstSign ? remark.Substring(2, lastSign - firstSign - 2) : remark.Substring(2)) + ";";
				firstSign = tempTxt.IndexOf("--");
			}
			// Remark is still empty only when the text had no "--", and then remark is "" as well.
			if (string.IsNullOrEmpty(sf.Remark))
			{
				sf.Remark = remark;
			}
			else
			{
				sf.Remark = sf.Remark.Substring(0, sf.Remark.Length - 1);
				sf.Remark = sf.Remark.Replace("$_$", ",");
			}

			while (tempTxt.IndexOf("\n") >= 0)
			{
				tempTxt = tempTxt.Replace("\n", "");
			}
			tempTxt = SqlParserTools.TrimStartAndEnd(tempTxt);
			tempTxt = tempTxt.Replace(",", "");
			// For example, "price decimal(10$_$2) NOT NULL DEFAULT 0" gives name "price", type
			// "decimal(10,2)" and default "0".
			string[] fieldNameType = SqlParserTools.Split(tempTxt, " ");

			sf.FieldName = fieldNameType[0].Trim();
			if (fieldNameType.Length > 1)
				sf.Type = fieldNameType[1].Replace("$_$", ",");
			else
				sf.Type = "";

			if (txt.ToLower().IndexOf("not null") >= 0)
				sf.NotNull = true;

			sf.Default = "";
			// The default is only the single word that follows DEFAULT.
			for (int i = 0; i < fieldNameType.Length; i++)
			{
				if (fieldNameType[i].ToLower() == "default")
					sf.Default = fieldNameType[i + 1];
			}
		}
	}
}
