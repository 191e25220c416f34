/*
 * Writes two per-user view files for a content model's list. One is the XML of the chosen field
 * rows, and the other is a SELECT that names those fields against the model's prefixed table.
 */
using System.Collections.Generic;
using System.Data;
using Base.Conn;
using Base.Fun;

namespace Web.UI.Admin.Content
{
    /// <summary>
    /// 模型字段
    /// </summary>
    public class Model_Field
    {
        /// <summary>
        /// 重写用户视图文件：所选字段(View)与查询语句(ViewSql)，ListType为1时文件以2结尾，否则以1结尾
        /// </summary>
        /// <param name="ModelID">模型ID</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="Type">0栏目 1专题</param>
        /// <param name="ClassID">栏目ID</param>
        public static void Dispose(string ModelID, string UserID, string ListType, string Type, string ClassID)
        {
            // Example: ModelID 5, ListType "1", Type "0", UserID 9 and ClassID 12 give files
            // "Template/System/Model/Field_5_[1]0_9_12View2.yq" and "...ViewSql2.yq". Any other
            // ListType gives names ending in 1.
            string suffix = ListType.Equals("1") ? "2" : "1";
            string FileName = "Template/System/Model/Field_" + ModelID + "_[" + ListType + "]" + Type + "_" + UserID + "_" + ClassID;
            Database db = new Database();
            // Only fields recorded in Model_View for this exact class, type, list type and user
            // are read, so each user's selection stays separate.
            DataTable dt = db.GetData(string.Format(Web.Model.Admin.Content.Model_Field.TableField, "[Model_Field]", "[FieldID] in (select [Field] From [Model_View] Where [ClassID]=@ClassID and [Type]=@Type and [ListType]=@ListType and [UserID]=@UserID)"),
                db.CreateParameter("@ClassID", ClassID), db.CreateParameter("@Type", Type), db.CreateParameter("@ListType", ListType), db.CreateParameter("@UserID", UserID));
            string TableName = db.GetValue("select [TableName] from [Model] where [ModelID]=@ModelID", db.CreateParameter("@ModelID", ModelID)).ToString();
            db.Dispose();
            List<string> columns = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                columns.Add("[" + dr["FieldName"] + "]");
            }
            // The table is named before WriteXml, and WriteSchema stores the schema as well, so
            // the file can be read back into a table of the same shape.
            dt.TableName = "Model_Field";
            dt.WriteXml(Base.IO.Dir.Combine(Management.RealDirectory(), FileName + "View" + suffix + ".yq"), XmlWriteMode.WriteSchema);
            // Each field name is bracketed and joined with commas, and the model's TableName goes
            // through `TablePrefix.GetTableName` before it is put in the FROM clause.
            global::System.IO.File.WriteAllText(Base.IO.Dir.Combine(Management.RealDirectory(), FileName + "ViewSql" + suffix + ".yq"), "Select " + string.Join(",", columns.ToArray()) + " From [" + TablePrefix.GetTableName(TableName) + "]");
            dt.Dispose();
        }
    }
}
