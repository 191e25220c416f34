/*
 * Reads one domain row by ID for domain and directory lookups.
 */
using System.Collections.Generic;
using Base.Conn;

namespace Web.UI.Admin.WebIIS
{
    /// <summary>
    /// 域名
    /// </summary>
    public class DoMain
    {
        /// <summary>
        /// 读取域名，不存在时为null
        /// </summary>
        public Web.Model.Admin.WebIIS.DoMain view(string id)
        {
            Database db = new Database();
            List<Web.Model.Admin.WebIIS.DoMain> list = db.GetModelList<Web.Model.Admin.WebIIS.DoMain>("select * from [DoMain] where [ID]=@ID", db.CreateParameter("@ID", id));
            db.Dispose();
            // The first matching row is returned; with no match the result is null, which
            // `Domain.GetDomain` checks.
            return list.Count > 0 ? list[0] : null;
        }
    }
}
