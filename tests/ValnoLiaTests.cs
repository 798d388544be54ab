/*
 * Exercises the SQLite data layer on a small database that NewDb builds inside a TempFolder.
 * SQLiteDB runs raw SQL and reports errors, SQLiteDataBase queries and saves a DataTable's row
 * states, SQLiteStruct reads the schema back, ParamBuffer holds tables in its shared instance, and
 * SQLiteAES seals database files in place. Each test works in its own folder; only
 * ParamBuffer.Instance outlives a test, so it is closed at the end.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Raldafen.SQLite;
using ValnoLia.U3.DataLayer;
using ValnoLia.U3.SQLite;
using Xunit;

namespace Tests
{
    public class ValnoLiaTests
    {
        private const string Schema =
            "CREATE TABLE tabUser (\n" +
            "  ID integer NOT NULL, -- key, numbered\n" +
            "  Name varchar(20) DEFAULT 'x', -- user name\n" +
            "  Level int,\n" +
            "  PRIMARY KEY(ID)\n" +
            ")";

        /// <summary>
        /// Writes t.db with the Schema table and three rows: IDs 1, 2 and 3 with Level 3, NULL and
        /// 1, so the row with ID 2 has a NULL column. The SQLiteDB is disposed before the path is
        /// returned, leaving the file closed for the next opener.
        /// </summary>
        private static string NewDb(TempFolder dir)
        {
            string path = dir.File("t.db");
            using (SQLiteDB db = new SQLiteDB(path))
            {
                db.ExecuteSQL(Schema, null);
                db.ExecuteSQL("insert into tabUser values (1, 'ann', 3)", null);
                db.ExecuteSQL("insert into tabUser values (2, 'bob', NULL)", null);
                db.ExecuteSQL("insert into tabUser values (3, 'cy', 1)", null);
            }
            return path;
        }

        [Fact]
        public void SQLiteDB_RunsSqlAndReadsTable_AndReportsSqlErrors()
        {
            using (TempFolder dir = new TempFolder())
            using (SQLiteDB db = new SQLiteDB(NewDb(dir)))
            {
                DataTable t = db.GetTableBySQL("select ID, Name, Level from tabUser order by ID");
                Assert.Equal(new[] { "ID", "Name", "Level" }, t.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal("bob", t.Rows[1]["Name"]);
                Assert.Equal(DBNull.Value, t.Rows[1]["Level"]);
                // a join's columns of one name are all read
                t = db.GetTableBySQL("select a.ID, b.ID from tabUser a, tabUser b where a.ID = 1 and b.ID = 2");
                // The values come back as the strings "1" and "2", not as integers.
                Assert.Equal(new object[] { "1", "2" }, t.Rows[0].ItemArray);

                // SQLite's own messages surface in SQLiteException: an unknown table, and a second
                // row with key 1 breaking the primary key.
                SQLiteException e = Assert.Throws<SQLiteException>(() => db.GetTableBySQL("select * from nosuch"));
                Assert.Contains("no such table", e.Message);
                e = Assert.Throws<SQLiteException>(() => db.ExecuteSQL("insert into tabUser values (1, 'dup', 0)", null));
                Assert.Contains("UNIQUE", e.Message);
            }
        }

        [Fact]
        public void SQLiteDataBase_QueriesAndSavesRowStates()
        {
            using (TempFolder dir = new TempFolder())
            {
                SQLiteDataBase db = new SQLiteDataBase(NewDb(dir));
                db.ExeNonQuery("update tabUser set Level = 5 where ID = 1");
                db.ExeNonQuery("insert into tabUser values (4, 'di', NULL)");
                DataTable t = db.GetTableByName("tabUser");
                Assert.Equal("5", t.Rows[0]["Level"]);

                t.Rows[0]["Name"] = "anna";
                // rows with a NULL column are found again to be changed or deleted
                t.Rows[1]["Name"] = "bert";
                // Rows[3] is the row with ID 4 inserted above, whose Level is NULL; the added row
                // with ID 7 leaves Level unset.
                t.Rows[3].Delete();
                DataRow added = t.NewRow();
                added["ID"] = "7";
                added["Name"] = "dan";
                t.Rows.Add(added);
                // One save applies two changed rows, one deleted row and one added row, giving IDs
                // 1, 2, 3 and 7 below.
                db.SaveDataTable(t);

                DataTable back = db.ExcDataTable("select ID, Name from tabUser order by ID");
                Assert.Equal(new[] { "1:anna", "2:bert", "3:cy", "7:dan" }, back.Rows.Cast<DataRow>().Select(r => r["ID"] + ":" + r["Name"]));
                // ExcDataTable with only SQL leaves the table unnamed, while FillDataSet names
                // each table after the database table.
                Assert.Equal("", back.TableName);

                DataSet all = db.FillDataSet();
                Assert.Equal("tabUser", all.Tables[0].TableName);
                Assert.Equal(4, all.Tables[0].Rows.Count);

                // An empty result still has the table's columns, taken from its schema.
                Assert.Equal(3, db.ExcDataTable("select * from tabUser where ID = 99", "tabUser").Columns.Count);
                // An unknown table raises a plain Exception, and Assert.Throws needs that exact
                // type.
                Assert.Throws<Exception>(() => db.GetTableByName("nosuch"));
                // Disposed inside the using block so the database file is closed before TempFolder
                // removes the folder.
                db.Dispose();
            }
            // The constructor checks the path first and throws when the file is absent.
            Exception missing = Assert.Throws<Exception>(() => new SQLiteDataBase("/nonexistent/x.db"));
            Assert.StartsWith("db file is not exists:", missing.Message);
        }

        [Fact]
        public void SQLiteStruct_ReadsFieldsKeyAndRemarks()
        {
            using (TempFolder dir = new TempFolder())
            {
                SQLiteStruct st = new SQLiteStruct(NewDb(dir));
                SQLiteTable t = st["tabUser"];
                Assert.Equal("ID", t.PrimaryKey);
                Assert.Equal("ID", t.KeyField.FieldName);
                Assert.Equal(new[] { "ID", "Name", "Level" }, t.FieldList.Select(f => f.FieldName));
                SQLiteField id = t.FieldList[0], name = t.FieldList[1], level = t.FieldList[2];
                Assert.Equal("integer", id.Type);
                Assert.True(id.NotNull);
                // The remark is the text after the column's "--" comment, with its leading space:
                // " key, numbered".
                Assert.Equal(" key$_$ numbered".Replace("$_$", ","), id.Remark);
                Assert.Equal("'x'", name.Default);
                Assert.False(level.NotNull);
                // Lookup by table name is case-sensitive, and a name of a different case gives
                // null rather than an exception.
                Assert.Null(st["tabuser"]);
            }
            // a column that is itself the key, and a type with precision and scale
            using (TempFolder dir = new TempFolder())
            {
                string path = NewDb(dir);
                using (SQLiteDB db = new SQLiteDB(path))
                    db.ExecuteSQL("CREATE TABLE tabPrice (\n  id INTEGER PRIMARY KEY UNIQUE,\n  price decimal(10,2),\n  name text\n)", null);
                SQLiteTable t = new SQLiteStruct(path)["tabPrice"];
                Assert.Equal("id", t.PrimaryKey);
                Assert.Equal(new[] { "id:INTEGER", "price:decimal(10,2)", "name:text" }, t.FieldList.Select(f => f.FieldName + ":" + f.Type));
            }
        }

        [Fact]
        public void ParamBuffer_HoldsSavesRollsBackAndNumbers()
        {
            using (TempFolder dir = new TempFolder())
            {
                // ParamBuffer.Instance is shared, so this test opens it on its own database and
                // closes it before the end.
                ParamBuffer pb = ParamBuffer.Instance;
                Assert.True(pb.Open(NewDb(dir)));
                // GetIdentity gives 4 while tabUser holds IDs 1 to 3.
                Assert.Equal(4, pb.GetIdentity("tabUser"));

                pb["tabUser"].Rows[0]["Name"] = "ann";
                // Writing the value a cell already holds does not count as a change; a different
                // value does, and RollBack restores the old one.
                Assert.False(pb.HasChanged());
                pb["tabUser"].Rows[0]["Name"] = "zed";
                Assert.True(pb.HasChanged());
                pb.RollBack();
                Assert.Equal("ann", pb["tabUser"].Rows[0]["Name"]);

                pb["tabUser"].Rows[2].Delete();
                // Deleting the row with ID 3 before saving leaves GetIdentity at 4.
                Assert.Equal(4, pb.GetIdentity("tabUser"));
                Assert.True(pb.SaveTableList());
                // Find matches here even though the column name and the value differ in case from
                // what is stored.
                Assert.Single(pb.Find("tabUser", "name", "ANN"));
                // Open with no path reopens the database opened before, now without the deleted
                // row: 2 rows.
                Assert.True(pb.Open());
                Assert.Equal(2, pb["tabUser"].Rows.Count);
                Assert.Throws<Exception>(() => pb["nosuch"]);
                pb.Close();
                // A missing file makes Open return false instead of throwing.
                Assert.False(pb.Open(dir.File("missing.db")));
            }
        }

        [Fact]
        public void SQLiteAES_EncryptsEveryDbAndDecryptsItBack()
        {
            using (TempFolder dir = new TempFolder())
            {
                Directory.CreateDirectory(dir.File("sub"));
                // The content begins like an SQLite 2.1 header and is followed by 100 filler
                // bytes; the same bytes go into a.db, sub/b.db and c.txt.
                byte[] plain = Encoding.ASCII.GetBytes("** This file contains an SQLite 2.1 database **" + new string('d', 100));
                File.WriteAllBytes(dir.File("a.db"), plain);
                File.WriteAllBytes(Path.Combine(dir.File("sub"), "b.db"), plain);
                File.WriteAllBytes(dir.File("c.txt"), plain);

                // dbEncrypt walks the folder and its subfolders and changes only the .db files.
                SQLiteAES.dbEncrypt(dir.Path);
                byte[] sealedA = File.ReadAllBytes(dir.File("a.db"));
                Assert.NotEqual(plain, sealedA);
                Assert.NotEqual(plain, File.ReadAllBytes(Path.Combine(dir.File("sub"), "b.db")));
                Assert.Equal(plain, File.ReadAllBytes(dir.File("c.txt")));
                // A second pass leaves an already encrypted file exactly as it was.
                SQLiteAES.dbEncrypt(dir.Path);
                Assert.Equal(sealedA, File.ReadAllBytes(dir.File("a.db")));

                SQLiteAES.dbDecrypt(dir.Path);
                Assert.Equal(plain, File.ReadAllBytes(dir.File("a.db")));
                Assert.Equal(plain, File.ReadAllBytes(Path.Combine(dir.File("sub"), "b.db")));
            }
        }
    }
}
