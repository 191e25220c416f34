/*
 * Pairs a list, given by its class name, list name and template name, with a related list given by
 * MbClassName and MbListName. The five fields all start as empty strings, so a fresh instance
 * never returns null. The setters accept any value, including null, and nothing checks that the
 * two sides match.
 */
namespace Web.Model.Admin.Tem
{
    /// <summary>
    /// 关联数据表管理模型
    /// </summary>
    public class RelationshipListModel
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
       ///模板名 
       ///</summary> 
        private string temname="";
        /// <summary>
        /// This is the only member that names a template. The Mb-prefixed members that follow
        /// describe the related list, not a second template.
        /// </summary>
        public string TemName
        {
            set { temname= value; }
            get { return temname; }
        }
               ///<summary>
       /// 
       ///关联列表类名 
       ///</summary> 
        private string mbclassname="";
        /// <summary>
        /// MbClassName and MbListName use the same shape as ClassName and ListName but hold the
        /// related list's values. Nothing here requires both to be set together.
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
