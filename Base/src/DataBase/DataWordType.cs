/*
 * Maps a database column type name to one of seven WordType codes, and turns a numeric code back
 * into its enum name. SqlType tests type families in a fixed order, so an earlier test wins over a
 * later one.
 */
namespace Base.DataBase
{
    /// <summary>
    /// 字段类型归类
    /// </summary>
    public class DataWordType
    {
        /// <summary>
        /// 字段类型代码
        /// </summary>
        public enum WordType
        {
            整数 = 1,
            字符 = 2,
            小数 = 3,
            长文本 = 4,
            日期 = 5,
            布尔 = 6,
            二进制 = 7
        }
        private string sqlLink = "";
        /// <param name="sqlLink">数据库连接</param>
        public DataWordType(string sqlLink)
        {
            this.sqlLink = sqlLink;
        }
        /// <summary>
        /// 数据库类型名归为字段类型
        /// </summary>
        /// <param name="typeName">数据库类型名</param>
        /// <param name="xscale">小数位数</param>
        public WordType SqlType(string typeName, int xscale)
        {
            // The name is lowercased and any size suffix is cut off, so "nvarchar(50)" is tested
            // as "nvarchar". A null name becomes empty and falls through to 字符.
            string t = (typeName ?? "").ToLower();
            int p = t.IndexOf('(');
            if (p >= 0)
                t = t.Substring(0, p).Trim();
            // tinyint(1) is matched on the full original name before the int test, because after
            // trimming it would read as plain tinyint and be taken as 整数.
            if (t == "bit" || t == "bool" || t == "boolean" || (typeName ?? "").ToLower() == "tinyint(1)")
                return WordType.布尔;
            if (t.Contains("int"))
                return WordType.整数;
            if (t == "decimal" || t == "numeric" || t == "money" || t == "smallmoney")
                return xscale > 0 ? WordType.小数 : WordType.整数;
            if (t == "float" || t == "real" || t == "double")
                return WordType.小数;
            // This test comes before the text test, so datetime and timestamp both land in 日期.
            if (t.Contains("date") || t.Contains("time"))
                return WordType.日期;
            if (t == "text" || t == "ntext" || t.EndsWith("text") || t == "clob" || t == "xml")
                return WordType.长文本;
            if (t.Contains("binary") || t.Contains("blob") || t == "image")
                return WordType.二进制;
            return WordType.字符;
        }
        /// <summary>
        /// 字段类型代码的名称
        /// </summary>
        public static string GetDataWordTypeName(string code)
        {
            int i;
            // For example, "3" gives 小数. A non-numeric code or a number outside 1 to 7, such as
            // "9", gives "".
            if (int.TryParse(code, out i) && global::System.Enum.IsDefined(typeof(WordType), i))
                return ((WordType)i).ToString();
            return "";
        }
    }
}
