/*
 * Lists the extra files attached to a template and builds their URLs from a page URL.
 */
using System.Collections.Generic;
using Base.Conn;

namespace Web.UI.Admin.Tem
{
    /// <summary>
    /// 模板附带生成的文件
    /// </summary>
    public class List
    {
        /// <summary>
        /// 模板的附带文件
        /// </summary>
        public static List<Web.Model.Admin.Tem.List> TemList(string temId)
        {
            Database db = new Database();
            // Ordered by Id, so entries come back in insertion order when Id increases.
            List<Web.Model.Admin.Tem.List> list = db.GetModelList<Web.Model.Admin.Tem.List>("select * from [Tem_List] where [TemID]=@TemID order by [Id]", db.CreateParameter("@TemID", temId));
            db.Dispose();
            return list;
        }
        /// <summary>
        /// 地址的最后一段换为文件名（以/结尾时加上文件名）
        /// </summary>
        public static string TemUrl(string url, string fileName)
        {
            if (string.IsNullOrEmpty(url))
                return "";
            // "/news/list.html" with "a.html" gives "/news/a.html", and "/news/" gives the same. A
            // URL with no slash has LastIndexOf -1 + 1 = 0, so only fileName is returned.
            return url.Substring(0, url.LastIndexOf('/') + 1) + fileName;
        }
    }
}
