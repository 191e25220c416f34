/*
 * Carries the six strings that describe one content-list view row between layers. Each backing
 * field starts as an empty string, so a property that was never set reads as "" rather than null.
 */
namespace Web.Model.Admin.Content
{
    /// <summary>
    /// 内容列表显示字段（Type 0 栏目，1 专题；IsType 删除方式）
    /// </summary>
    public class Model_View
    {
        private string classid = "";
        public string ClassID
        {
            set { classid = value; }
            get { return classid; }
        }
        private string type = "";
        public string Type
        {
            set { type = value; }
            get { return type; }
        }
        private string listtype = "";
        public string ListType
        {
            set { listtype = value; }
            get { return listtype; }
        }
        private string userid = "";
        public string UserID
        {
            set { userid = value; }
            get { return userid; }
        }
        /// <summary>
        /// Field may hold a comma-separated id list. The UI layer's Add splits that list into one
        /// insert per id.
        /// </summary>
        private string field = "";
        public string Field
        {
            set { field = value; }
            get { return field; }
        }
        private string istype = "";
        public string IsType
        {
            set { istype = value; }
            get { return istype; }
        }
    }
}
