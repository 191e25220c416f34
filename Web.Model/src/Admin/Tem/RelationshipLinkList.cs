/*
 * Names one base data table by its ID, table name and category alias. All three are strings that
 * start empty.
 */
namespace Web.Model.Admin.Tem
{
    /// <summary>
    /// 基础数据表模型
    /// </summary>
    public class RelationshipLinkList
    {
        ///<summary>
       /// 
       ///自增ID 
       ///</summary> 
        private string listid="";
        /// <summary>
        /// The comment calls this an auto-increment ID, but it is held as a string. Numeric
        /// comparisons or sorting need parsing, and an unset value is "" rather than 0.
        /// </summary>
        public string ListID
        {
            set { listid= value; }
            get { return listid; }
        }
               ///<summary>
       /// 
       ///数据表名称 
       ///</summary> 
        private string listname="";
        public string ListName
        {
            set { listname= value; }
            get { return listname; }
        }
               ///<summary>
       /// 
       ///分类别名 
       ///</summary> 
        private string classname="";
        public string ClassName
        {
            set { classname= value; }
            get { return classname; }
        }
        
    }
}
