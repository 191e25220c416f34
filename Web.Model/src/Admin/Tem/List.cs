/*
 * One extra file produced alongside a template: an Id, the file name used to build its address,
 * and the HTML it is rendered from.
 */
namespace Web.Model.Admin.Tem
{
    /// <summary>
    /// 模板附带生成的文件
    /// </summary>
    public class List
    {
        private string id = "";
        public string Id
        {
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// An empty FileName means the page is written to the base address itself.
        /// </summary>
        private string filename = "";
        public string FileName
        {
            set { filename = value; }
            get { return filename; }
        }
        private string html = "";
        public string Html
        {
            set { html = value; }
            get { return html; }
        }
    }
}
