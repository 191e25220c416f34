/*
 * Loads every category, ordered by OrderId then ClassId, and keeps the list in the cache under one
 * key.
 */
using System.Collections.Generic;
using Base.Conn;

namespace Web.BLL.Admin
{
    /// <summary>
    /// 栏目数据
    /// </summary>
    public class Category
    {
        /// <summary>
        /// 全部栏目（缓存cacheTime分钟）
        /// </summary>
        public List<Web.Model.Admin.Category> ReadAllBasicList(int cacheTime)
        {
            Base.Cache.Cache fc = new Base.Cache.Cache();
            List<Web.Model.Admin.Category> list = fc.get("CategoryBasicList") as List<Web.Model.Admin.Category>;
            // The database is read only on a cache miss. cacheTime applies only when the list is
            // stored, so a different value on a later hit does not change the expiry.
            if (list == null)
            {
                Database db = new Database();
                list = db.GetModelList<Web.Model.Admin.Category>("select * from [Category] order by [OrderId],[ClassId]");
                db.Dispose();
                fc.add("CategoryBasicList", list, cacheTime);
            }
            fc.Dispose();
            return list;
        }
    }
}
