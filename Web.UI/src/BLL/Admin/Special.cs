/*
 * Loads every row of the Special table, ordered by SpecialId, into model objects, opening one
 * Database for the query and disposing it before returning the list.
 */
using System.Collections.Generic;
using Base.Conn;

namespace Web.BLL.Admin
{
    /// <summary>
    /// 专题数据
    /// </summary>
    public class Special
    {
        /// <summary>
        /// 全部专题
        /// </summary>
        public List<Web.Model.Admin.Special> ReadAllBasicList()
        {
            Database db = new Database();
            List<Web.Model.Admin.Special> list = db.GetModelList<Web.Model.Admin.Special>("select * from [Special] order by [SpecialId]");
            db.Dispose();
            return list;
        }
    }
}
