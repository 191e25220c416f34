/*
 * Bridges the admin layout editor and the business layer for a layout's tab list, its "classes".
 * ReadClassViewString renders those tabs as an HTML strip with edit, delete and add controls, and
 * ReadClass returns them as model objects. Save and SaveView turn the Name nodes under
 * ModelLayout/Title in a layout XML string into the same kind of records. Save replaces the stored
 * rows for the layout, while SaveView only builds the list in memory. When no rows exist, both the
 * view and ReadClass fall back to the same two tabs, a basic-information tab and an
 * advanced-settings tab.
 */
using System.Collections.Generic;
using Web.Model.Admin.Content;
using Web.Language;
using System.Text;
using System.Web;
using Web.UI.Admin.Manager;
using Base.Xml;
using Base.Fun;
using Web.BLL.Admin.Content;
namespace Web.UI.Admin.Content
{
    public class Model_Field_Class
    {
        /// <summary>
        /// 读取栏目视图页面
        /// </summary>
        /// <param name="mlModel">布局文件实体模型</param>
        /// <returns>栏目视图字符串</returns>
        public static string ReadClassViewString(Web.Model.Admin.Content.Model_Layout mlModel)
        {
            Web.BLL.Admin.Content.Model_Field_Class model_FieldClassBll = new Web.BLL.Admin.Content.Model_Field_Class();
            // The list stays empty for a new layout whose ID fails fun.pnumeric, which sends the
            // method to the two default tabs further down.
            List<Web.Model.Admin.Content.Model_Field_Class> fieldClassList = new List<Web.Model.Admin.Content.Model_Field_Class>();
            //检查是否是非新建的布局文件
            if (fun.pnumeric(mlModel.ID))
            {
                //读取栏目列表(与xml是同一数据)
                fieldClassList = model_FieldClassBll.ReadClass(mlModel.ID);
            }
            StringBuilder sbClassView = new StringBuilder();
            //如果为系统布局文件则可设置角色
            if (Model_Layout.IsSystemLayout(mlModel.Type))
            {
                // The role dropdown starts with option 0 for the global entry, followed by the
                // options from Roles.GetOptionList, which is given the layout's current RoleID.
                sbClassView.Append("<span style=\"float:right;padding:5px 10px 0 0;\"><select name=\"roleid\" id=\"layoutroleid\" style=\"width:150px;\"><option value=\"0\">" + Web.Language.Language.getKeyValue("【全局】") + "</option>" + Roles.GetOptionList(mlModel.RoleID) + "</select></span>");
                sbClassView.Append("<span style=\"float:right;padding:5px 10px 0 0;\">");
                // The window height, width and move settings are written as hidden inputs beside
                // the setup icon, which calls diagTabSetup.
                sbClassView.Append("<input type=\"hidden\" value=\"" + mlModel.WinHeight + "\" name=\"winheight\" id=\"winheight\"/>");
                sbClassView.Append("<input type=\"hidden\" value=\"" + mlModel.WinWidth + "\" name=\"winwidth\" id=\"winwidth\"/>");
                sbClassView.Append("<input type=\"hidden\" value=\"" + mlModel.WinMove + "\" name=\"winmove\" id=\"winmove\"/>");
                sbClassView.Append("<img src=\"images/icon/example.png\" style=\"cursor:pointer\" onclick=\"diagTabSetup();\" />");
                sbClassView.Append("</span>");
            }
            sbClassView.Append("<span style=\"float:right;padding:5px 10px 0 0;\"><img src=\"images/icon/addNew.png\" style=\"cursor:pointer\" onclick=\"diagTabCreate();\" /></span>");
            // i is the zero-based tab index. It forms each anchor id itemLink_Layout_i and is
            // passed with the total count to ShowArtiBar, so with three tabs the second one calls
            // ShowArtiBar(1,3,'_Layout_').
            int i = 0;
            //存在栏目列表
            if (fieldClassList.Count > 0)
            {
                foreach (Web.Model.Admin.Content.Model_Field_Class model_field_class in fieldClassList)
                {
                    // Only the first tab gets class dq, and the delete icon is added only when
                    // IsSys equals "0". The title is HTML-encoded, while the other values are
                    // inserted as they are.
                    sbClassView.Append("<a href=\"\" id=\"itemLink_Layout_" + i.ToString() + "\" onclick=\"return false;\"" + (i == 0 ? " class=\"dq\"" : "") + "><img src=\"images/tab/modi.png\" onclick=\"return diagTabModi(this);\" alt=\"" + Web.Language.Language.getKeyValue("修改") + "\" valign=\"middle\" /><span onclick=\"ShowArtiBar(" + i.ToString() + "," + fieldClassList.Count.ToString() + ",'_Layout_');\">" + HttpUtility.HtmlEncode(model_field_class.Title) + "</span>" + (model_field_class.IsSys.Equals("0") ? "<img src=\"images/tab/Del.png\" alt=\"" + Web.Language.Language.getKeyValue("删除") + "\" onclick=\"return diagTabDel(this);\" valign=\"middle\" />" : "") + "</a>");
                    i++;
                }
            }
            else
            {
                // The fallback markup hard-codes two tabs with a count of 2, and only the second
                // one carries a delete icon.
                sbClassView.Append("<a href=\"\" id=\"itemLink_Layout_0\" onclick=\"return false;\" class=\"dq\"><img src=\"images/tab/modi.png\" onclick=\"return diagTabModi(this);\" alt=\"" + Web.Language.Language.getKeyValue("修改") + "\" valign=\"middle\" /><span onclick=\"ShowArtiBar(0,2,'_Layout_');\">" + Web.Language.Language.getKeyValue("基本信息") + "</span></a>");
                sbClassView.Append("<a href=\"\" id=\"itemLink_Layout_1\" onclick=\"return false;\"><img src=\"images/tab/modi.png\" onclick=\"return diagTabModi(this);\" alt=\"" + Web.Language.Language.getKeyValue("修改") + "\" valign=\"middle\" /><span onclick=\"ShowArtiBar(1,2,'_Layout_');\">" + Web.Language.Language.getKeyValue("高级设置") + "</span><img src=\"images/tab/Del.png\" alt=\"" + Web.Language.Language.getKeyValue("删除") + "\" onclick=\"return diagTabDel(this);\" valign=\"middle\" /></a>");
            }
            return sbClassView.ToString();
        }
        /// <summary>
        /// 读取栏目
        /// </summary>
        /// <param name="Type">栏目类型</param>
        /// <param name="ClassID">栏目的ID值</param>
        /// <param name="ModelID">字段的模型ID值</param>
        /// <param name="LayoutID">布局使用的ID值</param>
        /// <returns></returns>
        public static List<Web.Model.Admin.Content.Model_Field_Class> ReadClass(string Type, string ClassID, string ModelID, string LayoutID)
        {
            List<Web.Model.Admin.Content.Model_Field_Class> fieldClassList = new List<Web.Model.Admin.Content.Model_Field_Class>();
            //非新建模型且存在布局文件
            if (fun.pnumeric(LayoutID))
            {
                Web.BLL.Admin.Content.Model_Field_Class model_FieldClassBll = new Web.BLL.Admin.Content.Model_Field_Class();
                fieldClassList = model_FieldClassBll.ReadClass(LayoutID);
            }
            //如果为新建的布局文件则建立基本信息分栏与高级设置分栏
            if (fieldClassList.Count == 0)
            {
                // For a layout with no stored rows, or one whose ID fails fun.pnumeric, two
                // entries are returned. They match what Save writes for a layout with two Name
                // nodes: first ("1", name, "1"), then ("0", name, "0").
                fieldClassList.Add(new Web.Model.Admin.Content.Model_Field_Class("1", Web.Language.Language.getKeyValue("基本信息"), "1", LayoutID));
                fieldClassList.Add(new Web.Model.Admin.Content.Model_Field_Class("0", Web.Language.Language.getKeyValue("高级设置"), "0", LayoutID));
            }
            return fieldClassList;
        }
        /// <summary>
        /// 删除指定ID的栏目
        /// </summary>
        /// <param name="LayoutID">布局文件的ID值</param>
        public static void Del_ID(string LayoutID)
        {
            Web.BLL.Admin.Content.Model_Field_Class model_FieldClassBll = new Web.BLL.Admin.Content.Model_Field_Class();
            // Delegates straight to the business layer, with no check on LayoutID here.
            model_FieldClassBll.Del_ID(LayoutID);
        }
        /// <summary>
        /// 保存栏目
        /// </summary>
        /// <param name="LayoutID">布局文件的ID值</param>
        /// <param name="ModelString">布局文件的内容xml格式内容</param>
        public static void Save(string LayoutID, string ModelString)
        {
            Web.BLL.Admin.Content.Model_Field_Class model_FieldClassBll = new Web.BLL.Admin.Content.Model_Field_Class();
            if (fun.pnumeric(LayoutID))
            {
                // Existing rows for the layout are removed before inserting, so saving replaces
                // the tab list rather than appending to it. If LayoutID fails fun.pnumeric,
                // nothing is deleted or inserted.
                model_FieldClassBll.Del_ID(LayoutID);
                // The helper is built from ModelString, and GetNodeListLength and GetValue then
                // read the Name nodes by path and index.
                XmlHelper xmlHelper = new XmlHelper("", ModelString);
                //先获取总长度
                int Length = xmlHelper.GetNodeListLength("ModelLayout/Title/Name");
                for (int i = 0; i < Length; i++)
                {
                    // The first constructor argument counts down from Length-1, so with three Name
                    // nodes the values are "2", "1", "0". The third argument is "1" only for the
                    // first node and "0" for the rest.
                    model_FieldClassBll.Insert(new Web.Model.Admin.Content.Model_Field_Class((Length - i - 1).ToString(), xmlHelper.GetValue("ModelLayout/Title/Name", i), i == 0 ? "1" : "0", LayoutID));
                }
                xmlHelper.Dispose();
            }
        }
        /// <summary>
        /// 根据布局文件内容生成栏目列表(不保存)
        /// </summary>
        /// <param name="LayoutID">布局文件的ID值</param>
        /// <param name="ModelString">布局文件的内容xml格式内容</param>
        public static List<Web.Model.Admin.Content.Model_Field_Class> SaveView(string LayoutID, string ModelString)
        {
            List<Web.Model.Admin.Content.Model_Field_Class> fieldClassList = new List<Web.Model.Admin.Content.Model_Field_Class>();
            Web.BLL.Admin.Content.Model_Field_Class model_FieldClassBll = new Web.BLL.Admin.Content.Model_Field_Class();
            XmlHelper xmlHelper = new XmlHelper("", ModelString);
            //先获取总长度
            int Length = xmlHelper.GetNodeListLength("ModelLayout/Title/Name");
            for (int i = 0; i < Length; i++)
            {
                // Uses the same mapping as Save, but nothing is written and LayoutID is not
                // checked, so the list can be built for a layout that has not been saved yet.
                fieldClassList.Add(new Web.Model.Admin.Content.Model_Field_Class((Length - i - 1).ToString(), xmlHelper.GetValue("ModelLayout/Title/Name", i), i == 0 ? "1" : "0", LayoutID));
            }
            xmlHelper.Dispose();
            return fieldClassList;
        } 
    }
}
