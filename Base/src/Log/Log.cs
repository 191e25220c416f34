/*
 * Records one row in the Log table per data operation, storing the operation name, the table name
 * and the current time.
 */
using System;
using Base.Conn;

namespace Base.Log
{
    /// <summary>
    /// 数据操作日志
    /// </summary>
    public class Log
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public enum Operation
        {
            Add,
            Modify
        }
        /// <summary>
        /// 写入一条操作日志
        /// </summary>
        /// <param name="op">操作类型</param>
        /// <param name="tableName">操作的表名</param>
        public static void Add(Operation op, string tableName)
        {
            Database db = new Database();
            // op.ToString() stores the enum name, Add or Modify, not its number. A new Database is
            // created and disposed for each entry.
            db.RunSql("insert into [Log]([Operation],[TableName],[AddTime]) values(@Operation,@TableName,@AddTime)", db.CreateParameter("@Operation", op.ToString()), db.CreateParameter("@TableName", tableName), db.CreateParameter("@AddTime", DateTime.Now));
            db.Dispose();
        }
    }
}
