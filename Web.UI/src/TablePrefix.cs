/*
 * Table names pass through unchanged, and GetTablePrefix returns an empty string.
 */
namespace Web.UI
{
    public class TablePrefix
    {
        protected static string GetTablePrefix()
        {
            return "";
        }

        public static string GetTableName(string TableName)
        {
            return TableName;
        }
    }
}
