namespace Web.Model.Admin.System
{
    /// <summary>
    /// 站点信息
    /// </summary>
    public class SiteInfo
    {
        private int iscreatehtml = 0;
        /// <summary>
        /// 生成方式：2 为伪静态动态地址
        /// </summary>
        public int IsCreateHtml
        {
            set { iscreatehtml = value; }
            get { return iscreatehtml; }
        }
    }
}
