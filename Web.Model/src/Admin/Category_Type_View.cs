using System;


/// <summary>
/// Category_Type_View 的摘要说明
/// </summary>
/// 
namespace Web.Model.Admin
{
    public class Category_Type_View
    {
        private int _id;
        /// <summary>
        /// 标记
        /// </summary>
        public int Id { set { _id = value; } get { return _id; } }
        private string _type = "";
        /// <summary>
        /// 栏目类型
        /// </summary>
        public string Type { set { _type = value; } get { return _type; } }
        private string _name = "";
        /// <summary>
        /// 栏目类型名称
        /// </summary>
        public string Name { set { _name = value; } get { return _name; } }
        /// <summary>
        /// Defaults to 1, shown. Category_Type sets 0 or 1 explicitly for every entry it builds.
        /// </summary>
        private int _view = 1;
        /// <summary>
        /// 是否显示
        /// </summary>
        public int View { set { _view = value; } get { return _view; } }
    }
}
