/*
 * Runs SQL against SQLite through SQLiteDataBase, opening a new connection for each call and
 * closing it in a finally block. ExeNonQuery and ExcDataTable both reject empty connection or SQL
 * text before connecting. ExeNonQueryByStatement splits a script on semicolons and rejoins the
 * pieces that do not begin a recognised statement. It skips BEGIN and COMMIT and sends each
 * remaining statement through ExeNonQuery.
 */
using System.Data;

using ValnoLia.U3.SQLite;
using System;
namespace PelsaVan.DataRepository
{
    /// <summary>
    /// SQLite 数据库
    /// </summary>
    public partial class SQLiteDataRepository : IDataRepository
    {
        private string connString = "";
        /// <summary>
        /// The base getter ignores connString and always returns an empty string. As a result, both
        /// query methods throw unless a derived class overrides this property.
        /// </summary>
        public virtual string ConnString
        {
            get
            {
                return string.Empty;
            }
            protected set
            {
                connString = value;
            }
        }
        /// <summary>
        /// 执行数据库命令
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool ExeNonQuery(string sql)
        {
            if (ConnString == "")
                throw new Exception("数据库连接错误");
            if (sql == "")
                throw new Exception("sql语句为空");



            SQLiteDataBase db = null;
            try
            {
                db = new SQLiteDataBase(ConnString);
                db.ExeNonQuery(sql);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

                // db stays null if the SQLiteDataBase constructor threw, so the null check keeps
                // the finally block from failing in that case.
                if (db != null && db.State == ConnectionState.Open)
                {
                    db.Close();
                }
            }

            return true;
        }


        public DataTable ExcDataTable(string sql)
        {
            if (ConnString == "")
                throw new Exception("数据库连接错误");
            if (sql == "")
                throw new Exception("sql语句为空");
            SQLiteDataBase db = null;
            DataTable tTable = null;
            try
            {
                db = new SQLiteDataBase(ConnString);
                tTable = db.ExcDataTable(sql, "");

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

                if (db != null && db.State == ConnectionState.Open)
                {
                    db.Close();
                }
            }

            return tTable;
        }
        public void ExeNonQueryByStatement(string sql)
        {
            // RemoveEmptyEntries drops empty pieces, for example after a trailing semicolon.
            // Pieces that are only whitespace are kept.
            string[] sqls = sql.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < sqls.Length; i++)
            {
                string s = sqls[i];
                bool finished = false;
                //未完成判断
                for (int j = 1; i + j < sqls.Length && !finished; j++)
                {
                    string temp = sqls[i + j];
                    string first = temp.Substring(0, temp.Length > 11 ? 11 : temp.Length).ToLower();
                    if (first.Contains("commit") || first.Contains("insert")
                        || first.Contains("update") || first.Contains("delete")
                        || first.Contains("create") || first.Contains("drop")
                        || first.Contains("select") || first.Contains("begin")
                        || first.Contains("--"))
                    {
                        finished = true;
                        // Moves i to the piece just before the next statement, so the outer i++
                        // lands on it. In the example, i becomes 0 + 2 - 1 = 1, and the next pass
                        // starts at 2.
                        i = i + j - 1;
                    }
                    else
                    {
                        s = s + ";" + sqls[i + j];
                    }
                }
                if (!finished)
                {
                    // When no later piece starts a statement, every remaining piece has been
                    // merged into s. Setting i to the last index makes this the final pass.
                    i = sqls.Length - 1;
                }
                string first2 = s.Substring(0, s.Length > 8 ? 8 : s.Length).ToLower();
                // Transaction markers are not executed, so each statement runs by itself on its
                // own connection.
                if (first2.Contains("begin") || first2.Contains("commit"))
                {
                    continue;
                }
                else
                {
                    try
                    {
                        // A failure stops the loop. Statements already run are not undone here.
                        ExeNonQuery(s);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }

                }

            }
        }
    }
}
