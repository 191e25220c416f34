/*
 * Runs the MySQL branch of Database against a live MariaDB server whose connection string comes
 * from the MySqlLinkStr setting. Each test drops and recreates its tables, so identities restart
 * at 1. The SQL keeps square-bracket identifiers and @ parameters, as in the other tests, and the
 * assertions expect them to run on MySQL while quoted text keeps its brackets and @ untouched.
 * Stored procedures with IN and OUT parameters, and the column types reported by FieldMessage, are
 * covered as well.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Base.Conn;
using Base.DataBase;
using Base.Fun;
using Web.BLL.Admin;
using Web.Model.Admin.Tem;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The MySQL branch of Base.Conn.Database against the MariaDB server of tests/run.sh.
    /// </summary>
    public class BaseMariaDbTests
    {
        static Database NewTable()
        {
            // This constructor takes an explicit connection string and the database type name.
            // Passing ErrMessage as the assertion message shows the server's error if setup fails.
            Database db = new Database(fun.getapp("MySqlLinkStr"), "MySql");
            Assert.True(db.ExeSql("DROP TABLE IF EXISTS [Tem_Mdb]"), db.ErrMessage);
            Assert.True(db.ExeSql("CREATE TABLE [Tem_Mdb] ([Id] INT AUTO_INCREMENT PRIMARY KEY, [Title] VARCHAR(50), [Mdbname] VARCHAR(50), [SqlLink] VARCHAR(50), [Shortname] VARCHAR(50), [IsSetup] INT, [IsSys] INT)"), db.ErrMessage);
            return db;
        }

        static Mdb NewMdb(string name, string title)
        {
            return new Mdb { Title = title, Mdbname = name, SqlLink = "SyCms", Shortname = name, IsSetup = "1", IsSys = "0" };
        }

        [Fact]
        public void ModelInsertAndSelect()
        {
            Database db = NewTable();
            Assert.Equal("1", db.insert("Tem_Mdb", NewMdb("Arti", "文章")).ToString());
            // The title holds brackets and an @ that look like identifier and parameter syntax.
            // The insert must still store it literally, which the quoted-literal lookup below
            // confirms.
            Assert.Equal("2", db.insert("Tem_Mdb", NewMdb("Task", "[x]@Title")).ToString());
            Assert.Equal("", db.ErrMessage);
            Assert.Equal("文章", db.select<Mdb>("Tem_Mdb", "1").Title);
            // Descending order with a limit of "1" returns only row 2, whose Mdbname is Task.
            Assert.Equal("Task", db.selectListWhere<Mdb>("Tem_Mdb", "[IsSys]=@IsSys", "order by [Id] desc", "1", db.CreateParameter("@IsSys", 0))[0].Mdbname);
            // quoted text keeps its brackets and its @
            Assert.Equal("2", db.GetValue("select [Id] from [Tem_Mdb] where [Title]='[x]@Title' and [Mdbname]=@Title", db.CreateParameter("@Title", "Task")).ToString());
            // a where parameter named as a property binds in its place
            Assert.Equal(1, db.update("Tem_Mdb", NewMdb("Logs", "日志"), "[Mdbname]=@Mdbname", db.CreateParameter("@Mdbname", "Task")));
            // The model carried Mdbname Logs, yet row 2 still reads Task while its Title became
            // 日志. The where parameter's value took the place of the model's value for that name.
            Assert.Equal("Task", db.select<Mdb>("Tem_Mdb", "2").Mdbname);
            Assert.Equal("日志", db.select<Mdb>("Tem_Mdb", "2").Title);
            db.Dispose();
        }

        [Fact]
        public void StoredProcedures()
        {
            Database db = NewTable();
            db.insert("Tem_Mdb", NewMdb("Arti", "文章"));
            Assert.True(db.ExeSql("DROP PROCEDURE IF EXISTS sp_Mdb"), db.ErrMessage);
            // The procedure selects Title first, and RunProcForObject returns that first column of
            // the first row.
            Assert.True(db.ExeSql("CREATE PROCEDURE sp_Mdb(IN pName VARCHAR(50)) BEGIN SELECT Title, Id FROM Tem_Mdb WHERE Mdbname = pName; END"), db.ErrMessage);
            Assert.True(db.ExeSql("DROP PROCEDURE IF EXISTS sp_MdbAdd"), db.ErrMessage);
            Assert.True(db.ExeSql("CREATE PROCEDURE sp_MdbAdd(IN pName VARCHAR(50), OUT pCount INT) BEGIN INSERT INTO Tem_Mdb(Title, Mdbname) VALUES(pName, pName); SELECT COUNT(*) INTO pCount FROM Tem_Mdb; END"), db.ErrMessage);

            // The parameter is created with an @ prefix, and the procedure's IN parameter pName
            // still receives it.
            DataTable dt = db.RunProcToDataTable("sp_Mdb", db.CreateParameter("@pName", "Arti"));
            Assert.Equal("", db.ErrMessage);
            Assert.Equal("文章", dt.Rows[0]["Title"]);
            Assert.Equal("文章", db.RunProcForObject("sp_Mdb", db.CreateParameter("@pName", "Arti")));

            // The OUT parameter needs a type and size. After RunProc its Value holds the row
            // count: the row inserted by the earlier insert plus the one added by the procedure
            // makes 2.
            DbParameter count = db.CreateParameter("@pCount", DbType.Int32, 4);
            db.RunProc("sp_MdbAdd", db.CreateParameter("@pName", "Task"), count);
            Assert.Equal("", db.ErrMessage);
            Assert.Equal(2, Convert.ToInt32(count.Value));
            Assert.Equal(1, db.RunProcToDataTable("sp_Mdb", db.CreateParameter("@pName", "Task")).Rows.Count);

            // Calling a procedure that does not exist returns null and leaves a message in
            // ErrMessage.
            Assert.Null(db.RunProcForObject("sp_Missing"));
            Assert.NotEqual("", db.ErrMessage);
            db.Dispose();
        }

        [Fact]
        public void FieldMessageTypesBooleanIntDecimalText()
        {
            Database db = new Database(fun.getapp("MySqlLinkStr"), "MySql");
            Assert.True(db.ExeSql("DROP TABLE IF EXISTS [bars_item]"), db.ErrMessage);
            Assert.True(db.ExeSql("CREATE TABLE [bars_item] ([flag] BOOLEAN, [num] INT, [price] DECIMAL(10,2), [body] TEXT)"), db.ErrMessage);
            db.Dispose();
            // FieldMessage reads the site database of the settings
            NameValueCollection app = ConfigurationManager.AppSettings;
            // The site settings are saved and then restored in finally, because FieldMessage
            // connects through SqlDataBaseType and SqlLinkStr, and other tests read the same
            // settings.
            string type = app["SqlDataBaseType"], link = app["SqlLinkStr"];
            app.Set("SqlDataBaseType", "MySql");
            app.Set("SqlLinkStr", fun.getapp("MySqlLinkStr"));
            List<Base.DataBase.Model.Word> list;
            try { list = new FieldMessage().ReadList("bars_item"); }
            finally { app.Set("SqlDataBaseType", type); app.Set("SqlLinkStr", link); }
            DataWordType dtype = new DataWordType("");
            // Each column's type name and scale go through DataWordType.SqlType. The expected
            // integer codes are listed in table column order.
            Assert.Equal("flag:6,num:1,price:3,body:4", string.Join(",", list.ConvertAll(w => w.ColName + ":" + (int)dtype.SqlType(w.TypeName, w.Xscale))));
        }
    }
}
