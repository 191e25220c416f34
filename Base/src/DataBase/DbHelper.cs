/*
 * Builds ADO.NET connections, commands, adapters and parameters for SQL Server, SQLite or MySQL
 * from one provider factory, chosen at construction. The constructor parses the database type and
 * picks the factory; for SQLite it also rewrites the Data Source path. Every Create method then
 * draws from that factory, so all objects from one helper belong to the same provider. The helper
 * holds no connection: the execute helpers run commands whose Connection the caller has already
 * set.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Base.Fun;

namespace Base.DataBase
{
    /// <summary>
    /// 按数据库类型创建连接、命令与参数
    /// </summary>
    public class DbHelper
    {
        private string sqlLinkStr = "";
        private string connectionString = "";
        /// <summary>
        /// Stays SqlServer when no database type is configured.
        /// </summary>
        private Difference.DataBaseType providerName = Difference.DataBaseType.SqlServer;
        private DbProviderFactory factory;

        /// <summary>
        /// 连接字符串与数据库类型取自配置
        /// </summary>
        public DbHelper() : this(fun.getapp("SqlLinkStr"), fun.getapp("SqlDataBaseType")) { }

        /// <summary>
        /// 数据库类型取自配置
        /// </summary>
        public DbHelper(string SqlLinkStr) : this(SqlLinkStr, fun.getapp("SqlDataBaseType")) { }

        public DbHelper(string SqlLinkStr, string SqlDataBaseType)
        {
            sqlLinkStr = SqlLinkStr;
            if (!string.IsNullOrEmpty(SqlDataBaseType))
                providerName = (Difference.DataBaseType)Enum.Parse(typeof(Difference.DataBaseType), SqlDataBaseType, true);
            connectionString = SqlLinkStr;
            switch (providerName)
            {
                case Difference.DataBaseType.SqLite:
                    factory = Mono.Data.Sqlite.SqliteFactory.Instance;
                    // 相对路径的数据库文件取自网站根目录
                    connectionString = Regex.Replace(SqlLinkStr, @"(Data Source\s*=\s*)([^;]+)", delegate (Match m)
                    {
                        string file = m.Groups[2].Value.Trim();
                        if (!global::System.IO.Path.IsPathRooted(file) && file != ":memory:")
                            file = Management.RealDirectory(file);
                        return m.Groups[1].Value + file;
                    }, RegexOptions.IgnoreCase);
                    break;
                case Difference.DataBaseType.MySql:
                    factory = MySql.Data.MySqlClient.MySqlClientFactory.Instance;
                    break;
                // Any type other than SQLite and MySQL, including the SqlServer default, uses the
                // SQL Server client factory.
                default:
                    factory = global::System.Data.SqlClient.SqlClientFactory.Instance;
                    break;
            }
        }

        /// <summary>
        /// 配置中的连接字符串
        /// </summary>
        public string SqlLinkStr { get { return sqlLinkStr; } }
        /// <summary>
        /// 实际使用的连接字符串
        /// </summary>
        public string ConnectionString { get { return connectionString; } }
        public Difference.DataBaseType ProviderName { get { return providerName; } }
        public Difference.DataBaseType getProviderName { get { return providerName; } }

        public DbConnection CreateConnection()
        {
            DbConnection conn = factory.CreateConnection();
            // Uses the rewritten connection string, not SqlLinkStr, so SQLite relative paths
            // resolve under the site directory.
            conn.ConnectionString = connectionString;
            return conn;
        }

        public DbCommand CreateSqlsCommand(string sql)
        {
            // The command has no connection yet; the caller must attach one before executing it.
            DbCommand cmd = factory.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandType = CommandType.Text;
            return cmd;
        }

        public DbCommand CreateProcCommand(string procName)
        {
            DbCommand cmd = factory.CreateCommand();
            cmd.CommandText = procName;
            cmd.CommandType = CommandType.StoredProcedure;
            return cmd;
        }

        public int ExecuteNonQuery(DbCommand cmd)
        {
            return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar(DbCommand cmd)
        {
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// 读出全部行后返回，连接关闭后仍可读取
        /// </summary>
        public DbDataReader ExecuteReader(DbCommand cmd)
        {
            // The returned object is a reader over an in-memory table, so the whole result is
            // loaded at once, however large it is.
            return ExecuteDataTable(cmd).CreateDataReader();
        }

        public DataTable ExecuteDataTable(DbCommand cmd)
        {
            DataTable dt = new DataTable();
            // The adapter is disposed after Fill, but the command and its connection stay with the
            // caller.
            using (DbDataAdapter da = factory.CreateDataAdapter())
            {
                da.SelectCommand = cmd;
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 执行插入并返回新ID
        /// </summary>
        public object returnID(DbCommand cmd, ref string err)
        {
            try
            {
                // Runs the insert, then reuses the same command and connection to read the
                // identity value. Parameters are cleared first because the follow-up query takes
                // none. An exception from either step returns null, with its message in err.
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                cmd.CommandText = "select @@IDENTITY";
                return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
        }

        public DbParameter CreateParameter()
        {
            return factory.CreateParameter();
        }

        public DbParameter CreateParameter(string name, object value)
        {
            DbParameter p = factory.CreateParameter();
            p.ParameterName = name;
            // Null becomes DBNull.Value, because ADO.NET treats a parameter whose Value is null as
            // not supplied rather than as SQL NULL.
            p.Value = value == null ? DBNull.Value : value;
            return p;
        }

        public DbParameter CreateParameter(string name, object value, DbType dbType)
        {
            // Each overload builds on the shorter one, so naming and null handling are the same
            // across all of them.
            DbParameter p = CreateParameter(name, value);
            p.DbType = dbType;
            return p;
        }

        public DbParameter CreateParameter(string name, object value, DbType dbType, int size)
        {
            DbParameter p = CreateParameter(name, value, dbType);
            p.Size = size;
            return p;
        }

        public DbParameter CreateParameter(string name, object value, DbType dbType, int size, ParameterDirection Direction)
        {
            DbParameter p = CreateParameter(name, value, dbType, size);
            p.Direction = Direction;
            return p;
        }
    }
}
