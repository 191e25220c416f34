/*
 * Holds one category's configuration-edit state as strings: the field being edited, a closed flag,
 * a display title, a special type code and the class id.
 */
using System;


/// <summary>
/// Config 的摘要说明
/// </summary>
/// 
namespace Web.Model.Admin
{
    public class Config
    {
        public Config() { }
        #region 字段
        private string fieldid = "";
        /// <summary>
        /// The only field that does not start empty; it starts at "0".
        /// </summary>
        private string isclose = "0";
        private string title = "";
        /// <summary>
        /// The codes listed in the Type summary are not checked here; any string is accepted.
        /// </summary>
        private string type = "";
        private string classid = "";
        #endregion
        #region 属性
        /// <summary>
        /// 当前编辑字段的FieldID
        /// </summary>
        public string FieldID
        {
            set { fieldid = value; }
            get { return fieldid; }
        }
        /// <summary>
        /// 当前栏目的配制是否是关闭
        /// </summary>
        public string IsClose
        {
            set { isclose = value; }
            get { return isclose; }
        }
        /// <summary>
        /// 显示字段名称
        /// </summary>
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        /// <summary>
        /// 特殊栏目类型
        /// index0可视化新闻首页 index1可视化产品首页 index2可视化下载中心 
        /// </summary>
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        /// <summary>
        /// 栏目ClassId
        /// </summary>
        public string ClassID
        {
            set { classid = value; }
            get { return classid; }
        }

        #endregion
    }
}
