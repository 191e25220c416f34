/*
 * Describes a style module: its id, title and two path strings; six template fragments (Item,
 * HeaderItem, NoItem, FooterItem, SeparItem, AlterItem); CSS text; and four values that default to
 * "0". Every member is a string with an initializer, so no getter returns null unless null is
 * assigned. The class only stores values. Assembling the fragments or reading the flags is left to
 * its callers.
 */
namespace Web.Model.Admin.Tem
{
    /// <summary>
    /// 基础数据表模型
    /// </summary>
    public class StyleModule
    {
        private string id="";
        private string title="";
        private string path="";
        private string pathfile="";
        private string item="";
        private string headeritem="";
        private string noitem="";
        private string footeritem="";
        private string separitem="";
        private string alteritem="";
        /// <summary>
        /// IsSysid, IsUser, Mdbid and IsTem start as "0" rather than "", so a fresh instance
        /// compares equal to "0" in these four.
        /// </summary>
        private string issysid="0";
        private string isuser="0";
        private string css="";
        private string mdbid="0";
        private string istem="0";
        private string cssmoditime = "";
        
        /// <summary>
        /// The empty constructor leaves every field at its initializer shown above.
        /// </summary>
        public StyleModule()
        { }
        #region Model
        public string Id
        {
            set { id = value; }
            get { return id; }
        }
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        public string IsUser
        {
            set { isuser = value; }
            get { return isuser; }
        }
        
        public string Path
        {
            set { path = value; }
            get { return path; }
        }
        /// <summary>
        /// Path and PathFile are stored separately. Nothing here joins them or checks that either
        /// exists.
        /// </summary>
        public string PathFile
        {
            set { pathfile = value; }
            get { return pathfile; }
        }
        /// <summary>
        /// Item and the five fragment properties after it are independent strings. No rule here
        /// makes one require another.
        /// </summary>
        public string Item
        {
            set { item = value; }
            get { return item; }
        }
        public string HeaderItem
        {
            set { headeritem = value; }
            get { return headeritem; }
        }
        public string NoItem
        {
            set { noitem = value; }
            get { return noitem; }
        }
        public string FooterItem
        {
            set { footeritem = value; }
            get { return footeritem; }
        }
        public string SeparItem
        {
            set { separitem = value; }
            get { return separitem; }
        }
        public string AlterItem
        {
            set { alteritem = value; }
            get { return alteritem; }
        }
        public string IsSysid
        {
            set { issysid = value; }
            get { return issysid; }
        }
        public string Css
        {
            set { css = value; }
            get { return css; }
        }
        public string Mdbid
        {
            set { mdbid = value; }
            get { return mdbid; }
        }
        public string IsTem
        {
            set { istem = value; }
            get { return istem; }
        }
        /// <summary>
        /// This is a string, not a DateTime, so any text is accepted and no format is checked.
        /// </summary>
        public string CssModiTime
        {
            set { cssmoditime = value; }
            get { return cssmoditime; }
        }
        #endregion Model
    }
}
