/*
 * Reads special-topic rows and generates their index, list and content pages. ViewOne is the
 * lookup, and Read, DoMain, GetModelId and GetSpecialName wrap it. CreateOne resolves the domain,
 * generates the two topic pages and returns the model so ModelSpecial can then generate the
 * content under it. Unlike categories, a topic's pages are generated before its content in the
 * same pass.
 */
using System.Collections.Generic;
using Base.Conn;
using Base.Fun;

namespace Web.UI.Admin
{
    /// <summary>
    /// 专题：读取与生成页面
    /// </summary>
    public class Special
    {
        /// <summary>
        /// 读取专题，不存在时返回false
        /// </summary>
        public bool ViewOne(ref Web.Model.Admin.Special model, string SpecialID)
        {
            Database db = new Database();
            List<Web.Model.Admin.Special> list = db.GetModelList<Web.Model.Admin.Special>("select * from [Special] where [SpecialId]=@SpecialId", db.CreateParameter("@SpecialId", SpecialID));
            db.Dispose();
            // When nothing matches, the caller's model is left exactly as passed in.
            if (list.Count == 0)
                return false;
            model = list[0];
            return true;
        }
        /// <summary>
        /// Always returns a model: a freshly constructed one when no row matches, because the
        /// ViewOne result is ignored.
        /// </summary>
        private static Web.Model.Admin.Special Read(string SpecialID)
        {
            Web.Model.Admin.Special model = new Web.Model.Admin.Special();
            new Special().ViewOne(ref model, SpecialID);
            return model;
        }
        /// <summary>
        /// 专题的域名ID
        /// </summary>
        public static string DoMain(string SpecialID)
        {
            return Read(SpecialID).DoMainId;
        }
        /// <summary>
        /// 专题的内容模型ID
        /// </summary>
        public static string GetModelId(string SpecialID)
        {
            return Read(SpecialID).ModelId;
        }
        /// <summary>
        /// 专题名称
        /// </summary>
        public static string GetSpecialName(string SpecialID)
        {
            return Read(SpecialID).SpecialName;
        }
        /// <summary>
        /// 生成专题的首页与列表页
        /// </summary>
        public static void CreateSpecial(CmsHtml.Html html, string SpecialID, string SpecialUrl, string Index_Tem, string ListUrl, string List_Tem, string DomainID, string Domain, string FileName, string ResponseFileName)
        {
            // IsCategory=0 tells the page builder this is a topic. Both the index and the list
            // page are always generated, with no type check as categories have.
            Arti.CreatePage(html, Index_Tem, SpecialUrl, Domain, FileName, "ClassID=" + SpecialID + "&IsCategory=0&IsIndex=1", null, ResponseFileName);
            Arti.CreatePage(html, List_Tem, ListUrl, Domain, FileName, "ClassID=" + SpecialID + "&IsCategory=0&IsIndex=0", null, ResponseFileName);
        }
        /// <summary>
        /// 按专题的设置生成其首页与列表页，并给出专题的域名与目录
        /// </summary>
        internal static Web.Model.Admin.Special CreateOne(CmsHtml.Html html, string SpecialID, string ResponseFileName, ref string Domain, ref string FileName)
        {
            // GetDomain always overwrites Domain and FileName, even for a missing topic. Pages are
            // generated only when the row exists, which an empty SpecialId shows.
            Web.Model.Admin.Special model = Read(SpecialID);
            Web.UI.Admin.NoTable.Domain.GetDomain(model.DoMainId, ref Domain, ref FileName);
            if (model.SpecialId.Length > 0)
                CreateSpecial(html, SpecialID, model.SpecialUrl, model.Index_Tem, model.ListUrl, model.List_Tem, model.DoMainId, Domain, FileName, ResponseFileName);
            return model;
        }
        /// <summary>
        /// 生成专题页及其下的内容页
        /// </summary>
        public void ModelSpecial(CmsHtml.Html html, string SpecialIDs, string ResponseFileName, string ContentType, string[] args)
        {
            string[] ids = SpecialIDs.Split(new char[] { ',' }, global::System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < ids.Length; i++)
            {
                string Domain = "", FileName = "";
                Web.Model.Admin.Special model = CreateOne(html, ids[i], ResponseFileName, ref Domain, ref FileName);
                // "1" marks content under a topic; i + 1 and ids.Length give the one-based
                // position and the total count, as in `Category.ModelClass`.
                Arti.CreateContent(html, ResponseFileName, ids[i], model.DoMainId, Domain, FileName, model.ModelId, ContentType, args, "1", i + 1, ids.Length);
            }
        }
    }
}
