/*
 * Looks up, adds and views data-model rows in Tem_Mdb, one `Database` per call.
 */
using Base.Conn;

namespace Web.UI.Admin.Tem
{
    /// <summary>
    /// 数据模型操作类
    /// </summary>
    public class Mdb
    {
        /// <summary>
        /// 根据表名得到模型ID，不存在为空
        /// </summary>
        /// <param name="TableName">模型表名</param>
        public static string GetMdbID(string TableName)
        {
            Database db = new Database();
            // Matches on the Mdbname column; the result is the Id as text.
            string id = db.GetValue("select [Id] from [Tem_Mdb] where [Mdbname]=@Mdbname", db.CreateParameter("@Mdbname", TableName)).ToString();
            db.Dispose();
            return id;
        }
        /// <summary>
        /// 添加模型，model 得到新ID
        /// </summary>
        public bool Add(ref Web.Model.Admin.Tem.Mdb model)
        {
            Database db = new Database();
            // The value returned by insert becomes the model's Id, which is why the model is
            // passed by ref.
            model.Id = db.insert("Tem_Mdb", model).ToString();
            db.Dispose();
            // Success is judged only by whether the new Id passes pnumeric.
            return Base.Fun.fun.pnumeric(model.Id);
        }
        /// <summary>
        /// 查看模型，不存在为null
        /// </summary>
        public Web.Model.Admin.Tem.Mdb View(string id)
        {
            Database db = new Database();
            Web.Model.Admin.Tem.Mdb model = db.select<Web.Model.Admin.Tem.Mdb>("Tem_Mdb", id);
            db.Dispose();
            // An empty Id from select means no row, and the caller gets null.
            return model.Id.Length > 0 ? model : null;
        }
    }
}
