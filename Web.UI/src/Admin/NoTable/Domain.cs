/*
 * Resolves a domain id to its host name and directory through `DoMain.view`, and gives two empty
 * strings for the main site.
 */
using Base.Fun;

namespace Web.UI.Admin.NoTable
{
    /// <summary>
    /// 域名与目录
    /// </summary>
    public class Domain
    {
        /// <summary>
        /// 读取域名与其目录，主站时都为空
        /// </summary>
        public static void GetDomain(string id, ref string Domain, ref string FileName)
        {
            // Both outputs are reset first, so an id that fails pnumeric or has no DoMain row
            // always leaves them as "".
            Domain = "";
            FileName = "";
            if (fun.pnumeric(id))
            {
                Web.Model.Admin.WebIIS.DoMain model = new Web.UI.Admin.WebIIS.DoMain().view(id);
                if (model != null)
                {
                    Domain = model.DoMainName;
                    FileName = model.Path;
                }
            }
        }
    }
}
