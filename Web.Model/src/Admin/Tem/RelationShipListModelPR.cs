/*
 * Has the same source and related list pairing as RelationshipListModel, but replaces the template
 * name with a CSS name and a style module name, for six string fields. Each field starts as an
 * empty string, and the setters store values unchecked. Nothing links StyleName to a StyleModule
 * instance; any lookup by that name happens outside this class.
 */
namespace Web.Model.Admin.Tem
{
    /// <summary>
    /// 关联数据表管理模型
    /// </summary>
    public class RelationshipListModelPr
    {
        ///<summary>
       /// 
       ///列表类名 
       ///</summary> 
        private string classname="";
        public string ClassName
        {
            set { classname= value; }
            get { return classname; }
        }
               ///<summary>
       /// 
       ///列表名 
       ///</summary> 
        private string listname="";
        public string ListName
        {
            set { listname= value; }
            get { return listname; }
        }
               ///<summary>
       /// 
       ///CSS名 
       ///</summary> 
        private string cssname="";
        /// <summary>
        /// CssName and StyleName are independent strings. Setting one never fills or clears the
        /// other.
        /// </summary>
        public string CssName
        {
            set { cssname= value; }
            get { return cssname; }
        }
               ///<summary>
       /// 
       ///StyleModuleName 
       ///</summary> 
        private string stylename="";
        public string StyleName
        {
            set { stylename= value; }
            get { return stylename; }
        }
               ///<summary>
       /// 
       ///关联列表类名 
       ///</summary> 
        private string mbclassname="";
        /// <summary>
        /// The related list's class and list names sit after the style fields. Code that fills this
        /// model by position must follow this order, not the order in RelationshipListModel.
        /// </summary>
        public string MbClassName
        {
            set { mbclassname= value; }
            get { return mbclassname; }
        }
               ///<summary>
       /// 
       ///关联列表名 
       ///</summary> 
        private string mblistname="";
        public string MbListName
        {
            set { mblistname= value; }
            get { return mblistname; }
        }
        
    }
}
