/*
 * Holds three string-only records for special-topic categories. The first carries a class id, name
 * and depth. The second is a view scheme with a type, title, depth, parent and default flag. The
 * third ties a class to an associate id, with a conventional value, an order and a property. None
 * of them checks or converts its values, and every field starts as an empty string, so an unset
 * value reads as "" rather than null.
 */
using System;


/// <summary>
/// CategorySpecial 的摘要说明
/// </summary>
/// 
namespace Web.Model.Admin
{
    /// <summary>
    /// Has only the implicit parameterless constructor, so it is filled through its setters.
    /// </summary>
    public class CategorySpecialClassID
    {

        /// <summary>
        /// Depth is kept as text like the ids, so it has to be parsed before any numeric
        /// comparison.
        /// </summary>
        private string classid = "";
        private string classname = "";
        private string depth = "";
        /// <summary>
        /// 分类ID
        /// </summary>
        public string ClassID
        {
            set { classid = value; }
            get { return classid; }
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string ClassName
        {
            set { classname = value; }
            get { return classname; }
        }
        /// <summary>
        /// 深度
        /// </summary>
        public string Depth
        {
            set { depth = value; }
            get { return depth; }
        }
    }
    /// <summary>
    /// 专题视图方案
    /// </summary>
    public class CategorySpecial_ViewScheme
    {
        /// <summary>
        /// Depth and ParentID are strings, so code that walks the tree or sorts by depth has to
        /// parse them first.
        /// </summary>
        private string type = "";
        private string classid = "";
        private string title = "";
        private string depth = "";
        private string parentid = "";
        /// <summary>
        /// The leading underscore is needed because default is a C# keyword and cannot be used as a
        /// plain identifier.
        /// </summary>
        private string _default = "";

        #region 栏目视图属性Get Set方法
        /// <summary>
        /// 专题类型
        /// </summary>
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        /// <summary>
        /// 分类ID
        /// </summary>
        public string ClassID
        {
            set { classid = value; }
            get { return classid; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        /// <summary>
        /// 深度
        /// </summary>
        public string Depth
        {
            set { depth = value; }
            get { return depth; }
        }
        /// <summary>
        /// 父节点
        /// </summary>
        public string ParentID
        {
            set { parentid = value; }
            get { return parentid; }
        }
        /// <summary>
        /// 是否设为默认视图
        /// </summary>
        public string Default
        {
            set { _default = value; }
            get { return _default; }
        }

        #endregion
    }
    /// <summary>
    /// 专题视图绑定
    /// </summary>
    public class CategorySpecial_AssociateCreate
    {
        /// <summary>
        /// Every field starts empty; the six-argument constructor sets all of them at once.
        /// </summary>
        private string type = "";
        private string classid = "";
        private string associateID = "";
        private string conventional = "";
        private string order = "";
        private string property = "";

        #region 构造函数
        /// <summary>
        /// Leaves all six values empty until their setters are used.
        /// </summary>
        public CategorySpecial_AssociateCreate()
        { }
        /// <summary>
        /// Takes all six values by position; because each one is a string, swapping two arguments
        /// compiles without error.
        /// </summary>
        public CategorySpecial_AssociateCreate(string type, string classid, string associateID, string conventional, string order, string property)
        {
            this.type = type;
            this.classid = classid;
            this.associateID = associateID;
            this.conventional = conventional;
            this.order = order;
            this.property = property;
        }
        #endregion

        /// <summary>
        /// 表
        /// </summary>
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        /// <summary>
        /// 主键值
        /// </summary>
        public string ClassID
        {
            set { classid = value; }
            get { return classid; }
        }
        /// <summary>
        /// 关联ID
        /// </summary>
        public string AssociateID
        {
            set { associateID = value; }
            get { return associateID; }
        }
        /// <summary>
        /// 分类模型常规
        /// </summary>
        public string Conventional
        {
            set { conventional = value; }
            get { return conventional; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public string Order
        {
            set { order = value; }
            get { return order; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string Property
        {
            set { property = value; }
            get { return property; }
        }
    }
}
