/*
 * Rewrites SQL Server style "select top N" queries for the other supported databases by moving N
 * into a trailing LIMIT clause.
 */
using System.Text.RegularExpressions;

namespace Base.DataBase
{
    /// <summary>
    /// 不同数据库的SQL差异
    /// </summary>
    public class Difference
    {
        /// <summary>
        /// 数据库类型
        /// </summary>
        public enum DataBaseType { SqlServer, SqLite, MySql }

        /// <summary>
        /// Select top N 转为对应数据库的写法
        /// </summary>
        public static string SelectTop(DataBaseType type, string sql)
        {
            if (type == DataBaseType.SqlServer)
                return sql;
            // For example, "select top 10 * from [A] order by [ID] desc" becomes "Select * from
            // [A] order by [ID] desc LIMIT 10". Queries that do not start with select top are
            // returned unchanged.
            Match m = Regex.Match(sql, @"^\s*select\s+top\s+(\S+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                return sql;
            return "Select " + m.Groups[2].Value + " LIMIT " + m.Groups[1].Value;
        }
    }
}
