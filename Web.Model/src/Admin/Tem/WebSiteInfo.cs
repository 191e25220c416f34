/*
 * Holds one template variable as three strings (id, variable name, title), each starting empty.
 */
namespace Web.Model.Admin.Tem
{
    /// <summary>
    /// 模版变量模型
    /// </summary>
    public  class WebSiteInfo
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
        private string wordname="";
        public string WordName
        {
            set { wordname= value; }
            get { return wordname; }
        }
               ///<summary>
       /// 查询条件
       ///</summary> 
        private string title="";
        /// <summary>
        /// Title is a plain string. Nothing here parses or validates it as a query condition,
        /// whatever its comment says.
        /// </summary>
        public string Title
        {
            set { title= value; }
            get { return title; }
        }
        
    }
}
