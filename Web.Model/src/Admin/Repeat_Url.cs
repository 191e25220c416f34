/*
 * Holds one address together with the type, class ID and template ID it belongs to.
 */
namespace Web.Model.Admin
{
    /// <summary>
    /// 已使用的地址
    /// </summary>
    public class Repeat_Url
    {
        /// <summary>
        /// The parameterless constructor leaves all four fields as empty strings, while the other
        /// sets them all at once.
        /// </summary>
        public Repeat_Url()
        { }
        public Repeat_Url(string Type, string ClassID, string TemID, string Url)
        {
            // Null arguments are stored as given, so these properties can return null even though
            // the fields start as empty strings.
            this.type = Type;
            this.classid = ClassID;
            this.temid = TemID;
            this.url = Url;
        }
        private string type = "";
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        private string classid = "";
        public string ClassID
        {
            set { classid = value; }
            get { return classid; }
        }
        private string temid = "";
        public string TemID
        {
            set { temid = value; }
            get { return temid; }
        }
        private string url = "";
        public string Url
        {
            set { url = value; }
            get { return url; }
        }
    }
}
