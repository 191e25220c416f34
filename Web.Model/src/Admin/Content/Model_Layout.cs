/*
 * Property holder for a content layout record: an ID, a type, a role ID, and window height, width
 * and move settings. Each is a string that starts out empty rather than null.
 */
namespace Web.Model.Admin.Content
{
    /// <summary>
    /// 内容布局
    /// </summary>
    public class Model_Layout
    {
        private string id = "";
        public string ID
        {
            set { id = value; }
            get { return id; }
        }
        private string type = "";
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        private string roleid = "";
        public string RoleID
        {
            set { roleid = value; }
            get { return roleid; }
        }
        /// <summary>
        /// Window sizes are held as strings, so any numeric check is left to the code that reads
        /// them.
        /// </summary>
        private string winheight = "";
        public string WinHeight
        {
            set { winheight = value; }
            get { return winheight; }
        }
        private string winwidth = "";
        public string WinWidth
        {
            set { winwidth = value; }
            get { return winwidth; }
        }
        private string winmove = "";
        public string WinMove
        {
            set { winmove = value; }
            get { return winmove; }
        }
    }
}
