/*
 * Exercises Base.Conn.Database against a fresh database built by TestSite.NewDatabase. The tests
 * cover raw parameterised SQL, model insert/select/update/delete driven by Field attributes,
 * transactions opened with Database(true) that commit or roll back on Close, and failures reported
 * through ErrMessage and a daily log file instead of exceptions. Every test rebuilds the database
 * first, so identity values start at 1 and the row counts below are exact.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Base.Conn;
using Base.Conn.Attribute;
using Base.Fun;
using Web.Model.Admin.Tem;
using Xunit;

namespace Program.Tests
{
    public class BaseDatabaseTests
    {
        /// <summary>A role whose key is written by the insert itself, its name under another column name.</summary>
        public class RoleRow
        {
            /// <summary>
            /// IsIndex marks RoleID as the key column, and IsInsert makes insert write the given
            /// key and return it instead of a generated one. FieldName maps Name onto the RoleName
            /// column, which the read-back by Name relies on.
            /// </summary>
            [Field(IsIndex = true, IsInsert = true)]
            public string RoleID { get; set; }
            // an attribute of another kind with a named argument is no field setting
            [Field(FieldName = "RoleName")]
            [System.Xml.Serialization.XmlElement(ElementName = "name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// isSys lets a test split rows into a 1 group and a 0 group, so that where-filtered
        /// updates touch a known number of rows.
        /// </summary>
        static Mdb NewMdb(string name, string isSys)
        {
            return new Mdb { Title = "t_" + name, Mdbname = name, SqlLink = "SyCms", Shortname = name, IsSetup = "1", IsSys = isSys };
        }

        /// <summary>
        /// The where text is pasted into the SQL as is, so callers pass literal conditions. A
        /// separate Database is opened each time, so Count sees only committed rows, and the
        /// transaction test depends on that.
        /// </summary>
        static int Count(string where)
        {
            Database db = new Database();
            int n = Convert.ToInt32(db.GetValue("select count(*) from [Tem_Mdb] where " + where));
            db.Dispose();
            return n;
        }

        [Fact]
        public void PlainSqlWithParameters()
        {
            TestSite.NewDatabase();
            Database db = new Database();
            // RunSql returns the number of affected rows, while ExeSql only reports success.
            // Together these two inserts give RoleID 1 and 2.
            Assert.Equal(1, db.RunSql("insert into [Roles]([RoleName]) values(@n)", db.CreateParameter("@n", "编辑")));
            Assert.True(db.ExeSql("insert into [Roles]([RoleName]) values(@n)", db.CreateParameter("@n", "作者")));
            Assert.Equal("编辑", db.GetValue("select [RoleName] from [Roles] where [RoleID]=@id", db.CreateParameter("@id", 1)).ToString());
            // A query that matches no row makes GetValue return an empty string, not null.
            Assert.Equal("", db.GetValue("select [RoleName] from [Roles] where [RoleID]=@id", db.CreateParameter("@id", 9)));
            DataTable dt = db.GetData("select * from [Roles] where [RoleID]>=@id order by [RoleID]", db.CreateParameter("@id", 1));
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("作者", db.GetRow("select [RoleName] from [Roles] where [RoleID]=@id", db.CreateParameter("@id", 2))["RoleName"]);
            // GetRow, unlike GetValue, returns null when no row matches.
            Assert.Null(db.GetRow("select [RoleName] from [Roles] where [RoleID]=@id", db.CreateParameter("@id", 9)));
            // GetRowCount returns the affected-row count of an update, here both rows. The
            // appended "!" is what the two reader checks then expect.
            Assert.Equal(2, db.GetRowCount("update [Roles] set [RoleName]=[RoleName]||@s", db.CreateParameter("@s", "!")));
            using (IDataReader dr = db.ExecuteReader("select [RoleName] from [Roles] where [RoleID]=@id", db.CreateParameter("@id", 1)))
            {
                Assert.True(dr.Read());
                Assert.Equal("编辑!", dr.GetString(0));
            }
            // ExecuteReader leaves the connection open for the next call
            using (IDataReader dr = db.GetDr("select [RoleName] from [Roles] order by [RoleID] desc"))
            {
                Assert.True(dr.Read());
                Assert.Equal("作者!", dr["RoleName"]);
            }
            db.Dispose();
        }

        [Fact]
        public void ModelInsertSelectUpdateDelete()
        {
            TestSite.NewDatabase();
            Database db = new Database();
            // insert returns the new identity as an object. On the fresh table the ids run 1, 2, 3
            // in insert order.
            Assert.Equal("1", db.insert("Tem_Mdb", NewMdb("Arti", "1")).ToString());
            Assert.Equal("2", db.insert("Tem_Mdb", NewMdb("Task", "1")).ToString());
            Assert.Equal("3", db.insert("Tem_Mdb", NewMdb("Roles", "0")).ToString());

            // select looks a row up by the value of the model's index column, given as a string.
            Mdb m = db.select<Mdb>("Tem_Mdb", "2");
            Assert.Equal("Task", m.Mdbname);
            Assert.Equal("1", m.IsSys);

            m.Title = "任务";
            // update with only a model writes back to the row its index names, so one row changes.
            Assert.Equal(1, db.update("Tem_Mdb", m));
            Assert.Equal("任务", db.selectWhere<Mdb>("Tem_Mdb", "[Mdbname]=@n", db.CreateParameter("@n", "Task")).Title);

            Mdb w = NewMdb("Arti", "0");
            // The where chooses the rows (ids 1 and 2, IsSys 1) and w supplies the values.
            // Afterwards all three rows have IsSys 0, and rows 1 and 2 both have Mdbname Arti,
            // which the GetModelList count of 2 below confirms.
            Assert.Equal(2, db.update("Tem_Mdb", w, "[IsSys]=@old", db.CreateParameter("@old", "1")));
            Assert.Equal(3, Count("[IsSys]=0"));
            // With an order clause, selectWhere returns the first row in that order, here the
            // highest Id.
            Assert.Equal("3", db.selectWhere<Mdb>("Tem_Mdb", "[IsSys]=@s", "order by [Id] desc", db.CreateParameter("@s", 0)).Id);

            // The "2" caps the list at two rows, so descending order gives ids 3 then 2.
            List<Mdb> top = db.selectListWhere<Mdb>("Tem_Mdb", "[IsSys]=@s", "order by [Id] desc", "2", db.CreateParameter("@s", 0));
            Assert.Equal(new[] { "3", "2" }, top.ConvertAll(x => x.Id).ToArray());
            // An empty where and an empty count return every row.
            Assert.Equal(3, db.selectListWhere<Mdb>("Tem_Mdb", "", "order by [Id]", "").Count);

            Assert.Equal("Roles", db.GetModel<Mdb>("select * from [Tem_Mdb] where [Id]=@id", db.CreateParameter("@id", 3)).Mdbname);
            // When no row matches, GetModel still returns an instance, with Id as an empty string
            // rather than null.
            Assert.Equal("", db.GetModel<Mdb>("select * from [Tem_Mdb] where [Id]=@id", db.CreateParameter("@id", 9)).Id);
            Assert.Equal(2, db.GetModelList<Mdb>("select * from [Tem_Mdb] where [Mdbname]=@n", db.CreateParameter("@n", "Arti")).Count);

            // Removes row 1, leaving ids 2 and 3.
            Assert.Equal(1, db.delete("Tem_Mdb", "[Id]=@id", db.CreateParameter("@id", 1)));
            Assert.Equal(2, Count("1=1"));
            // without a where string every row is updated or deleted
            Assert.Equal(2, db.update("Tem_Mdb", "[SqlLink]=@l", db.CreateParameter("@l", "x")));
            Assert.Equal(2, Count("[SqlLink]='x'"));

            // an index marked IsInsert is written and its value returned
            Assert.Equal("7", db.insert("Roles", new RoleRow { RoleID = "7", Name = "审核" }));
            // Reading Name back checks that the FieldName mapping is used both when writing and
            // when reading.
            Assert.Equal("审核", db.selectWhere<RoleRow>("Roles", "[RoleID]=@id", db.CreateParameter("@id", 7)).Name);
            // delete with only a table name removes every row.
            Assert.Equal(1, db.delete("Roles"));
            Assert.Equal(0, Convert.ToInt32(db.GetValue("select count(*) from [Roles]")));
            db.Dispose();
        }

        [Fact]
        public void TransactionCommitsOnClose()
        {
            TestSite.NewDatabase();
            // true opens a transaction that every statement on tr joins until Close.
            Database tr = new Database(true);
            Assert.Equal("1", tr.insert("Tem_Mdb", NewMdb("Arti", "0")).ToString());
            Assert.Equal(1, tr.RunSql("update [Tem_Mdb] set [Title]=@t", tr.CreateParameter("@t", "x")));
            // a reader leaves the connection and its transaction open
            using (IDataReader dr = tr.ExecuteReader("select [Title] from [Tem_Mdb]"))
                Assert.True(dr.Read());
            Assert.Equal("2", tr.insert("Tem_Mdb", NewMdb("Task", "0")).ToString());
            // The inserts are not yet committed, so Count's own connection still sees an empty
            // table.
            Assert.Equal(0, Count("1=1"));
            // Close commits and returns true when all statements succeeded.
            Assert.True(tr.Close());
            Assert.Equal(1, Count("[Title]='x'"));
            Assert.Equal(2, Count("1=1"));

            // a failed last statement rolls the transaction back
            tr = new Database(true);
            // The delete succeeds inside the new transaction, but the insert into an unknown
            // column returns 0. That failure makes Close return false and roll back, so row 1
            // survives and the count stays 2.
            Assert.Equal(1, tr.RunSql("delete from [Tem_Mdb] where [Id]=1"));
            Assert.Equal(0, tr.RunSql("insert into [Tem_Mdb]([Nope]) values(1)"));
            Assert.False(tr.Close());
            Assert.Equal(2, Count("1=1"));
        }

        [Fact]
        public void ExecutionErrorIsLoggedNotThrown()
        {
            TestSite.NewDatabase();
            // Errors go to a file named by today's date in yyyyMMdd form under the Log folder.
            string log = Management.RealDirectory("Log/Error_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            // A random table name makes sure the table cannot exist and that the log search
            // matches only this run.
            string table = "Missing_" + Guid.NewGuid().ToString("N");
            Database db = new Database();
            Assert.False(db.ExeSql("select * from [" + table + "] where [a]=@a", db.CreateParameter("@a", "v1")));
            Assert.Contains(table, db.ErrMessage);
            // Each logged entry is the SQL text, a CRLF, then one "name = value" line per
            // parameter.
            Assert.Contains(table + "] where [a]=@a\r\n@a = v1", System.IO.File.ReadAllText(log));
            // A successful call resets ErrMessage to empty.
            Assert.True(db.ExeSql("select 1"));
            Assert.Equal("", db.ErrMessage);
            // a parameter without a value is logged as empty
            System.Data.Common.DbParameter none = db.CreateParameter();
            none.ParameterName = "@n";
            Assert.False(db.ExeSql("select * from [" + table + "] where [a]=@n", none));
            Assert.Contains(table + "] where [a]=@n\r\n@n = ", System.IO.File.ReadAllText(log));
            // A failed insert returns an empty string, a failed RunSql returns 0 and a failed
            // GetDr returns null. Each one leaves the error in ErrMessage.
            Assert.Equal("", db.insert(table, NewMdb("Arti", "0")));
            Assert.Contains(table, db.ErrMessage);
            Assert.Equal(0, db.RunSql("insert into [" + table + "] values(1)"));
            Assert.Null(db.GetDr("select * from [" + table + "]"));
            Assert.Contains(table, db.ErrMessage);
            db.Dispose();
        }
    }
}
