/*
 * After pages are generated, regenerates the parent pages of the given categories (type 0) or
 * topics (any other type). It gathers parent ids without duplicates and then generates each one
 * once, sharing a single `CmsHtml.Html` that is disposed at the end.
 */
using System.Collections.Generic;
using Base.Fun;

namespace Web.UI.Admin.System
{
    /// <summary>
    /// 生成后的自动任务
    /// </summary>
    public class AutoTask
    {
        /// <summary>
        /// 重新生成上级页面（type 0：栏目的ParentPath；1：专题的ParentId）
        /// </summary>
        public static void HtmlCreateHtml(int type, string ids)
        {
            List<string> parents = new List<string>();
            foreach (string id in ids.Split(','))
            {
                if (!fun.pnumeric(id))
                    continue;
                if (type == 0)
                {
                    // The entry "0" and the id itself are excluded from ParentPath. For ids "7,8"
                    // with ParentPaths "0,3,7" and "0,3,8", parents becomes ["3"], so category 3
                    // is generated once.
                    foreach (string p in Category.Read(id).ParentPath.Split(','))
                    {
                        if (fun.pnumeric(p) && p != "0" && p != id && !parents.Contains(p))
                            parents.Add(p);
                    }
                }
                else
                {
                    Web.Model.Admin.Special model = new Web.Model.Admin.Special();
                    // ViewOne must succeed before ParentId is read. A topic whose ParentId is "0"
                    // or fails pnumeric adds nothing.
                    if (new Special().ViewOne(ref model, id) && fun.pnumeric(model.ParentId) && model.ParentId != "0" && !parents.Contains(model.ParentId))
                        parents.Add(model.ParentId);
                }
            }
            if (parents.Count == 0)
                return;
            CmsHtml.Html html = new CmsHtml.Html();
            if (type == 0)
            {
                // An empty ResponseFileName is passed. CreateClass still applies its own type
                // rules to each parent.
                new Category().CreateClass(html, string.Join(",", parents), "");
            }
            else
            {
                string Domain = "", FileName = "";
                // Domain and FileName can be reused across iterations because GetDomain resets
                // both on every call.
                foreach (string id in parents)
                    Special.CreateOne(html, id, "", ref Domain, ref FileName);
            }
            html.Dispose();
        }
    }
}
