/*
 * Adds a field relation between two model tables only when the same four-value combination is not
 * already stored.
 */
using Base.Conn;

namespace Web.UI.Admin.Tem
{
    /// <summary>
    /// 模型关联操作类
    /// </summary>
    public class Relation
    {
        /// <summary>
        /// 系统自动添加关联，已存在时不再添加
        /// </summary>
        /// <param name="Mdbname">模型表名</param>
        /// <param name="RelMdbname">关联模型表名</param>
        /// <param name="FieldName">字段</param>
        /// <param name="RelFieldName">关联字段</param>
        public static bool SysAutoAdd(string Mdbname, string RelMdbname, string FieldName, string RelFieldName)
        {
            bool IsAdd = false;
            Database db = new Database();
            // All four values must match for a row to count as existing. The same pair in swapped
            // order counts as a different relation.
            string id = db.GetValue("select [ID] from [Tem_Relation] where [Mdbname]=@Mdbname and [FieldName]=@FieldName and [RelMdbname]=@RelMdbname and [RelFieldName]=@RelFieldName",
                db.CreateParameter("@Mdbname", Mdbname), db.CreateParameter("@FieldName", FieldName), db.CreateParameter("@RelMdbname", RelMdbname), db.CreateParameter("@RelFieldName", RelFieldName)).ToString();
            // Lookup and insert share one connection. The method returns true only when a row was
            // inserted now, so an existing relation yields false.
            if (id.Length == 0)
            {
                IsAdd = db.RunSql("insert into [Tem_Relation]([Mdbname],[FieldName],[RelMdbname],[RelFieldName]) values(@Mdbname,@FieldName,@RelMdbname,@RelFieldName)",
                    db.CreateParameter("@Mdbname", Mdbname), db.CreateParameter("@FieldName", FieldName), db.CreateParameter("@RelMdbname", RelMdbname), db.CreateParameter("@RelFieldName", RelFieldName)) > 0;
            }
            db.Dispose();
            return IsAdd;
        }
    }
}
