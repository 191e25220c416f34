/*
 * Reads category rows and generates their static pages. Read turns a ClassId into a model and
 * fills empty strings when no row matches, so every other method can test `ClassName.Length`
 * instead of checking for null. CreateClass and ModelClass split a comma-separated id list and,
 * for each category, resolve its domain through `Domain.GetDomain` before handing templates and
 * URLs to `Arti`. Each Read opens and disposes its own `Database`, so a banner or a batch costs
 * one query per id.
 */
using System.Collections.Generic;
using Base.Conn;
using Base.Fun;

namespace Web.UI.Admin
{
    /// <summary>
    /// 栏目：读取与生成页面
    /// </summary>
    public class Category
    {
        /// <summary>
        /// 读取栏目，不存在时各值为空
        /// </summary>
        internal static Web.Model.Admin.Category Read(string ClassID)
        {
            Database db = new Database();
            List<Web.Model.Admin.Category> list = db.GetModelList<Web.Model.Admin.Category>("select * from [Category] where [ClassId]=@ClassId", db.CreateParameter("@ClassId", ClassID));
            db.Dispose();
            Web.Model.Admin.Category model = list.Count > 0 ? list[0] : new Web.Model.Admin.Category();
            // A missing row gives a new model with these four strings set to "", which callers use
            // as the not-found signal.
            if (list.Count == 0)
                model.DoMainId = model.ModelId = model.ParentPath = model.ClassName = "";
            return model;
        }
        /// <summary>
        /// 栏目的域名ID
        /// </summary>
        public static string DoMain(string ClassID)
        {
            return Read(ClassID).DoMainId;
        }
        /// <summary>
        /// 栏目的内容模型ID
        /// </summary>
        public static string GetModelId(string ClassID)
        {
            return Read(ClassID).ModelId;
        }
        /// <summary>
        /// 栏目名称
        /// </summary>
        public static string GetClassName(string ClassID)
        {
            return Read(ClassID).ClassName;
        }
        /// <summary>
        /// 从顶级栏目起的栏目路径，以 > 连接
        /// </summary>
        public static string GetClassBanner(string ClassID)
        {
            Web.Model.Admin.Category model = Read(ClassID);
            if (model.ClassName.Length == 0)
                return "";
            List<string> names = new List<string>();
            // Each ancestor listed in ParentPath costs a separate Read. For ClassID 7 with
            // ParentPath "0,3,7", the entry "0" and the id itself are skipped, so the result is
            // the name of 3, then " > ", then the name of 7.
            foreach (string id in model.ParentPath.Split(','))
            {
                if (fun.pnumeric(id) && id != "0" && id != ClassID)
                    names.Add(GetClassName(id));
            }
            names.Add(model.ClassName);
            return string.Join(" > ", names);
        }
        /// <summary>
        /// 生成栏目的首页与列表页
        /// </summary>
        public void CreateClass(CmsHtml.Html html, string ClassIDs, string ResponseFileName)
        {
            foreach (string id in ClassIDs.Split(','))
            {
                Web.Model.Admin.Category model = Read(id);
                // Ids that fail pnumeric, categories that do not exist (empty name) and Type "2"
                // are skipped. Read runs before the pnumeric test, so even a bad id issues a
                // query.
                if (!fun.pnumeric(id) || model.ClassName.Length == 0 || model.Type == "2")
                    continue;
                string Domain = "", FileName = "";
                Web.UI.Admin.NoTable.Domain.GetDomain(model.DoMainId, ref Domain, ref FileName);
                Arti.CreatePage(html, model.Index_Tem, model.ClassUrl, Domain, FileName, "ClassID=" + id + "&IsCategory=1&IsIndex=1", null, ResponseFileName);
                // Type "1" gets only the index page; every other generated type also gets its list
                // page from List_Tem and ListUrl.
                if (model.Type != "1")
                    Arti.CreatePage(html, model.List_Tem, model.ListUrl, Domain, FileName, "ClassID=" + id + "&IsCategory=1&IsIndex=0", null, ResponseFileName);
            }
        }
        /// <summary>
        /// 生成栏目下的内容页
        /// </summary>
        public void ModelClass(CmsHtml.Html html, string ClassIDs, string ResponseFileName, string ContentType, string[] args)
        {
            // Empty entries are dropped, so "3,,5," yields two ids. The ids are not checked
            // against existing rows here, so a missing category passes empty domain and model ids
            // on.
            string[] ids = ClassIDs.Split(new char[] { ',' }, global::System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < ids.Length; i++)
            {
                Web.Model.Admin.Category model = Read(ids[i]);
                string Domain = "", FileName = "";
                Web.UI.Admin.NoTable.Domain.GetDomain(model.DoMainId, ref Domain, ref FileName);
                // "0" marks these as categories, where Special passes "1". The one-based position
                // i + 1 and the total ids.Length go to CreateContent, e.g. 2 and 3 for the second
                // of three ids.
                Arti.CreateContent(html, ResponseFileName, ids[i], model.DoMainId, Domain, FileName, model.ModelId, ContentType, args, "0", i + 1, ids.Length);
            }
        }
    }
}
