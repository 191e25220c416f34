/*
 * Describes a table's columns for whichever database engine `db.GetSQL()` reports. Each engine
 * gets its own metadata query, but the aliases ColName, TypeName, Xscale, ColStat and
 * IsFulltextindexed give all of them the same shape for mapping into `Word`. SQLite does not
 * return a scale column, so the scale is parsed from the type text afterwards. Column descriptions
 * are read only on MySQL and SQL Server, and every other engine returns an empty string without
 * running a query.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Base.Conn;
using Base.DataBase;

namespace Web.BLL.Admin
{
    /// <summary>
    /// 数据表字段信息（连接 SyCms 即网站数据库）
    /// </summary>
    public class FieldMessage
    {
        /// <summary>
        /// 网站数据库中表的字段
        /// </summary>
        public List<Base.DataBase.Model.Word> ReadList(string TableName)
        {
            // The one-argument form always passes "SyCms" as the link name.
            return ReadList(TableName, "SyCms");
        }
        /// <summary>
        /// 表的字段：名称、类型、小数位数、主键、全文索引
        /// </summary>
        public List<Base.DataBase.Model.Word> ReadList(string TableName, string SqlLink)
        {
            Database db = new Database();
            string sql;
            switch (db.GetSQL())
            {
                case Difference.DataBaseType.SqLite:
                    sql = "select [name] as ColName,[type] as TypeName,[pk]>0 as ColStat from pragma_table_info(@TableName) order by [cid]";
                    break;
                case Difference.DataBaseType.MySql:
                    // COLUMN_KEY='PRI' marks primary-key columns. A column counts as full-text
                    // indexed when any FULLTEXT index in the current schema includes it.
                    sql = "select c.COLUMN_NAME as ColName,c.COLUMN_TYPE as TypeName,c.NUMERIC_SCALE as Xscale,c.COLUMN_KEY='PRI' as ColStat,"
                        + "exists(select 1 from information_schema.STATISTICS s where s.TABLE_SCHEMA=c.TABLE_SCHEMA and s.TABLE_NAME=c.TABLE_NAME and s.COLUMN_NAME=c.COLUMN_NAME and s.INDEX_TYPE='FULLTEXT') as IsFulltextindexed"
                        + " from information_schema.COLUMNS c where c.TABLE_SCHEMA=database() and c.TABLE_NAME=@TableName order by c.ORDINAL_POSITION";
                    break;
                default:
                    // Every other engine is treated as SQL Server. A column counts as primary key
                    // when it belongs to an index with `is_primary_key`=1. A null full-text
                    // property becomes 0, and both flags are cast to bit.
                    sql = "select c.name as ColName,t.name as TypeName,c.scale as Xscale,"
                        + "cast(case when exists(select 1 from sys.index_columns ic join sys.indexes i on i.object_id=ic.object_id and i.index_id=ic.index_id where i.is_primary_key=1 and ic.object_id=c.object_id and ic.column_id=c.column_id) then 1 else 0 end as bit) as ColStat,"
                        + "cast(isnull(columnproperty(c.object_id,c.name,'IsFulltextIndexed'),0) as bit) as IsFulltextindexed"
                        + " from sys.columns c join sys.types t on t.user_type_id=c.user_type_id where c.object_id=object_id(@TableName) order by c.column_id";
                    break;
            }
            List<Base.DataBase.Model.Word> list = db.GetModelList<Base.DataBase.Model.Word>(sql, db.CreateParameter("@TableName", TableName));
            if (db.GetSQL() == Difference.DataBaseType.SqLite)
            {
                // SQLite 的小数位数写在类型名中，如 DECIMAL(10,2)
                foreach (Base.DataBase.Model.Word w in list)
                {
                    // The capture takes the digits after the comma before ")", so "DECIMAL(10,2)"
                    // gives 2. "VARCHAR(50)" has no comma and leaves Xscale unchanged.
                    Match m = Regex.Match(w.TypeName, @",\s*(\d+)\s*\)");
                    if (m.Success)
                        w.Xscale = int.Parse(m.Groups[1].Value);
                }
            }
            db.Dispose();
            return list;
        }
        /// <summary>
        /// 字段的说明，数据库不保存说明时为空
        /// </summary>
        public string ReadDataDescription(string TableName, string ColName, string SqlLink)
        {
            Database db = new Database();
            string sql = "";
            // sql stays "" for any engine not listed, and that empty string is what makes the
            // method skip the query.
            switch (db.GetSQL())
            {
                case Difference.DataBaseType.MySql:
                    sql = "select COLUMN_COMMENT from information_schema.COLUMNS where TABLE_SCHEMA=database() and TABLE_NAME=@TableName and COLUMN_NAME=@ColName";
                    break;
                case Difference.DataBaseType.SqlServer:
                    // The description is the MS_Description extended property, matched on the
                    // table's object id and the column's ColumnId.
                    sql = "select value from sys.extended_properties where name='MS_Description' and major_id=object_id(@TableName) and minor_id=columnproperty(major_id,@ColName,'ColumnId')";
                    break;
            }
            string str = "";
            if (sql.Length > 0)
                str = db.GetValue(sql, db.CreateParameter("@TableName", TableName), db.CreateParameter("@ColName", ColName)).ToString();
            db.Dispose();
            return str;
        }
    }
}
