/*
 * Builds HTML option tags for every role, ordered by RoleID, and marks the option whose id matches
 * roleId.
 */
using System.Data;
using System.Text;
using Base.Conn;
using Base.Fun;

namespace Web.UI.Admin.Manager
{
    /// <summary>
    /// 角色
    /// </summary>
    public class Roles
    {
        /// <summary>
        /// 角色下拉选项，roleId对应的选项选中
        /// </summary>
        public static string GetOptionList(string roleId)
        {
            Database db = new Database();
            DataTable dt = db.GetData("select [RoleID],[RoleName] from [Roles] order by [RoleID]");
            db.Dispose();
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                // The output of `fun.isSelected` goes right after the value attribute inside the
                // opening tag, and RoleName is written between the tags as it is stored.
                sb.Append("<option value=\"" + dr["RoleID"] + "\"" + fun.isSelected(dr["RoleID"].ToString(), roleId) + ">" + dr["RoleName"] + "</option>");
            }
            dt.Dispose();
            return sb.ToString();
        }
    }
}
