/*
 * Property holder for a data model record. Every value, including the flag-like IsSetup and IsSys,
 * is kept as a string that defaults to empty, so callers compare text rather than booleans.
 */
namespace Web.Model.Admin.Tem
{
    /// <summary>
    /// 数据模型
    /// </summary>
    public class Mdb
    {
        private string id = "";
        public string Id
        {
            set { id = value; }
            get { return id; }
        }
        private string title = "";
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        private string mdbname = "";
        public string Mdbname
        {
            set { mdbname = value; }
            get { return mdbname; }
        }
        private string sqllink = "";
        public string SqlLink
        {
            set { sqllink = value; }
            get { return sqllink; }
        }
        private string shortname = "";
        public string Shortname
        {
            set { shortname = value; }
            get { return shortname; }
        }
        /// <summary>
        /// Being strings, these flags are compared as text, and an unset record reads "" for both.
        /// </summary>
        private string issetup = "";
        public string IsSetup
        {
            set { issetup = value; }
            get { return issetup; }
        }
        private string issys = "";
        public string IsSys
        {
            set { issys = value; }
            get { return issys; }
        }
    }
}
