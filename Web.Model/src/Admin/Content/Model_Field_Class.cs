/*
 * Describes a field class by order, title, system flag and layout id, all stored as strings.
 */
namespace Web.Model.Admin.Content
{
    public class Model_Field_Class
    {
        public Model_Field_Class()
        { }
        /// <summary>
        /// issys is stored in isSys and LayoutID in layoutid; without this constructor, IsSys and
        /// LayoutID start "0" and OrderID and Title start empty.
        /// </summary>
        public Model_Field_Class(string orderid, string title, string issys, string LayoutID)
        {
            this.orderid = orderid;
            this.title = title;
            this.isSys = issys;
            this.layoutid = LayoutID;
        }

        private string orderid = "";
        private string title = "";
        private string isSys = "0";
        private string layoutid = "0";

        public string OrderID
        {
            set { orderid = value; }
            get { return orderid; }
        }
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        public string IsSys
        {
            set { isSys = value; }
            get { return isSys; }
        }
        public string LayoutID
        {
            set { layoutid = value; }
            get { return layoutid; }
        }
    }
}
