/*
 * Describes how a category model is shown: an id, an int type flag, a title, an int article flag,
 * the category types it relates to, a key column name and the views it enables. Two computed
 * properties turn the stored strings into dictionaries. _TypeStrList maps type codes found in
 * TypeStr to labels from Category.TypeList. _ViewContentList builds one entry per CategoryName
 * member, with View set to 1 or 0 according to ViewContent. Both properties build a new dictionary
 * on every read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

/// <summary>
///系统类别模型
/// </summary>

namespace Web.Model.Admin
{
    /// <summary>
    /// 视图类别模型
    /// </summary>
    public class Category_Type
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Category_Type() { }
         
        /// <summary>
        /// 类别模型显示视图标志
        /// </summary>
        private string _id;
        public string Id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// 类别模型标记
        /// </summary>
        public int _type;
        public int type { set { _type = value; } get { return _type; } }

        /// <summary>
        /// 标题
        /// </summary>
        private string _title = "";
        public string title { set { _title = value; } get { return _title; } }
         /// <summary>
        /// 栏目类型（是否允许发布信息）
        /// </summary>
        private int _isArti;
        public int IsArti { set { _isArti = value; } get { return _isArti; } }
        /// <summary>
        /// 关联栏目类型
        /// </summary>
        private string _typeStr;
        public string TypeStr { set { _typeStr = value; } get { return _typeStr; } }

        /// <summary>
        /// An empty or null TypeStr gives an empty dictionary.
        /// </summary>
        public Dictionary<string, string> _TypeStrList
        {
            get
            {
                Dictionary<string, string> typeList = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(_typeStr))
                {
                    for (int i = 0; i < Category.TypeList.Length; i++)
                    {
                        // Each index is looked for as a substring, not as a delimited item: with
                        // the three labels, "0,2" yields keys 0 and 2, and "12" yields keys 1 and
                        // 2.
                        if (_typeStr.Contains(i.ToString()))
                        {
                            typeList.Add(i.ToString(), Category.TypeList[i]);
                        }
                    }
                }
                return typeList;
            }
        }

        /// <summary>
        /// 关联字段
        /// </summary>
        private string _keyName = "ClassId";
        /// <summary>
        /// Defaults to "ClassId" unless it is set.
        /// </summary>
        public string KeyName { set { _keyName = value; } get { return _keyName; } }

        /// <summary>
        /// 视图模式内容
        /// a->all list->栏目列表视图 special->栏目专题视图 location->栏目位置视图 parent->栏目父类视图 child->栏目子类视图  domain->栏目域名信息视图
        /// </summary>
        private string _viewContent = "";
        public string ViewContent { set { _viewContent = value; } get { return _viewContent; } }
        /// <summary>
        /// Every CategoryName member appears once, keyed by its name, with View telling whether
        /// ViewContent enables it.
        /// </summary>
        public Dictionary<string, Category_Type_View> _ViewContentList
        {
            get
            {
                Dictionary<string, Category_Type_View> typeList = new Dictionary<string, Category_Type_View>();
                Type enumType = typeof(CategoryName);
                Array listArray = Enum.GetValues(enumType);
                for (long i = 0; i < listArray.LongLength; i++)
                {
                    CategoryName typeEnum = (CategoryName)listArray.GetValue(i);
                    FieldInfo fieldInfo = typeEnum.GetType().GetField(typeEnum.ToString());
                    // Every CategoryName member needs a DescriptionAttribute as its first custom
                    // attribute; otherwise attribArray[0] throws IndexOutOfRangeException or the
                    // cast throws InvalidCastException.
                    object[] attribArray = fieldInfo.GetCustomAttributes(false);
                    DescriptionAttribute desAttrib = (DescriptionAttribute)attribArray[0];
                    Category_Type_View view = new Category_Type_View();

                    // Id is the enum member's underlying int value.
                    view.Id = (int)typeEnum;
                    view.Type = Enum.GetName(typeof(CategoryName), typeEnum);
                    view.Name = desAttrib.Description;
                    // Any occurrence of the substring "all" turns on every view. Otherwise,
                    // wrapping in commas makes the match whole-item: "x,y" becomes ",x,y,", which
                    // contains ",y," but not ",x2,".
                    if ((!string.IsNullOrEmpty(_viewContent) && _viewContent.Contains("all")) || ("," + _viewContent + ",").Contains("," + view.Type + ","))
                    {
                        view.View = 1;
                    }
                    else
                    {
                        view.View = 0;
                    }
                    // The key comes from Enum.GetName; if two members shared a numeric value, both
                    // would resolve to the same name and Add would throw.
                    typeList.Add(view.Type, view);
                }
                return typeList;
            }
        }
    }
}
