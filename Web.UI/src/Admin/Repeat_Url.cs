/*
 * Keeps stored URL records per type and class id in step with admin edits, and reports when a URL
 * is already taken. The Update overloads fill a missing URL or template id with empty strings.
 * SetTemList expands one URL into one entry per template in a template set, calling Update for
 * each. IsExist finds records with the same class id and URL and builds a message naming the
 * clash.
 */
using System;
using System.Collections.Generic;
using Web.Model.Admin.Tem;
using Web.UI.Admin.WebIIS;
using Category = Web.UI.Admin.Category;
using Web.Language;
using Base.Fun;
using Web.Model;

namespace Web.UI.Admin
{
    public class Repeat_Url
    {
        /// <summary>
        /// 修改URL
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="ClassID"></param>
        public static void Update(string Type, string ClassID)
        {
            // Url and TemID become "", so this overload always takes the delete branch below.
            Update(Type,ClassID,"","");
        }
        /// <summary>
        /// 修改URL
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="ClassID"></param>
        /// <param name="Url"></param>
        public static void Update(string Type, string ClassID, string Url)
        {
            // TemID stays empty, so the record is not tied to a template.
            Update(Type, ClassID, Url, "");
        }
        /// <summary>
        /// 修改URL
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="ClassID"></param>
        /// <param name="Url"></param>
        /// <param name="TemID"></param>
        public static void Update(string Type, string ClassID, string Url,string TemID)
        {
            try
            {
                Web.BLL.Admin.Repeat_Url bll = new Web.BLL.Admin.Repeat_Url();
                // The constructor takes TemID before Url, the reverse of this method's parameter
                // order.
                Web.Model.Admin.Repeat_Url url = new Web.Model.Admin.Repeat_Url(Type, ClassID, TemID, Url);
                // A non-empty URL is written as an update, falling back to Install when bll.Update
                // returns 0; an empty URL deletes the record instead. A null Url throws here and
                // is handled by the catch.
                if (Url.Length > 0)
                {
                    if (bll.Update(url) == 0)
                    {
                        bll.Install(url);
                    }
                }
                else
                {
                    bll.Delete(url);
                }
            }
            catch(Exception ex)
            {
                // Errors are logged and not rethrown, so callers get no signal that nothing was
                // stored.
                Base.Error.Error.WriteError(ex);
            }
        }
        /// <summary>
        /// 获取URL地址名称
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        private static string GetTypeName(string Type)
        {
            string back = "";
            // These codes, 0 to 7, are a separate numbering from the 1 to 6 used by ReWriter; any
            // other value yields an empty label.
            switch (Type)
            {
                case "0":
                    back = Web.Language.Language.getKeyValue("栏目地址");
                    break;
                case "1":
                    back = Web.Language.Language.getKeyValue("列表地址");
                    break;
                case "2":
                    back = Web.Language.Language.getKeyValue("专题地址");
                    break;
                case "3":
                    back = Web.Language.Language.getKeyValue("专题列表地址");
                    break;
                case "4":
                    back = Web.Language.Language.getKeyValue("栏目模板关联生成地址");
                    break;
                case "5":
                    back = Web.Language.Language.getKeyValue("列表模板关联生成地址");
                    break;
                case "6":
                    back = Web.Language.Language.getKeyValue("专题模板关联生成地址");
                    break;
                case "7":
                    back = Web.Language.Language.getKeyValue("专题列表模板关联生成地址");
                    break;
            }
            return back;
        }
        /// <summary>
        /// 地址是否存在
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="ClassID"></param>
        /// <param name="Url"></param>
        /// <returns></returns>
        public static string IsExist(string Type, string ClassID, string Url)
        {
            string back = "";
            Web.BLL.Admin.Repeat_Url bll = new Web.BLL.Admin.Repeat_Url();
            List<Web.Model.Admin.Repeat_Url> list = bll.ReadList(ClassID,Url);
            // Only the first match is reported, as a four-item bracketed literal. Its second item
            // joins the new type's label with a localized message naming the matching record's
            // class banner and type label. An empty result means no clash.
            if (list.Count > 0)
            {
                back = "['0','" + GetTypeName(Type) + string.Format(Web.Language.Language.getKeyValue("与｛{0}｝{1}相同。"), Category.GetClassBanner(list[0].ClassID), GetTypeName(list[0].Type)) + "','',0]";
            }
            return back;
        }
        /// <summary>
        /// 按模板集合更新URL
        /// </summary>
        public static void SetTemList(string ListTem, string Type, string ClassID, string ParentID, string Url, string DoMainID)
        {
            if (!string.IsNullOrEmpty(ListTem))
            {
                string TemID = Regxp.RegExpValue(ListTem, "List");
                if (fun.pnumeric(TemID))
                {
                    string DoMain = "";
                    if (fun.pnumeric(DoMainID))
                    {
                        DoMain domainbll = new DoMain();
                        Web.Model.Admin.WebIIS.DoMain domain = domainbll.view(DoMainID);
                        if (domain!=null&&domain.DoMainName.Length>0)
                        {
                            DoMain = "http://" + domain.DoMainName;
                        }
                    }
                    else
                    {
                        DoMain = DoMainID;
                    }
                    if (!string.IsNullOrEmpty(DoMain))
                    {
                        // fun.Replace is called to replace the domain text with an empty string
                        // before template URLs are derived.
                        Url = fun.Replace(Url, DoMain, "");
                    }
                    //获取模板集合
                    List<Web.Model.Admin.Tem.List> list = Tem.List.TemList(TemID);
                    string newUrl="";
                    foreach (Web.Model.Admin.Tem.List item in list)
                    {
                        // Tem.List.TemUrl combines the base URL with each template's file name.
                        // Empty results are skipped, and the rest are stored with the template's
                        // Id as TemID, so one class can hold one URL per template.
                        newUrl = Tem.List.TemUrl(Url,item.FileName);
                        if (!string.IsNullOrEmpty(newUrl))
                        {
                            Update(Type, ClassID, newUrl, item.Id);
                        }
                    }
                }
            }
        }
    }
}
