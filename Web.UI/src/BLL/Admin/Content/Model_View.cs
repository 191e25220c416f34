/*
 * Stores and queries a user's list-column view as rows in [Model_View], one row per field, keyed
 * by ClassID, Type, ListType and UserID. Each public method opens its own Database, builds
 * parameters through ViewPs (the view keys) or FieldIn (a comma-separated field list), runs one
 * SQL statement and disposes the connection. ReadList reassembles a view's rows into a single
 * comma-joined Field string. Delete_1 to Delete_4 forward to the Delete overloads, which differ in
 * scope: one user's view, every user's copy of a view, or given fields for one or all users.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Base.Conn;

namespace Web.BLL.Admin.Content
{
    /// <summary>
    /// 内容列表显示字段
    /// </summary>
    public class Model_View
    {
        private const string ViewWhere = "[ClassID]=@ClassID and [Type]=@Type and [ListType]=@ListType";

        /// <summary>
        /// 视图条件参数（UserID不为null时加@UserID）
        /// </summary>
        private List<DbParameter> ViewPs(Database db, string ClassID, string Type, string ListType, string UserID = null)
        {
            List<DbParameter> ps = new List<DbParameter>();
            ps.Add(db.CreateParameter("@ClassID", ClassID));
            ps.Add(db.CreateParameter("@Type", Type));
            ps.Add(db.CreateParameter("@ListType", ListType));
            // A null UserID adds no @UserID parameter, which suits the queries that filter on the
            // three view keys only, such as ReadListUserID(Type, ClassID, ListType) and
            // Delete(ClassID, Type, ListType).
            if (UserID != null)
                ps.Add(db.CreateParameter("@UserID", UserID));
            return ps;
        }

        /// <summary>
        /// 字段ID列表(逗号分隔)的参数，返回 @f0,@f1...
        /// </summary>
        private string FieldIn(Database db, string Field, List<DbParameter> ps)
        {
            // Each comma-separated piece becomes its own parameter: "3,7" gives "@f0,@f1" with
            // values "3" and "7", and an empty string gives "@f0" with value "". Pieces are not
            // trimmed, so "3, 7" passes " 7". Parameters go into the caller's list, so the caller
            // must not use @f-prefixed names of its own.
            string[] ids = Field.Split(',');
            string placeholders = "";
            for (int i = 0; i < ids.Length; i++)
            {
                placeholders += (i > 0 ? "," : "") + "@f" + i;
                ps.Add(db.CreateParameter("@f" + i, ids[i]));
            }
            return placeholders;
        }

        /// <summary>
        /// 添加一个显示字段
        /// </summary>
        public void Insert(Web.Model.Admin.Content.Model_View m)
        {
            Database db = new Database();
            List<DbParameter> ps = ViewPs(db, m.ClassID, m.Type, m.ListType, m.UserID);
            ps.Add(db.CreateParameter("@Field", m.Field));
            db.RunSql("insert into [Model_View]([ClassID],[Type],[ListType],[UserID],[Field]) values(@ClassID,@Type,@ListType,@UserID,@Field)", ps.ToArray());
            db.Dispose();
        }

        /// <summary>
        /// 读取用户的视图，Field为逗号连接的字段ID
        /// </summary>
        public Web.Model.Admin.Content.Model_View ReadList(Web.Model.Admin.Content.Model_View m)
        {
            Database db = new Database();
            List<DbParameter> ps = ViewPs(db, m.ClassID, m.Type, m.ListType, m.UserID);
            // Ordering by [ID] keeps the joined Field string in the order the rows were inserted.
            DataTable dt = db.GetData("select [Field] from [Model_View] where " + ViewWhere + " and [UserID]=@UserID order by [ID]", ps.ToArray());
            // The DataTable is already filled, so the connection can be released before the rows
            // are read.
            db.Dispose();
            List<string> fields = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                fields.Add(dr["Field"].ToString());
            }
            Web.Model.Admin.Content.Model_View view = new Web.Model.Admin.Content.Model_View();
            view.ClassID = m.ClassID;
            view.Type = m.Type;
            view.ListType = m.ListType;
            view.UserID = m.UserID;
            // Rows "5" and "2" give "5,2"; no rows give an empty Field.
            view.Field = string.Join(",", fields.ToArray());
            return view;
        }

        /// <summary>
        /// 视图中该字段的记录ID，不存在时为空
        /// </summary>
        public string FieldIDClose(Web.Model.Admin.Content.Model_View m)
        {
            Database db = new Database();
            List<DbParameter> ps = ViewPs(db, m.ClassID, m.Type, m.ListType, m.UserID);
            ps.Add(db.CreateParameter("@Field", m.Field));
            // Filters on all five columns, so it matches one field value rather than a list.
            string id = db.GetValue("select [ID] from [Model_View] where " + ViewWhere + " and [UserID]=@UserID and [Field]=@Field", ps.ToArray()).ToString();
            db.Dispose();
            return id;
        }

        /// <summary>
        /// 删除该用户的视图
        /// </summary>
        public void Delete_1(Web.Model.Admin.Content.Model_View m)
        {
            Delete_User(m.ClassID, m.Type, m.ListType, m.UserID);
        }

        /// <summary>
        /// 删除该栏目所有用户的视图
        /// </summary>
        public void Delete_2(Web.Model.Admin.Content.Model_View m)
        {
            Delete(m.ClassID, m.Type, m.ListType);
        }

        /// <summary>
        /// 删除该用户列出字段的记录
        /// </summary>
        public void Delete_3(Web.Model.Admin.Content.Model_View m)
        {
            Database db = new Database();
            List<DbParameter> ps = new List<DbParameter>();
            ps.Add(db.CreateParameter("@UserID", m.UserID));
            // C# evaluates arguments left to right, so FieldIn has added the @f parameters before
            // ps.ToArray() runs; swapping these would send the SQL without those parameters.
            db.RunSql("delete from [Model_View] where [UserID]=@UserID and [Field] in (" + FieldIn(db, m.Field, ps) + ")", ps.ToArray());
            db.Dispose();
        }

        /// <summary>
        /// 删除所有用户列出字段的记录
        /// </summary>
        public void Delete_4(Web.Model.Admin.Content.Model_View m)
        {
            Delete(m.Field);
        }

        /// <summary>
        /// 该栏目视图的用户(每用户一行)
        /// </summary>
        public List<Web.Model.Admin.Content.Model_View> ReadListUserID(string Type, string ClassID, string ListType)
        {
            Database db = new Database();
            // The signature takes Type before ClassID, but ViewPs receives them in its own order.
            // Only UserID is selected, and DISTINCT gives one row per user.
            List<Web.Model.Admin.Content.Model_View> list = db.GetModelList<Web.Model.Admin.Content.Model_View>("select distinct [UserID] from [Model_View] where " + ViewWhere, ViewPs(db, ClassID, Type, ListType).ToArray());
            db.Dispose();
            return list;
        }

        /// <summary>
        /// 使用这些字段的用户(每用户一行)
        /// </summary>
        public List<Web.Model.Admin.Content.Model_View> ReadListUserID(string Field)
        {
            Database db = new Database();
            List<DbParameter> ps = new List<DbParameter>();
            // FieldIn fills ps before ps.ToArray() is evaluated, as in Delete_3.
            List<Web.Model.Admin.Content.Model_View> list = db.GetModelList<Web.Model.Admin.Content.Model_View>("select distinct [UserID] from [Model_View] where [Field] in (" + FieldIn(db, Field, ps) + ")", ps.ToArray());
            db.Dispose();
            return list;
        }

        /// <summary>
        /// 该用户的所有视图(每视图一行)
        /// </summary>
        public List<Web.Model.Admin.Content.Model_View> ReadListOnUserID(string UserID)
        {
            Database db = new Database();
            // DISTINCT over the four key columns collapses a view's per-field rows into one row
            // per view.
            List<Web.Model.Admin.Content.Model_View> list = db.GetModelList<Web.Model.Admin.Content.Model_View>("select distinct [ClassID],[Type],[ListType],[UserID] from [Model_View] where [UserID]=@UserID", db.CreateParameter("@UserID", UserID));
            db.Dispose();
            return list;
        }

        /// <summary>
        /// 删除该栏目所有用户的视图
        /// </summary>
        public void Delete(string ClassID, string Type, string ListType)
        {
            Database db = new Database();
            // No UserID filter, so every user's rows for this view are removed.
            db.RunSql("delete from [Model_View] where " + ViewWhere, ViewPs(db, ClassID, Type, ListType).ToArray());
            db.Dispose();
        }

        /// <summary>
        /// 删除这些字段的所有记录
        /// </summary>
        public void Delete(string Field)
        {
            Database db = new Database();
            List<DbParameter> ps = new List<DbParameter>();
            // No user or view filter; rows with these field values are removed from every view.
            db.RunSql("delete from [Model_View] where [Field] in (" + FieldIn(db, Field, ps) + ")", ps.ToArray());
            db.Dispose();
        }

        /// <summary>
        /// 删除该用户的视图
        /// </summary>
        public void Delete_User(string ClassID, string Type, string ListType, string UserID)
        {
            Database db = new Database();
            List<DbParameter> ps = ViewPs(db, ClassID, Type, ListType, UserID);
            db.RunSql("delete from [Model_View] where " + ViewWhere + " and [UserID]=@UserID", ps.ToArray());
            db.Dispose();
        }
    }
}
