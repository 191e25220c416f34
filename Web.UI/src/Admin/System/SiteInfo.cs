/*
 * Holds the category cache duration and reads the single site-settings row.
 */
using System.Collections.Generic;
using Base.Conn;

namespace Web.UI.Admin.System
{
    /// <summary>
    /// 站点信息
    /// </summary>
    public class SiteInfo
    {
        /// <summary>
        /// 栏目缓存分钟数
        /// </summary>
        public static int CacheTime = 10;

        /// <summary>
        /// 读取站点信息
        /// </summary>
        public Web.Model.Admin.System.SiteInfo GetInfo()
        {
            Database db = new Database();
            List<Web.Model.Admin.System.SiteInfo> list = db.GetModelList<Web.Model.Admin.System.SiteInfo>("select * from [SiteInfo]");
            db.Dispose();
            // Only the first row is used. An empty table gives a default-constructed model instead
            // of null.
            return list.Count > 0 ? list[0] : new Web.Model.Admin.System.SiteInfo();
        }
    }
}
