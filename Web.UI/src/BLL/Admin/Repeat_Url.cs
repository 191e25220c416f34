/*
 * Stores which URL each (Type, ClassID, TemID) combination uses, and finds other classes that use
 * the same URL.
 */
using System.Collections.Generic;
using System.Data.Common;
using Base.Conn;

namespace Web.BLL.Admin
{
    /// <summary>
    /// 已使用的地址
    /// </summary>
    public class Repeat_Url
    {
        /// <summary>
        /// Type, ClassID and TemID form the row key; Url is added only for statements that write
        /// it.
        /// </summary>
        private DbParameter[] Key(Database db, Web.Model.Admin.Repeat_Url m, bool url)
        {
            List<DbParameter> ps = new List<DbParameter> { db.CreateParameter("@Type", m.Type), db.CreateParameter("@ClassID", m.ClassID), db.CreateParameter("@TemID", m.TemID) };
            if (url)
                ps.Add(db.CreateParameter("@Url", m.Url));
            return ps.ToArray();
        }
        /// <summary>
        /// 修改地址，返回影响行数
        /// </summary>
        public int Update(Web.Model.Admin.Repeat_Url m)
        {
            Database db = new Database();
            // The return value is the affected row count, so 0 means no row exists for that key
            // yet.
            int rows = db.RunSql("update [Repeat_Url] set [Url]=@Url where [Type]=@Type and [ClassID]=@ClassID and [TemID]=@TemID", Key(db, m, true));
            db.Dispose();
            return rows;
        }
        /// <summary>
        /// 添加地址
        /// </summary>
        public void Install(Web.Model.Admin.Repeat_Url m)
        {
            Database db = new Database();
            db.RunSql("insert into [Repeat_Url]([Url],[Type],[ClassID],[TemID]) values(@Url,@Type,@ClassID,@TemID)", Key(db, m, true));
            db.Dispose();
        }
        /// <summary>
        /// 删除地址
        /// </summary>
        public void Delete(Web.Model.Admin.Repeat_Url m)
        {
            Database db = new Database();
            // Rows are removed by key alone, whatever their Url.
            db.RunSql("delete from [Repeat_Url] where [Type]=@Type and [ClassID]=@ClassID and [TemID]=@TemID", Key(db, m, false));
            db.Dispose();
        }
        /// <summary>
        /// 其它栏目使用该地址的记录
        /// </summary>
        public List<Web.Model.Admin.Repeat_Url> ReadList(string ClassID, string Url)
        {
            Database db = new Database();
            // Rows from the given class are excluded, so a non-empty result means another class
            // already uses this URL.
            List<Web.Model.Admin.Repeat_Url> list = db.GetModelList<Web.Model.Admin.Repeat_Url>("select * from [Repeat_Url] where [Url]=@Url and [ClassID]<>@ClassID", db.CreateParameter("@Url", Url), db.CreateParameter("@ClassID", ClassID));
            db.Dispose();
            return list;
        }
    }
}
