/*
 * Data holder for a special section: its identity, its place in a tree through ParentId, the
 * domain and model it uses, and the URL patterns and template settings for its index, list and
 * content pages. Every field is a string that starts out empty, so unset values read as "" rather
 * than null.
 */
namespace Web.Model.Admin
{
    /// <summary>
    /// 专题
    /// </summary>
    public class Special
    {
        private string specialid = "";
        public string SpecialId
        {
            set { specialid = value; }
            get { return specialid; }
        }
        private string specialname = "";
        public string SpecialName
        {
            set { specialname = value; }
            get { return specialname; }
        }
        private string parentid = "";
        public string ParentId
        {
            set { parentid = value; }
            get { return parentid; }
        }
        private string domainid = "";
        public string DoMainId
        {
            set { domainid = value; }
            get { return domainid; }
        }
        private string modelid = "";
        public string ModelId
        {
            set { modelid = value; }
            get { return modelid; }
        }
        private string type = "";
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        private string specialurl = "";
        public string SpecialUrl
        {
            set { specialurl = value; }
            get { return specialurl; }
        }
        private string listurl = "";
        public string ListUrl
        {
            set { listurl = value; }
            get { return listurl; }
        }
        /// <summary>
        /// Content_Url may contain the placeholder [SystemCreateID], which the content page
        /// generator replaces with the class ID and the row ID joined by an underscore.
        /// </summary>
        private string content_url = "";
        public string Content_Url
        {
            set { content_url = value; }
            get { return content_url; }
        }
        private string index_tem = "";
        public string Index_Tem
        {
            set { index_tem = value; }
            get { return index_tem; }
        }
        private string list_tem = "";
        public string List_Tem
        {
            set { list_tem = value; }
            get { return list_tem; }
        }
        /// <summary>
        /// Content_Tem is read as a template setting of the form List="id", and content pages are
        /// generated only when that id is numeric.
        /// </summary>
        private string content_tem = "";
        public string Content_Tem
        {
            set { content_tem = value; }
            get { return content_tem; }
        }
    }
}
