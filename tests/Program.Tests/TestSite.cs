/*
 * Builds a fresh App_Data/SyCms.db from Install/SyCms.sql and empties HttpRuntime.Cache before
 * each test. Parallel test runs are disabled for the assembly because every test shares this file
 * and this cache.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using Base.Conn;
using Base.Fun;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    /// <summary>
    /// A fresh site database made from the shipped schema, and an empty cache.
    /// </summary>
    public static class TestSite
    {
        public static string Root { get { return Management.RealDirectory(); } }

        public static void NewDatabase()
        {
            Directory.CreateDirectory(Root + "App_Data");
            // Pooled SQLite connections are cleared first so that no open connection still holds
            // the old file when it is deleted.
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(Root + "App_Data/SyCms.db");
            Database db = new Database();
            // The script is split on a semicolon followed by LF, so every statement must end that
            // way; blank pieces are skipped.
            foreach (string sql in File.ReadAllText(Root + "Install/SyCms.sql").Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (sql.Trim().Length > 0)
                    Assert.True(db.ExeSql(sql), db.ErrMessage);
            }
            db.Dispose();
            foreach (DictionaryEntry entry in HttpRuntime.Cache)
                HttpRuntime.Cache.Remove((string)entry.Key);
        }
    }
}
