/*
 * Reads, deletes and inserts the class entries of a content layout in Model_Field_Class.
 */
using System.Collections.Generic;
using Base.Conn;

namespace Web.BLL.Admin.Content
{
    /// <summary>
    /// 布局文件的栏目(分栏)
    /// </summary>
    public class Model_Field_Class
    {
        /// <summary>
        /// 读取布局的栏目，按OrderID倒序
        /// </summary>
        public List<Web.Model.Admin.Content.Model_Field_Class> ReadClass(string LayoutID)
        {
            Database db = new Database();
            // The highest OrderID comes first.
            List<Web.Model.Admin.Content.Model_Field_Class> list = db.selectListWhere<Web.Model.Admin.Content.Model_Field_Class>("[Model_Field_Class]", "[LayoutID]=@LayoutID", "order by [OrderID] desc", db.CreateParameter("@LayoutID", LayoutID));
            db.Dispose();
            return list;
        }

        /// <summary>
        /// 删除布局的所有栏目
        /// </summary>
        public void Del_ID(string LayoutID)
        {
            Database db = new Database();
            // Removes every row for the layout. Calling this and then Insert for each entry
            // replaces the whole set.
            db.delete("Model_Field_Class", "[LayoutID]=@LayoutID", db.CreateParameter("@LayoutID", LayoutID));
            db.Dispose();
        }

        /// <summary>
        /// 添加栏目
        /// </summary>
        public void Insert(Web.Model.Admin.Content.Model_Field_Class m)
        {
            Database db = new Database();
            // Each insert opens its own connection, so a batch costs one connection per row.
            db.insert("Model_Field_Class", m);
            db.Dispose();
        }
    }
}
