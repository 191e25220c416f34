/*
 * Describes one field or variable of a data model. It holds an id, title, name, data type, the
 * linked table id and a default value, plus a set of yes/no settings for property, statistics,
 * output, search, sort, retrieval, full-text search and default use. The yes/no settings are
 * strings, not booleans, so callers compare text. Most start as "", but IsFullSearch and IsDefault
 * start as "0". The class only stores values and checks none of them.
 */
using System;

namespace Web.Model.Admin.Tem
{
    public class Word
    {
        private string id="";
        public string Id
        {
            set { id = value; }
            get { return id; }
        }
               ///<summary>
       /// 变量名称
       ///</summary> 
        private string title="";
        public string Title
        {
            set { title= value; }
            get { return title; }
        }
               ///<summary>
       /// 查询条件
       ///</summary> 
        private string wordname="";
        /// <summary>
        /// The property is spelled Wordname here, while WebSiteInfo uses WordName. Case-sensitive
        /// mapping must follow each class's spelling.
        /// </summary>
        public string Wordname
        {
            set { wordname= value; }
            get { return wordname; }
        }
               ///<summary>
       /// 数据格式
       ///</summary> 
        private string type="";
        /// <summary>
        /// Type is free text. No set of allowed data formats is enforced here.
        /// </summary>
        public string Type
        {
            set { type= value; }
            get { return type; }
        }
               ///<summary>
       /// 属性字段
       ///</summary> 
        private string isproperty="";
        public string IsProperty
        {
            set { isproperty = value; }
            get { return isproperty; }
        }

        ///<summary>
        /// 是不是统计字段
        ///</summary> 
        private string iscolstat = "";
        public string Iscolstat
        {
            set { iscolstat = value; }
            get { return iscolstat; }
        }
               ///<summary>
       /// 是否输出
       ///</summary> 
        private string show="";
        public string Show
        {
            set { show= value; }
            get { return show; }
        }
               ///<summary>
       /// 是否查询
       ///</summary> 
        private string search="";
        public string Search
        {
            set { search= value; }
            get { return search; }
        }
               ///<summary>
       /// 是否排序
       ///</summary> 
        private string sort="";
        public string Sort
        {
            set { sort= value; }
            get { return sort; }
        }
               ///<summary>
       /// 是否可获取
       ///</summary> 
        private string get="";
        /// <summary>
        /// The field is named get, which is legal because get is only a contextual keyword in C#.
        /// The @ prefix in both accessors is the verbatim-identifier form and refers to that same
        /// field.
        /// </summary>
        public string Get
        {
            set {@get = value; }
            get { return @get; }
        }
               ///<summary>
       /// 关联数据表ID
       ///</summary> 
        private string mdbid="";
        /// <summary>
        /// Mdbid starts as "" here but as "0" in StyleModule. Code shared between the two must
        /// treat both values as "not set".
        /// </summary>
        public string Mdbid
        {
            set { mdbid= value; }
            get { return mdbid; }
        }
               ///<summary>
       /// 参与全文检索
       ///</summary> 
        private string isfullsearch="0";
        /// <summary>
        /// IsFullSearch and IsDefault start as "0" while the other setting strings start as "". A
        /// test such as == "0" is true for a fresh instance here but false for, say, Show.
        /// </summary>
        public string IsFullSearch
        {
            set { isfullsearch= value; }
            get { return isfullsearch; }
        }

        ///<summary>
        /// 取默认
        ///</summary> 
        private string isdefault = "0";
        public string IsDefault
        {
            set { isdefault = value; }
            get { return isdefault; }
        }

        ///<summary>
        /// 默认值
        ///</summary> 
        private string defaultvalue = "";
        /// <summary>
        /// DefaultValue is stored whether or not IsDefault is set. Nothing here ties the two
        /// together.
        /// </summary>
        public string DefaultValue
        {
            set { defaultvalue = value; }
            get { return defaultvalue; }
        }
    }
}
