/*
 * Wraps a database connection obtained from DbHelper. It runs SQL text and stored procedures,
 * builds INSERT, UPDATE, DELETE and SELECT statements from attributed model classes, and maps
 * DataTable rows back onto objects by reflection. Execution methods build their command through
 * CreateSql or CreateProc. Both open the shared connection on first use and, in transaction mode,
 * enlist the one transaction. Exceptions during execution are caught, stored in ErrMessage and
 * optionally logged rather than thrown. The connection stays open across calls until Close or
 * Dispose. For MySQL, SQL text is rewritten from bracket quoting and @ parameters to backticks and
 * ? before it runs.
 */
using Base.DataBase;
using Base.Error;
using Base.Fun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Reflection;
using System.Text;

namespace Base.Conn
{
    /// <summary>
    /// An instance keeps one connection and at most one transaction in its fields and takes no
    /// locks around them, so every caller of one instance shares that state.
    /// </summary>
    public class Database : IDisposable
    {
        /// <summary>
        /// Builds connections, commands and parameters and executes them. ModiySQL replaces it and
        /// Close sets it to null, after which any method that reaches it throws
        /// NullReferenceException until ModiySQL supplies a new helper.
        /// </summary>
        DbHelper dbHelper;
        /// <summary>
        /// The single connection reused by every command. Open replaces it when it is null or not
        /// open, and Close closes and clears it.
        /// </summary>
        System.Data.Common.DbConnection conn;
        /// <summary>
        /// Fixed by the constructor. It decides whether OpenConn begins a transaction and whether
        /// Close commits or rolls back.
        /// </summary>
        private bool _sqlTransaction;
        /// <summary>
        /// Begun by OpenConn right after a new connection opens in transaction mode, and ended only
        /// in Close, so every command between those points runs inside it.
        /// </summary>
        DbTransaction sqlTran;
        public void ModiySQL(string str)
        {
            // Only the helper is swapped. An already open conn made by the previous helper keeps
            // being used, because Open creates a new connection only when conn is null or not
            // open.
            dbHelper = new DbHelper(str);
        }
        public string ViewSQL()
        {
            return dbHelper.SqlLinkStr;
        }
        public string ViewSQLConnectionString()
        {
            return dbHelper.ConnectionString;
        }
        public Difference.DataBaseType GetSQL()
        {
            // This is the provider kind that CreateSql and GetNewID switch on to choose MySQL
            // rewriting and the identity query.
            return dbHelper.ProviderName;
        }
        /// <summary>
        /// Every constructor sets this from Fun.fun.getapp("WriteSqlError"). Only the exact ordinal
        /// string "no" turns logging off; any other value, including "No" or an empty string,
        /// leaves it on.
        /// </summary>
        bool WriteError = true;//是否写入错误
        /// <summary>
        /// Passed to Error.Error.WriteError with every logged failure. It stays empty unless set
        /// through the four-string constructor or SetWebPath.
        /// </summary>
        string WebPath = "";
        /// <summary>
        /// 执行SQL的错误消息
        /// </summary>
        public string ErrMessage = "";

        /// <summary>
        /// 初始化连接到配置文件，不开启事务
        /// </summary>
        public Database()
        {
            // A call to new Database() binds to this parameterless constructor rather than to the
            // overload with an optional flag, and gets the same non-transactional mode.
            _sqlTransaction = false;
            dbHelper = new DbHelper();
            WriteError = Fun.fun.getapp("WriteSqlError").Equals("no") ? false : true;
        }
        /// <summary>
        /// 初始化连接到配置文件
        /// </summary>
        /// <param name="sqlTransaction">是否开启事务</param>
        public Database(bool sqlTransaction = false)
        {
            _sqlTransaction = sqlTransaction;
            dbHelper = new DbHelper();
            WriteError = Fun.fun.getapp("WriteSqlError").Equals("no") ? false : true;
        }
        /// <summary>
        /// 初始化连接到配置文件
        /// </summary>
        /// <param name="SqlLinkStr"></param>
        /// <param name="sqlTransaction">是否开启事务</param>
        public Database(string SqlLinkStr, bool sqlTransaction = false)
        {
            _sqlTransaction = sqlTransaction;
            dbHelper = new DbHelper(SqlLinkStr);
            WriteError = Fun.fun.getapp("WriteSqlError").Equals("no") ? false : true;
        }
        /// <param name="SqlLinkStr">数据库连接字符串</param>
        /// <param name="SqlDataBaseType">数据库类型</param>
        public Database(string SqlLinkStr, string SqlDataBaseType, bool sqlTransaction = false)
        {
            _sqlTransaction = sqlTransaction;
            // The second string is handed to DbHelper as the database type, so the caller chooses
            // the provider instead of leaving it to the parameterless DbHelper constructor.
            dbHelper = new DbHelper(SqlLinkStr, SqlDataBaseType);
            WriteError = Fun.fun.getapp("WriteSqlError").Equals("no") ? false : true;
        }
        /// <param name="SqlLinkStr"></param>
        /// <param name="SqlDataBaseType"></param>
        /// <param name="WebPath"></param>
        /// <param name="sqlTransaction">是否开启事务</param>
        public Database(string SqlLinkStr, string SqlDataBaseType, string WebPath, bool sqlTransaction = false)
        {
            _sqlTransaction = sqlTransaction;
            dbHelper = new DbHelper(SqlLinkStr, SqlDataBaseType);
            WriteError = Fun.fun.getapp("WriteSqlError").Equals("no") ? false : true;
            // Only this constructor sets WebPath; the others leave it empty until SetWebPath is
            // called.
            this.WebPath = WebPath;
        }
        /// <summary>
        /// 设置网站虚拟目录绝对路径
        /// </summary>
        /// <param name="WebPath"></param>
        public void SetWebPath(string WebPath)
        {
            this.WebPath = WebPath;
        }
        /// <summary>
        /// 打开数据库连接
        /// </summary>
        /// <returns></returns>
        private void OpenConn()
        {
            // Open returns true only when this call has just created and opened a new connection.
            // So the transaction begins once, right after the connection opens, and later commands
            // on the same open connection reuse it.
            if (Open() && _sqlTransaction)
            {
                // Close resets sqlTran to null, so the next freshly opened connection gets a new
                // transaction.
                if (sqlTran == null)
                    sqlTran = conn.BeginTransaction();
            }
        }
        /// <summary>
        /// 打开数据库连接
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            bool _return = false;
            // The result means "opened by this call", not "is open". If conn is already open,
            // nothing happens and false is returned, which is why OpenConn does not begin a second
            // transaction.
            if (conn == null || conn.State != System.Data.ConnectionState.Open)
            {
                // A connection object that exists but is not open is replaced by a new one from
                // dbHelper rather than reopened.
                conn = dbHelper.CreateConnection();
                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    _return = true;
                }
                else
                {
                    _return = false;
                }
            }
            return _return;
        }
        /// <summary>
        /// 关闭数据库连接，并将事务提交
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            bool _return = false;
            // Cleared before anything else and on every path, so the instance cannot run further
            // commands until ModiySQL gives it a new helper, even when no connection was open.
            dbHelper = null;
            if (conn != null && conn.State == System.Data.ConnectionState.Open)
            {
                // In transaction mode Close commits the pending transaction, or rolls it back when
                // the last statement left an error in ErrMessage. In plain mode it returns false
                // even when the connection closed normally.
                if (_sqlTransaction)
                {
                    if (ErrMessage.Length > 0)
                        sqlTran.Rollback();
                    else { sqlTran.Commit(); _return = true; }
                    // The transaction is disposed and cleared so that OpenConn on a later
                    // connection begins a fresh one instead of reusing an ended transaction.
                    sqlTran.Dispose();
                    sqlTran = null;
                }
                conn.Close();
                conn = null;
            }
            // Cleared on every path so the error of the last statement does not carry into the
            // next connection's commit-or-rollback decision.
            ErrMessage = "";
            return _return;
        }
        /// <summary>
        /// 关闭数据库连接，并将事务提交
        /// </summary>
        /// <returns></returns>
        public bool Dispose()
        {
            // Returns Close's result. In transaction mode true means the transaction was
            // committed; in plain mode it is always false.
            return Close();
        }
        void IDisposable.Dispose()
        {
            // A using block calls this explicit interface member, which routes to Close, so
            // leaving the block commits or rolls back the transaction and closes the connection.
            Dispose();
        }
        /// <summary>
        /// RunSQL 执行SQL
        /// </summary>
        /// <param name="sql">要执行的Transact-SQL 语句</param>
        /// <returns>返回影响的行数</returns>
        public int RunSql(string sql)
        {
            // The null reaches the params overload as a null array, which CreateSql treats as no
            // parameters.
            return RunSql(sql, null);
        }
        /// <summary>
        /// RunSQL 执行SQL
        /// </summary>
        /// <param name="sql">要执行的Transact-SQL 语句</param>
        /// <param name="ps">DB参数</param>
        /// <returns>返回影响的行数</returns>
        public int RunSql(string sql, params DbParameter[] ps)
        {
            // Cleared first so ErrMessage reflects only this statement. In transaction mode Close
            // uses it to decide between commit and rollback.
            ErrMessage = "";
            int _return = 0;
            // CreateSql runs before the try, so a failure while opening the connection or building
            // the command propagates to the caller instead of landing in ErrMessage.
            DbCommand cmd = CreateSql(ref sql, ps);
            try
            {
                // On failure 0 is returned, the same value as a statement that touched no rows;
                // only ErrMessage tells the two apart.
                _return = dbHelper.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                // This method logs only the exception. ExeSql, GetData, GetValue and GetRowCount
                // also log the SQL text and parameter values through ErrMessageAdd.
                if (WriteError)
                    Error.Error.WriteError(ex, WebPath);
            }
            finally
            {
                // Parameters are cleared before disposal so the caller's DbParameter objects are
                // detached from this command and can be passed to a later call. Some providers
                // reject a parameter that still belongs to another command's collection.
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return _return;
        }
        /// <summary>
        /// RunSQL 执行SQL
        /// </summary>
        /// <param name="sql">要执行的Transact-SQL 语句</param>
        /// <param name="ps">DB参数</param>
        /// <returns>返回影响的行数</returns>
        public int RunSql_List(string sql, List<DbParameter> ps)
        {
            // The _List wrappers turn a null list into a null array, which means no parameters; a
            // non-null list is copied into a new array.
            return RunSql(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 执行查询过程
        /// </summary>
        /// <param name="procName">要查询的数据库过程名</param>
        /// <returns>返回执行对象</returns>
        public DataTable RunProcToDataTable(string procName)
        {
            return RunProcToDataTable(procName, null);
        }
        /// <summary>
        /// 执行查询过程
        /// </summary>
        /// <param name="procName">要查询的数据库过程名</param>
        /// <param name="ps">DB参数</param>
        /// <returns>返回执行对象</returns>
        public DataTable RunProcToDataTable(string procName, params DbParameter[] ps)
        {
            ErrMessage = "";
            // CreateProc sets CommandType.StoredProcedure, so procName is sent as a name rather
            // than as SQL text, and the MySQL bracket and parameter rewriting in CreateSql does
            // not apply.
            DbCommand cmd = CreateProc(procName, ps);
            // Starts as an empty table, so a failed call returns a table with no rows and no
            // columns rather than null.
            DataTable dt = new DataTable();
            try
            {
                dt = dbHelper.ExecuteDataTable(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                    Error.Error.WriteError(ex, WebPath);
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// 执行查询过程
        /// </summary>
        /// <param name="procName">要查询的数据库过程名</param>
        /// <param name="ps">DB参数</param>
        /// <returns>返回执行对象</returns>
        public DataTable RunProcToDataTable_List(string procName, List<DbParameter> ps)
        {
            return RunProcToDataTable(procName, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 执行数据库过程
        /// </summary>
        /// <param name="procName">要执行的数据库过程名</param>
        public void RunProc(string procName)
        {
            RunProc(procName, null);
        }
        /// <summary>
        /// 执行数据库过程
        /// </summary>
        /// <param name="procName">要执行的数据库过程名</param>
        /// <param name="ps">DB参数</param>
        public void RunProc(string procName, params DbParameter[] ps)
        {
            ErrMessage = "";
            DbCommand cmd = CreateProc(procName, ps);
            try
            {
                // The affected-row count is discarded; only ErrMessage shows whether the procedure
                // failed.
                dbHelper.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                    Error.Error.WriteError(ex, WebPath);
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
        }
        /// <summary>
        /// 执行数据库过程
        /// </summary>
        /// <param name="procName">要执行的数据库过程名</param>
        /// <param name="ps">DB参数</param>
        public void RunProc_List(string procName, List<DbParameter> ps)
        {
            RunProc(procName, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 执行单值查询
        /// </summary>
        /// <param name="procName">数据库过程名</param>
        /// <returns>返回object</returns>
        public Object RunProcForObject(string procName)
        {
            return RunProcForObject(procName, null);
        }
        /// <summary>
        /// 执行单值查询
        /// </summary>
        /// <param name="procName">数据库过程名</param>
        /// <param name="ps">DB参数</param>
        /// <returns>返回object</returns>
        public Object RunProcForObject(string procName, params DbParameter[] ps)
        {
            ErrMessage = "";
            DbCommand cmd = CreateProc(procName, ps);
            // Null on failure. Unlike GetValue, this method never turns a null result into an
            // empty string, so callers must handle null themselves.
            object _return = null;
            try
            {
                _return = dbHelper.ExecuteScalar(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                    Error.Error.WriteError(ex, WebPath);
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return _return;
        }
        /// <summary>
        /// 执行单值查询
        /// </summary>
        /// <param name="procName">数据库过程名</param>
        /// <param name="ps">DB参数</param>
        /// <returns>返回object</returns>
        public Object RunProcForObject_List(string procName, List<DbParameter> ps)
        {
            return RunProcForObject(procName, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 执行返回DataReader类型的数据库过程
        /// </summary>
        /// <param name="procName">数据库过程名</param>
        /// <returns>返回IDataReader</returns>
        public DbDataReader RunProcToReader(string procName)
        {
            return RunProcToReader(procName, null);
        }
        /// <summary>
        /// 执行返回DataReader类型的数据库过程
        /// </summary>
        /// <param name="procName">数据库过程名</param>
        /// <param name="ps">DB参数</param>
        /// <returns>返回IDataReader</returns>
        public DbDataReader RunProcToReader(string procName, params DbParameter[] ps)
        {
            ErrMessage = "";
            DbCommand cmd = CreateProc(procName, ps);
            DbDataReader _return = null;
            try
            {
                // The reader keeps reading from the shared connection after this method returns,
                // so the caller must close it. Any transaction stays open until Close.
                _return = dbHelper.ExecuteReader(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                    Error.Error.WriteError(ex, WebPath);
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return _return;
        }
        /// <summary>
        /// 执行返回DataReader类型的数据库过程
        /// </summary>
        /// <param name="procName">数据库过程名</param>
        /// <param name="ps">DB参数</param>
        /// <returns>返回IDataReader</returns>
        public DbDataReader RunProcToReader_List(string procName, List<DbParameter> ps)
        {
            return RunProcToReader(procName, ps == null ? null : ps.ToArray());
        }
        private DbCommand CreateProc(string procName)
        {
            return CreateProc(procName, null);
        }
        /// <summary>
        /// Used by every procedure method. The command is created first, then OpenConn ensures the
        /// connection is open before the command is bound to it.
        /// </summary>
        private DbCommand CreateProc(string procName, params DbParameter[] ps)
        {
            DbCommand cmd = dbHelper.CreateProcCommand(procName);
            OpenConn();
            cmd.Connection = conn;
            cmd.CommandType = CommandType.StoredProcedure;
            // A command on a connection with a pending local transaction must carry that
            // transaction; SqlClient, for one, rejects commands that do not.
            if (_sqlTransaction && sqlTran != null)
            {
                cmd.Transaction = sqlTran;
            }
            if (ps != null)
            {
                // The caller's parameter objects are added as they are, not copied, and stay
                // attached until the caller's finally block clears the collection.
                cmd.Parameters.Clear();
                cmd.Parameters.AddRange(ps);
            }
            return cmd;
        }
        private DbCommand CreateSql(ref string sql)
        {
            return CreateSql(ref sql, null);
        }
        /// <summary>
        /// Shared by every SQL-text method. It takes sql by ref because the MySQL branch rewrites
        /// the text, and callers log that rewritten text on failure.
        /// </summary>
        private DbCommand CreateSql(ref string sql, params DbParameter[] ps)
        {
            // MySQL does not accept bracket quoting or @-named parameters here, so T-SQL style
            // text is rewritten before the command is built.
            if (dbHelper.ProviderName == Difference.DataBaseType.MySql)
            {
                // Splitting on single quotes puts text outside string literals at even indexes and
                // literal contents at odd ones, so literals stay untouched. A doubled quote ''
                // inside a literal produces an empty even part and keeps the parity, as in a
                // 'it''s' b, which splits into a , it, empty, s, b.
                string[] sqlParts = sql.Split('\'');
                for (int j = 0; j < sqlParts.Length; j++)
                {
                    if (j % 2 == 0)
                    {
                        // For example, SELECT [id] FROM [t] WHERE [n]=@n AND s='[x]' with
                        // parameter @n becomes SELECT `id` FROM `t` WHERE `n`=?n AND s='[x]'.
                        sqlParts[j] = sqlParts[j].Replace("[", "`").Replace("]", "`");
                        if (ps != null && ps.Length > 0)
                            foreach (DbParameter p in ps)
                            {
                                // The loop stops as soon as a segment has no @ left. Each
                                // ParameterName loses its first character, so names are expected
                                // to carry a one-character prefix such as @.
                                if (!sqlParts[j].Contains("@"))
                                    break;
                                else
                                    sqlParts[j] = sqlParts[j].Replace("@" + p.ParameterName.Substring(1), "?" + p.ParameterName.Substring(1));
                            }
                    }
                }
                // Rejoining with the same quote character restores the original literal boundaries
                // around the rewritten segments.
                sql = string.Join("'", sqlParts);
            }
            DbCommand cmd = dbHelper.CreateSqlsCommand(sql);
            OpenConn();
            cmd.Connection = conn;
            cmd.CommandType = CommandType.Text;
            // The same transaction rule as in CreateProc applies: while a transaction is pending,
            // every text command is enlisted in it.
            if (_sqlTransaction && sqlTran != null)
            {
                cmd.Transaction = sqlTran;
            }
            if (ps != null)
            {
                cmd.Parameters.Clear();
                cmd.Parameters.AddRange(ps);
            }
            return cmd;
        }
        /// <summary>
        /// 获取一行datarow
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataRow GetRow(string sql)
        {
            return GetRow(sql, null);
        }
        /// <summary>
        /// 获取一行datarow
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public DataRow GetRow(string sql, params DbParameter[] ps)
        {
            // Returns null both when the query fails and when it yields no rows; in the failure
            // case the message is left in ErrMessage.
            DataTable dt = GetData(sql, ps);
            if (dt != null && dt.Rows.Count > 0)
            {
                return GetData(sql, ps).Rows[0];
            }
            return null;
        }
        /// <summary>
        /// 获取一行datarow
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public DataRow GetRow_List(string sql, List<DbParameter> ps)
        {
            return GetRow(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 获取新添加的ID值
        /// </summary>
        /// <param name="sql">插入语句</param>
        /// <returns></returns>
        public object GetNewID(string sql)
        {
            // An empty returnId selects the path that asks the database for the generated key.
            return GetNewID(sql, "", new DbParameter[0]);
        }
        /// <summary>
        /// 插入数据，返回插入id
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public object insert<T>(string tableName, T t) where T : new()
        {
            // The keys of the returned map become both column names and parameter names. Each
            // value carries the field attributes, the value and the DbType used for its parameter.
            Dictionary<string, ModelTypeValue> propAndValue = Model.GetProperties<T>(t, true);
            if (propAndValue != null && propAndValue.Count > 0)
            {
                StringBuilder fieldNames = new StringBuilder(), fieldValue = new StringBuilder();
                List<DbParameter> ps = new List<DbParameter>();
                string indexId = "";
                foreach (string key in propAndValue.Keys)
                {
                    // An index marked IsInsert is written like any other column. Its value is kept
                    // as indexId so that GetNewID returns it instead of querying for a generated
                    // key.
                    if (propAndValue[key].faModel.IsIndex && propAndValue[key].faModel.IsInsert)
                    { indexId = propAndValue[key].value.ToString(); }
                    if (propAndValue[key].faModel.IsExternal)//外键
                        continue;
                    // An index without IsInsert is left out, so the database supplies its value
                    // and GetNewID reads it back.
                    if (propAndValue[key].faModel.IsIndex && !propAndValue[key].faModel.IsInsert)//跳过索引
                        continue;
                    if (propAndValue[key].faModel.IsModel)
                        continue;

                    // For properties Id (an index, not inserted), Name and Age on table T, this
                    // builds INSERT INTO [T]([Name],[Age])VALUES(@Name,@Age) with two parameters.
                    fieldNames.Append("[" + key + "],");
                    fieldValue.Append("@" + key + ",");
                    ps.Add(CreateParameter("@" + key, propAndValue[key].value, propAndValue[key].dbType));
                }
                string Sql = @"INSERT INTO [" + tableName + "](" + fieldNames.ToString().TrimEnd(',') +
                        ")VALUES(" + fieldValue.ToString().TrimEnd(',') + ")";

                return GetNewID(Sql, indexId, ps.ToArray());
            }
            // An empty string, not null, comes back when the model yields no properties; this
            // matches GetNewID's empty result on failure.
            return "";
        }
        /// <summary>
        /// 更新数据，返回更新的行数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public int update<T>(string tableName, T t) where T : new()
        {
            Dictionary<string, ModelTypeValue> propAndValue = Model.GetProperties<T>(t, false);
            if (propAndValue != null && propAndValue.Count > 0)
            {
                StringBuilder setFields = new StringBuilder();
                List<DbParameter> ps = new List<DbParameter>();
                string indexKey = "";
                foreach (string key in propAndValue.Keys)
                {
                    // Each IsIndex entry overwrites indexKey, so with several indexes the last one
                    // in the map's order forms the WHERE clause. The WHERE uses the index's
                    // FieldName as both column and parameter name, but parameters are named from
                    // map keys, so the two must be equal for the clause to bind.
                    if (propAndValue[key].faModel.IsIndex)
                    { indexKey = propAndValue[key].faModel.FieldName; }
                    else
                    if (!propAndValue[key].faModel.IsModel && !propAndValue[key].faModel.IsExternal)
                    {
                        setFields.Append("[" + key + "]=@" + key + ",");
                    }
                    // Every entry gets a parameter, including the index and the model and external
                    // entries left out of SET, so the index value is available to the WHERE.
                    ps.Add(CreateParameter("@" + key, propAndValue[key].value, propAndValue[key].dbType));
                }
                {
                    string Sql;
                    if (indexKey.Length > 0)
                    {
                        // With index Id plus Name and Age on table T, this gives UPDATE [T] SET
                        // [Name]=@Name,[Age]=@Age WHERE [Id]=@Id.
                        Sql = @"UPDATE [" + tableName + "] SET " + setFields.ToString().TrimEnd(',') + " WHERE [" + indexKey + "]=@" + indexKey;
                        return GetRowCount(Sql, ps.ToArray());
                    }
                    // Without an index nothing runs and 0 is returned, which looks the same as an
                    // update that matched no rows.
                    return 0;
                }
            }
            return 0;
        }
        /// <summary>
        /// 更新数据，返回更新的行数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="t"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public int update<T>(string tableName, T t, string @where, params DbParameter[] wPs) where T : new()
        {
            Dictionary<string, ModelTypeValue> propAndValue = Model.GetProperties<T>(t, false);
            if (propAndValue != null && propAndValue.Count > 0)
            {
                StringBuilder setFields = new StringBuilder();
                List<DbParameter> ps = new List<DbParameter>();
                Dictionary<string, string> validField = new Dictionary<string, string>();
                // wPs must not be null. Two where parameters whose names differ only in case make
                // Dictionary.Add throw ArgumentException. The names are kept without their
                // one-character prefix such as "@".
                foreach (DbParameter p in wPs)
                {
                    // For example, a where parameter @Id is stored under the key id.
                    validField.Add(p.ParameterName.Substring(1).ToLower(), "");
                }
                foreach (string key in propAndValue.Keys)
                {
                    // A property is left out of SET and out of the parameter list when its name,
                    // ignoring case, equals a where parameter's name less its prefix, so "@Title"
                    // matches Title. The where parameters are then the ones that bind.
                    if (!validField.ContainsKey(key.ToLower()))
                    {
                        // Index, model and external properties stay out of SET but still get a
                        // parameter, unless a where parameter shares their name.
                        if (!propAndValue[key].faModel.IsIndex && !propAndValue[key].faModel.IsModel && !propAndValue[key].faModel.IsExternal)
                            setFields.Append("[" + key + "]=@" + key + ",");
                        ps.Add(CreateParameter("@" + key, propAndValue[key].value, propAndValue[key].dbType));
                    }
                }
                // Where parameters are added last. Because properties with the same name were
                // skipped, each parameter name appears once in the list.
                foreach (DbParameter p in wPs)
                {
                    ps.Add(p);
                }
                {
                    // With where [Id]=@Id and a parameter @Id, a model with Id and Name gives
                    // UPDATE [T] SET [Name]=@Name WHERE [Id]=@Id, and the caller's @Id is the one
                    // that binds. An empty where updates every row in the table.
                    string Sql = @"UPDATE [" + tableName + "] SET " + setFields.ToString().TrimEnd(',') + (string.IsNullOrEmpty(@where) ? "" : " WHERE " + @where);
                    return GetRowCount(Sql, ps.ToArray());
                }
            }
            return 0;
        }

        public int update(string tableName, string setField, params DbParameter[] wPs)
        {
            // An empty where means the SET applies to every row; wPs then binds only the
            // parameters used inside setField.
            return update(tableName, setField, "", wPs);
        }

        public int update(string tableName, string setField, string whereStr, params DbParameter[] wPs)
        {
            // setField and whereStr are copied into the statement text verbatim; only the values
            // in wPs are sent as parameters.
            string Sql = @"UPDATE [" + tableName + "] SET " + setField + (string.IsNullOrEmpty(whereStr) ? "" : " WHERE " + whereStr);
            return GetRowCount(Sql, wPs);
        }

        /// <summary>
        /// 删除，返回删除的行数
        /// </summary> 
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int delete(string tableName, params DbParameter[] wPs)
        {
            // With no where text, every row of the table is deleted.
            return delete(tableName, "", wPs);
        }

        /// <summary>
        /// 删除，返回删除的行数
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public int delete(string tableName, string whereStr, params DbParameter[] wPs)
        {
            string Sql = @"DELETE FROM [" + tableName + "]" + (string.IsNullOrEmpty(whereStr) ? "" : " WHERE " + whereStr);
            return GetRowCount(Sql, wPs);
        }
        /// <summary>
        /// 查询一行数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="idValue">id</param>
        /// <returns></returns>
        public T select<T>(string tableName, string idValue) where T : new()
        {
            // The lookup uses a column literally named id and a parameter @id, whatever the
            // model's index is called. When nothing matches, the result is a new T with default
            // values rather than null, because GetModel starts from new T().
            return selectWhere<T>(tableName, "[id]=@id", CreateParameter("@id", idValue));
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<T> selectList<T>(string tableName) where T : new()
        {
            return selectListWhere<T>(tableName, "");
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<T> selectList<T>(string tableName, string idValue) where T : new()
        {
            return selectListWhere<T>(tableName, "[id]=@id", CreateParameter("@id", idValue));
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public T selectWhere<T>(string tableName, string whereStr, params DbParameter[] ps) where T : new()
        {
            return selectWhere<T>(tableName, whereStr, "", ps);
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public T selectWhere<T>(string tableName, string whereStr, string orderStr, params DbParameter[] ps) where T : new()
        {
            return selectWhere<T>(tableName, whereStr, orderStr, "", ps);
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public T selectWhere<T>(string tableName, string whereStr, string orderStr, string prefix, params DbParameter[] ps) where T : new()
        {
            // Called without an instance, this returns the column names to select. If it is empty,
            // default(T) comes back, which is null for classes.
            var props = Model.GetProperties<T>();//属性列表
            if (props != null && props.Count > 0)
            {
                // With prefix a. and columns Id and Name on T, and where [Id]=@Id, the text is
                // Select top 1 a.[Id],a.[Name] From T WHERE [Id]=@Id. The table name is not
                // bracketed here, so it can carry an alias or join, and orderStr must include its
                // own ORDER BY.
                string sql = "Select top 1 " + prefix + "[" + string.Join("],"+prefix+"[", props.ToArray()) + "] From " + tableName +
                    (!(string.IsNullOrEmpty(whereStr)) ? " WHERE " + whereStr : "") +
                        (string.IsNullOrEmpty(orderStr) ? "" : (" " + orderStr));
                // The T-SQL style text is passed to Difference.SelectTop together with
                // dbHelper.getProviderName, and the text returned from that call is what runs.
                return GetModel<T>(Base.DataBase.Difference.SelectTop(dbHelper.getProviderName, sql), ps);
            }
            return default(T);
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public List<T> selectListWhere<T>(string tableName, string whereStr, params DbParameter[] ps) where T : new()
        {
            return selectListWhere<T>(tableName, whereStr, "", "", ps);
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public List<T> selectListWhere<T>(string tableName, string whereStr, string orderStr, params DbParameter[] ps) where T : new()
        {
            return selectListWhere<T>(tableName, whereStr, orderStr, "", ps);
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public List<T> selectListWhere<T>(string tableName, string whereStr, string orderStr, string num, params DbParameter[] ps) where T : new()
        {
            return selectListWhere<T>(tableName, whereStr, orderStr, num, "", ps);
        }
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public List<T> selectListWhere<T>(string tableName, string whereStr, string orderStr, string num, string prefix, params DbParameter[] ps) where T : new()
        {
            var props = Model.GetProperties<T>();//属性列表
            if (props != null && props.Count > 0)
            {
                string Sql = "";
                // With num empty, no top is added and SelectTop is not called. Otherwise num is
                // inserted into the text exactly as given.
                if (!string.IsNullOrEmpty(num))
                    Sql = Base.DataBase.Difference.SelectTop(dbHelper.getProviderName
                        , "Select top " + num + " " + prefix + "[" + string.Join("]," + prefix + "[", props.ToArray()) + "] From " + tableName +
                    (!(string.IsNullOrEmpty(whereStr)) ? " WHERE " + whereStr : "") +
                        (!(string.IsNullOrEmpty(orderStr)) ? " " + orderStr : ""));
                else
                    Sql = "Select " + prefix + "[" + string.Join("]," + prefix + "[", props.ToArray()) + "] From " + tableName +
                (!(string.IsNullOrEmpty(whereStr)) ? " WHERE " + whereStr : "") +
                    (!string.IsNullOrEmpty(orderStr) ? " " + orderStr : "");
                // A failed query yields an empty list, because GetData returns an empty table on
                // error.
                return GetModelList<T>(Sql, ps);
            }
            return new List<T>();
        }
        /// <summary>
        /// 获取新添加的ID值
        /// </summary>
        /// <param name="sql">插入语句</param>
        /// <param name="ps">DB参数</param>
        /// <returns></returns>
        public object GetNewID(string sql, params DbParameter[] ps)
        {
            return GetNewID(sql, "", ps);
        }
        /// <summary>
        /// 获取新添加的ID值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="returnId">如果不为空则返回插入的值</param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public object GetNewID(string sql, string returnId, params DbParameter[] ps)
        {
            // cmd stays null until CreateSql succeeds, which is why the finally block checks it
            // before clearing and disposing.
            DbCommand cmd = null;
            object id = null;
            try
            {
                {
                    // Unlike the other execution methods, CreateSql runs inside the try here, so a
                    // failure to open the connection is also caught, stored and logged.
                    switch (dbHelper.ProviderName)
                    {
                        case Difference.DataBaseType.SqlServer:
                            // With an empty returnId, a second statement is appended to the insert
                            // and its scalar is taken as the new key. Otherwise the insert runs
                            // alone, and returnId becomes the result when at least one row was
                            // affected.
                            if (string.IsNullOrEmpty(returnId))
                            {
                                sql = sql + ";select SCOPE_IDENTITY();";
                                cmd = CreateSql(ref sql, ps);
                                id = dbHelper.ExecuteScalar(cmd);
                            }
                            else
                            {
                                cmd = CreateSql(ref sql, ps);
                                if (dbHelper.ExecuteNonQuery(cmd) > 0)
                                    id = returnId;
                            }
                            break;
                        case Difference.DataBaseType.SqLite:
                            if (string.IsNullOrEmpty(returnId))
                            {
                                sql = sql + ";select last_insert_rowid();";
                                cmd = CreateSql(ref sql, ps);
                                id = dbHelper.ExecuteScalar(cmd);
                            }
                            else
                            {
                                cmd = CreateSql(ref sql, ps);
                                if (dbHelper.ExecuteNonQuery(cmd) > 0)
                                    id = returnId;
                            }
                            break;
                        case Difference.DataBaseType.MySql:
                            if (string.IsNullOrEmpty(returnId))
                            {
                                // The suffix is added before CreateSql, so for MySQL it passes
                                // through the bracket and parameter rewrite along with the insert.
                                sql = sql + ";select @@IDENTITY;";
                                cmd = CreateSql(ref sql, ps);
                                id = dbHelper.ExecuteScalar(cmd);
                            }
                            else
                            {
                                cmd = CreateSql(ref sql, ps);
                                if (dbHelper.ExecuteNonQuery(cmd) > 0)
                                    id = returnId;
                            }
                            break;
                        default:
                            cmd = CreateSql(ref sql, ps);
                            // Other providers defer to dbHelper.returnID, which receives
                            // ErrMessage by ref.
                            id = dbHelper.returnID(cmd, ref ErrMessage);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                {
                    // The failing SQL is logged as rewritten and with any identity suffix,
                    // together with its parameter values, before the exception itself.
                    Error.Error.WriteError(ErrMessageAdd(sql, ps), WebPath);
                    Error.Error.WriteError(ex, WebPath);
                }
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                }
            }
            // Null is replaced by an empty string, so callers see "" both on failure and when a
            // returnId insert affected no rows.
            if (id != null)
                return id;
            return "";
        }
        /// <summary>
        /// 获取新添加的ID值
        /// </summary>
        /// <param name="sql">插入语句</param>
        /// <param name="ps">DB参数</param>
        /// <returns></returns>
        public object GetNewID_List(string sql, List<DbParameter> ps)
        {
            return GetNewID(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 执行SQL语句，返回布尔值
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool ExeSql(string sql)
        {
            return ExeSql(sql, null);
        }
        /// <summary>
        /// 执行SQL语句，返回布尔值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public bool ExeSql(string sql, params DbParameter[] ps)
        {
            ErrMessage = "";
            bool _return = false;
            DbCommand cmd = CreateSql(ref sql, ps);
            try
            {
                dbHelper.ExecuteNonQuery(cmd);
                // True means only that no exception was thrown; a statement that affected no rows
                // still returns true.
                _return = true;
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                {
                    Error.Error.WriteError(ErrMessageAdd(sql, ps), WebPath);
                    Error.Error.WriteError(ex, WebPath);
                }
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return _return;
        }
        /// <summary>
        /// 执行SQL语句，返回布尔值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public bool ExeSql_List(string sql, List<DbParameter> ps)
        {
            return ExeSql(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 查询返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetData(string sql)
        {
            return GetData(sql, null);
        }
        /// <summary>
        /// 查询返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public DataTable GetData(string sql, params DbParameter[] ps)
        {
            ErrMessage = "";
            DbCommand cmd = CreateSql(ref sql, ps);
            // Starts as an empty table, so a failed query returns zero rows instead of null.
            // GetRow, GetModel and GetModelList rely on that.
            DataTable dt = new DataTable();
            try
            {
                dt = dbHelper.ExecuteDataTable(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                {
                    Error.Error.WriteError(ErrMessageAdd(sql, ps), WebPath);
                    Error.Error.WriteError(ex, WebPath);
                }
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// 查询返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public DataTable GetData_List(string sql, List<DbParameter> ps)
        {
            return GetData(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 查询返回数据集list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <returns></returns>
        public List<T> GetModelList<T>(string sql) where T : new()
        {
            // The typed null local selects the List overload. A bare null literal would be
            // ambiguous between the params array and List overloads.
            List<DbParameter> ps = null;
            return GetModelList<T>(sql, ps);
        }
        /// <summary>
        /// 查询返回数据集list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public List<T> GetModelList<T>(string sql, params DbParameter[] ps) where T : new()
        {
            DataTable dt = GetData(sql, ps);
            List<T> t = Database.DataTable2Model<T>(dt);
            // The table is disposed once mapped; the returned objects hold the converted values
            // and do not refer to it.
            dt.Dispose();
            return t;
        }
        /// <summary>
        /// 查询返回数据集list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public List<T> GetModelList<T>(string sql, List<DbParameter> ps) where T : new()
        {
            return GetModelList<T>(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 查询返回数据对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <returns></returns>
        public T GetModel<T>(string sql) where T : new()
        {
            List<DbParameter> ps = null;
            return GetModel<T>(sql, ps);
        }
        /// <summary>
        /// 查询返回数据对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public T GetModel<T>(string sql, params DbParameter[] ps) where T : new()
        {
            DataTable dt = GetData(sql, ps);
            // Starts as new T(), so no rows or a failed query give a default-constructed object
            // rather than null.
            T t = new T();
            if (dt.Rows.Count > 0)
            {
                t = DataRow2Model<T>(dt.Rows[0]);
            }
            dt.Dispose();
            return t;
        }
        /// <summary>
        /// 查询返回数据对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public T GetModel<T>(string sql, List<DbParameter> ps) where T : new()
        {
            return GetModel<T>(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 查询返回一个DataReader
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public IDataReader GetDr(string sql)
        {
            return GetDr(sql, null);
        }
        /// <summary>
        /// 查询返回一个DataReader
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public IDataReader GetDr(string sql, params DbParameter[] ps)
        {
            ErrMessage = "";
            DbCommand cmd = CreateSql(ref sql, ps);
            IDataReader dr = null;
            try
            {
                // The reader is returned still open on the shared connection, and the caller must
                // close it.
                dr = dbHelper.ExecuteReader(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                    Error.Error.WriteError(ex, WebPath);
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return dr;
        }
        /// <summary>
        /// 查询返回一个DataReader
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public IDataReader GetDr_List(string sql, List<DbParameter> ps)
        {
            return GetDr(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 执行克查询SQL，获取单值
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public object GetValue(string sql)
        {
            return GetValue(sql, null);
        }
        /// <summary>
        /// 执行克查询SQL，获取单值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public object GetValue(string sql, params DbParameter[] ps)
        {
            ErrMessage = "";
            object _return = null;
            DbCommand cmd = CreateSql(ref sql, ps);
            try
            {
                _return = dbHelper.ExecuteScalar(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                {
                    Error.Error.WriteError(ErrMessageAdd(sql, ps), WebPath);
                    Error.Error.WriteError(ex, WebPath);
                }
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            // Null from a failure or from ExecuteScalar becomes an empty string. Callers cannot
            // tell a failure from an absent value without checking ErrMessage.
            if (_return != null)
                return _return;
            return "";
        }
        /// <summary>
        /// 执行克查询SQL，获取单值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public object GetValue_List(string sql, List<DbParameter> ps)
        {
            return GetValue(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 获取影响行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int GetRowCount(string sql)
        {
            return GetRowCount(sql, null);
        }
        /// <summary>
        /// 获取影响行数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public int GetRowCount(string sql, params DbParameter[] ps)
        {
            ErrMessage = "";
            DbCommand cmd = CreateSql(ref sql, ps);
            int _return = 0;
            try
            {
                // Returns ExecuteNonQuery's count; insert, both model update overloads, the raw
                // update and delete all report their results through this method.
                _return = dbHelper.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                {
                    Error.Error.WriteError(ErrMessageAdd(sql, ps), WebPath);
                    Error.Error.WriteError(ex, WebPath);
                }
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return _return;
        }
        /// <summary>
        /// 获取影响行数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public int GetRowCount_List(string sql, List<DbParameter> ps)
        {
            return GetRowCount(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 执行SQL查询，返回DataReader，不要忘记使用时关闭DataReader
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DbDataReader ExecuteReader(string sql)
        {
            return ExecuteReader(sql, null);
        }
        /// <summary>
        /// 执行SQL查询，返回DataReader，不要忘记使用时关闭DataReader
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public DbDataReader ExecuteReader(string sql, params DbParameter[] ps)
        {
            ErrMessage = "";
            DbDataReader _return = null;
            DbCommand cmd = CreateSql(ref sql, ps);
            try
            {
                // Same behavior as GetDr but typed as DbDataReader; the caller owns and must close
                // the reader.
                _return = dbHelper.ExecuteReader(cmd);
            }
            catch (Exception ex)
            {
                ErrMessage = ex.Message;
                if (WriteError)
                    Error.Error.WriteError(ex, WebPath);
            }
            finally
            {
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return _return;
        }
        /// <summary>
        /// 执行SQL查询，返回DataReader，不要忘记使用时关闭DataReader
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public DbDataReader ExecuteReader_List(string sql, List<DbParameter> ps)
        {
            return ExecuteReader(sql, ps == null ? null : ps.ToArray());
        }
        /// <summary>
        /// 创建新的数据库参数
        /// </summary>
        /// <returns></returns>
        public DbParameter CreateParameter()
        {
            return dbHelper.CreateParameter();
        }
        /// <summary>
        /// 创建新的数据库参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public DbParameter CreateParameter(string name, object value)
        {
            return dbHelper.CreateParameter(name, value);
        }
        /// <summary>
        /// 创建新的数据库参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public DbParameter CreateParameter(string name, object value, DbType dbType)
        {
            return dbHelper.CreateParameter(name, value, dbType);
        }
        /// <summary>
        /// 创建新的数据库参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public DbParameter CreateParameter(string name, DbType dbType, int size)
        {
            // A parameter built from name, type and size gets a null value and
            // ParameterDirection.Output, so it can be read back after the command runs.
            return CreateParameter(name, null, dbType, size, ParameterDirection.Output);
        }
        /// <summary>
        /// 创建新的数据库参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns> 
        public DbParameter CreateParameter(string name, string value, DbType dbType, int size)
        {
            // The cast to object selects the object overload; without it this call would bind to
            // itself and recurse.
            return CreateParameter(name, (object)value, dbType, size);
        }
        /// <summary>
        /// 创建新的数据库参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public DbParameter CreateParameter(string name, object value, DbType dbType, int size)
        {
            return dbHelper.CreateParameter(name, value, dbType, size);
        }
        /// <summary>
        /// 创建新的数据库参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="Direction"></param>
        /// <returns></returns>
        public DbParameter CreateParameter(string name, object value, DbType dbType, int size, ParameterDirection Direction)
        {
            return dbHelper.CreateParameter(name, value, dbType, size, Direction);
        }

        /// <summary>
        /// datatable转models
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> DataTable2Model<T>(DataTable dt) where T : new()
        {
            // Maps each row to a new T: every public writable property is filled from the column
            // named by its FieldName attribute or, failing that, by its own name.
            List<T> ls = new List<T>();
            // Column names go into a dictionary with the default ordinal comparer, so a property
            // or FieldName must match a column's case exactly to be filled.
            Dictionary<string, string> columns = new Dictionary<string, string>();
            foreach (DataColumn dc in dt.Columns)
            {
                columns.Add(dc.ColumnName, dc.ColumnName);
            }
            T vo = default(T);
            foreach (DataRow dr in dt.Rows)
            {
                // A new T is created per row. Properties with no matching column keep whatever the
                // constructor gave them.
                vo = new T();
                foreach (PropertyInfo property in vo.GetType().GetProperties())
                {
                    if (!property.CanWrite)
                        continue;

                    Base.Conn.Attribute.FieldAttribute faModel = null;
                    var aaObjList = property.GetCustomAttributesData();
                    // Named arguments of each FieldAttribute on the property are copied into a new
                    // FieldAttribute, and other attributes are ignored. A later FieldAttribute
                    // with named arguments replaces an earlier one.
                    foreach (var aaobj in aaObjList)
                    {
                        var NamedArguments = aaobj.NamedArguments;
                        if (NamedArguments != null && NamedArguments.Count > 0 && aaobj.AttributeType == typeof(Base.Conn.Attribute.FieldAttribute))
                        {
                            faModel = new Base.Conn.Attribute.FieldAttribute();
                            foreach (var arg in NamedArguments)
                            {
                                PropertyInfo p_name = faModel.GetType().GetProperty(arg.MemberInfo.Name);
                                var v_value = arg.TypedValue.Value;
                                if (v_value != null)
                                {
                                    // Nullable attribute properties are converted to their
                                    // underlying type, since Convert.ChangeType cannot target
                                    // Nullable<T> directly.
                                    var type = Nullable.GetUnderlyingType(p_name.PropertyType) == null ? p_name.PropertyType : Nullable.GetUnderlyingType(p_name.PropertyType);
                                    p_name.SetValue(faModel, Convert.ChangeType(v_value, type), null);
                                }
                            }
                        }
                    }
                    // The column to read defaults to the property name, and a non-empty FieldName
                    // overrides it. For example, a property Title with FieldName set to t_title
                    // reads column t_title.
                    string FieldName = property.Name;
                    if (faModel != null && !string.IsNullOrEmpty(faModel.FieldName))
                    {
                        FieldName = faModel.FieldName;
                    }
                    if (columns.ContainsKey(FieldName))
                    {
                        object value = dr[FieldName];
                        // DBNull leaves the property at its constructed value. Other values are
                        // converted to the property's type using the current culture, so a decimal
                        // column read into a string property is formatted with that culture's
                        // decimal separator.
                        if (value != DBNull.Value)
                        {
                            value = Convert.ChangeType(value, property.PropertyType, System.Globalization.CultureInfo.CurrentCulture);
                            property.SetValue(vo, value, null);
                        }
                    }
                }
                ls.Add(vo);
            }
            return ls;
        }
        /// <summary>
        /// datarow转model
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static T DataRow2Model<T>(DataRow dr) where T : new()
        {
            // Maps a single row the same way DataTable2Model maps each row, including the
            // FieldName override, the exact-case column match and DBNull handling.
            T vo = new T();
            Dictionary<string, string> columns = new Dictionary<string, string>();
            foreach (DataColumn dc in dr.Table.Columns)
            {
                columns.Add(dc.ColumnName, dc.ColumnName);
            }
            foreach (PropertyInfo property in vo.GetType().GetProperties())
            {
                if (!property.CanWrite)
                    continue;

                Base.Conn.Attribute.FieldAttribute faModel = null;
                var aaObjList = property.GetCustomAttributesData();
                foreach (var aaobj in aaObjList)
                {
                    var NamedArguments = aaobj.NamedArguments;
                    if (NamedArguments != null && NamedArguments.Count > 0 && aaobj.AttributeType == typeof(Base.Conn.Attribute.FieldAttribute))
                    {
                        faModel = new Base.Conn.Attribute.FieldAttribute();
                        foreach (var arg in NamedArguments)
                        {
                            PropertyInfo p_name = faModel.GetType().GetProperty(arg.MemberInfo.Name);
                            var v_value = arg.TypedValue.Value;
                            if (v_value != null)
                            {
                                var type = Nullable.GetUnderlyingType(p_name.PropertyType) == null ? p_name.PropertyType : Nullable.GetUnderlyingType(p_name.PropertyType);
                                p_name.SetValue(faModel, Convert.ChangeType(v_value, type), null);
                            }
                        }
                    }
                }
                string FieldName = property.Name;
                if (faModel != null && !string.IsNullOrEmpty(faModel.FieldName))
                {
                    FieldName = faModel.FieldName;
                }
                if (columns.ContainsKey(FieldName))
                {
                    object value = dr[FieldName];
                    if (value != DBNull.Value)
                    {
                        value = Convert.ChangeType(value, property.PropertyType, System.Globalization.CultureInfo.CurrentCulture);
                        property.SetValue(vo, value, null);
                    }
                }
            }
            return vo;
        }
        /// <summary>
        /// 错误的SQL语句加上参数树枝
        /// </summary>
        /// <param name="ps"></param>
        /// <returns></returns>
        private string ErrMessageAdd(string Sql, DbParameter[] ps)
        {
            // Builds the text logged on failure: the SQL followed by one line per parameter. For
            // example, UPDATE [t] SET [a]=@a with @a set to 5 gives UPDATE [t] SET [a]=@a, a line
            // break, then @a = 5.
            StringBuilder errMessage = new StringBuilder();
            errMessage.Append(Sql);
            if (ps != null)
            {
                foreach (DbParameter p in ps)
                {
                    errMessage.Append("\r\n" + p.ParameterName + " = " + p.Value);
                }
            }
            return errMessage.ToString();
        }
    }
}
