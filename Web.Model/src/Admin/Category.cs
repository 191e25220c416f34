/*
 * Defines the category record as string properties backed by private fields, plus two static
 * arrays of type labels and descriptions. The arrays are parallel: the description at index i of
 * TypeDesList belongs to the label at index i of TypeList. Category_Type treats each TypeList
 * index as a type code, so both arrays must keep the same length and order. Nearly every value is
 * stored as text, with numeric-looking defaults of "0" and two flags starting at "1". CateType is
 * the only int member.
 */
using System;
using System.ComponentModel;

/// <summary>
/// Category 的摘要说明
/// </summary>
/// 

namespace Web.Model.Admin
{
    public class Category
    {
        #region 类别类型说明
        /// <summary>
        /// Index order is meaningful: Category_Type maps each digit it finds in its TypeStr to the
        /// label at that index, so "0,2" picks the labels at indexes 0 and 2.
        /// </summary>
        public static string[] TypeList = { "内部", "单网页", "外部连接" };
        /// <summary>
        /// Parallel to TypeList; an entry added to one array needs its partner added at the same
        /// index in the other.
        /// </summary>
        public static string[] TypeDesList = { "（可绑定内容模型，并支持在此下建立子节点或发布信息）", "（可更新单网页内容，但是不能在此下建立子节点或发布信息）", "（可建立一个链接并指向任意网址）" };
        #endregion

        #region 栏目构造
        /// 构造函数
        /// 
        public Category()
        { }
        /// <summary>
        /// Every property passes straight through to its field, with no checking or conversion, so
        /// counts, depths and ids go in and come out as text.
        /// </summary>
        public string ClassId { get { return classid; } set { classid = value; } }
        public string DoMainId { get { return domainid; } set { domainid = value; } }
        public string ClassName { get { return classname; } set { classname = value; } }
        public string ModelId { get { return modelid; } set { modelid = value; } }
        public string Property { get { return property; } set { property = value; } }
        public string ChildNum { get { return childnum; } set { childnum = value; } }
        public string Depth { get { return depth; } set { depth = value; } }
        public string ParentId { get { return parentid; } set { parentid = value; } }
        public string ParentPath { get { return parentpath; } set { parentpath = value; } }
        public string OrderId { get { return orderid; } set { orderid = value; } }
        public string InsideOrderId { get { return insideorderid; } set { insideorderid = value; } }
        public string InsideMaxOrderId { get { return insidemaxorderid; } set { insidemaxorderid = value; } }
        public string Type { get { return type; } set { type = value; } }
        public string ClassUrl { get { return classurl; } set { classurl = value; } }
        public string ListUrl { get { return listurl; } set { listurl = value; } }
        public string Content { get { return content; } set { content = value; } }
        public string Summary { get { return summary; } set { summary = value; } }
        public string PicUrl { get { return picurl; } set { picurl = value; } }
        public string ClassPic { get { return classpic; } set { classpic = value; } }
        public string IsNavi { get { return isnavi; } set { isnavi = value; } }
        public string PageTitle { get { return pagetitle; } set { pagetitle = value; } }
        public string PageKeyWord { get { return pagekeyword; } set { pagekeyword = value; } }
        public string PageDescription { get { return pagedescription; } set { pagedescription = value; } }
        public string Index_Tem { get { return index_tem; } set { index_tem = value; } }
        public string List_Tem { get { return list_tem; } set { list_tem = value; } }
        public string Content_Tem { get { return content_tem; } set { content_tem = value; } }
        public string Content_Url { get { return content_url; } set { content_url = value; } }
        public string Class_Model { get { return class_model; } set { class_model = value; } }
        public string Hits { get { return hits; } set { hits = value; } }
        public string IsPrivileges { get { return isPrivileges; } set { isPrivileges = value; } }
        public string WorkFlowID { get { return workflowid; } set { workflowid = value; } }
        public int CateType { get { return catetype; } set { catetype = value; } }//类别初始状态 0 正常 1 新增(仅用于是否保存菜单组织权限)
        #endregion
        #region 栏目属性
        /// <summary>
        /// classid starts empty while parentid, domainid and the other keys start at "0".
        /// </summary>
        private string classid = "";
        private string domainid = "0";
        private string modelid = "0";
        private string property = "";
        private string childnum = "0";
        private string depth = "0";
        private string parentid = "0";
        private string parentpath = "";
        private string orderid = "0";
        private string insideorderid = "0";
        private string insidemaxorderid = "0";
        private string type = "0";
        private string classurl = "";
        private string listurl = "";
        private string content = "";
        private string summary = "";
        private string picurl = "";
        private string classpic = "";
        /// <summary>
        /// isnavi and isPrivileges start at "1"; the count, order and key fields start at "0".
        /// </summary>
        private string isnavi = "1";
        private string pagetitle = "";
        private string pagekeyword = "";
        private string pagedescription = "";
        private string index_tem = "";
        private string list_tem = "";
        private string content_tem = "";
        private string content_url = "";
        private string class_model = "";//暂时没用
        private string hits = "0";
        private string isPrivileges = "1";//是否启用权限
        private string workflowid = "0"; //工作流id
        /// <summary>
        /// Has no initializer, so ClassName returns null until it is set, unlike the other strings
        /// here, which start empty.
        /// </summary>
        private string classname;
        #endregion
        /// <summary>
        /// No initializer or constructor sets this field, so it stays 0 until CateType is assigned.
        /// </summary>
        private int catetype;//初始状态 0 正常 1 新增(分配权限用)
    }
}
