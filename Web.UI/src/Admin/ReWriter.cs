/*
 * Builds the text of URL rewrite rules for one domain from the site's categories and specials.
 * Rules are produced only when IsCreateHtml equals 2. SystemRewriter walks every category and then
 * every special, and keeps those whose domain value matches ReadDoMainID. For each index, list or
 * content template that yields a template id, it resolves a URL pattern and passes it to
 * SystemUpdate. SystemUpdate turns one pattern into two RewriterRule blocks: one for the first
 * page and one for paged addresses, both sent to DefaultReWriter.aspx. The returned text is these
 * blocks joined together, with no outer root element.
 */
using System;
using Web.UI.Admin.System;
using System.Text;
using Web.UI.Admin.Tem;
using Category = Web.UI.Admin.Category;
using Web.UI.Admin.WebIIS;
using Web.Language;
using Base.Fun;

namespace Web.UI.Admin
{
    public class ReWriter
    {
        /// <summary>
        /// 根据模板生成URL重写规则
        /// </summary>
        /// <param name="ReadDoMainID"></param>
        /// <returns></returns>
        public static string SystemRewriter(string ReadDoMainID)
        {
            // Stays empty, so an empty string is returned, when the site is not in mode 2 or no
            // item matches the domain.
            StringBuilder sb = new StringBuilder();
            //获取配置
            Web.Model.Admin.System.SiteInfo siteInfo = new SiteInfo().GetInfo();
            //只有是伪静态模式才生成
            if (siteInfo.IsCreateHtml.Equals(2))
            {
                Web.BLL.Admin.Category bll = new Web.BLL.Admin.Category();
                global::System.Collections.Generic.List<Web.Model.Admin.Category> list = bll.ReadAllBasicList(SiteInfo.CacheTime);
                // These three variables are shared by both loops, and each is reassigned before it
                // is read, so no value from an earlier item leaks into a later rule.
                string _DoMainID = "";
                string _Url = "";
                string _TemID = "";
                foreach (Web.Model.Admin.Category item in list)
                {
                    // The match against ReadDoMainID uses the raw value from Category.DoMain,
                    // before any name lookup; a null ReadDoMainID throws here.
                    _DoMainID = Category.DoMain(item.ClassId);
                    if (ReadDoMainID.Equals(_DoMainID))
                    {
                        // A value passing fun.pnumeric is looked up as a DoMain record and
                        // replaced by its DoMainName; if no record is found, the id itself stays
                        // in _DoMainID and is used as the prefix below.
                        if (fun.pnumeric(_DoMainID))
                        {
                            //域名
                            DoMain domainbll = new DoMain();
                            Web.Model.Admin.WebIIS.DoMain model = domainbll.view(_DoMainID);
                            if (model != null)
                            {
                                _DoMainID = model.DoMainName;
                            }
                        }
                        //栏目页
                        _TemID = Regxp.RegExpValue(item.Index_Tem, "List");
                        // The same "List" key pulls a template id out of Index_Tem, List_Tem and
                        // Content_Tem; a rule is written only when that id passes fun.pnumeric.
                        if (fun.pnumeric(_TemID))
                        {
                            _Url = item.ClassUrl;
                            if (!string.IsNullOrEmpty(_DoMainID))
                            {
                                _Url = Arti.UrlDoMain(_Url, _DoMainID);
                            }
                            // Patterns that are empty or end up absolute, containing "://" or
                            // starting with "//", are skipped, so only site-relative patterns
                            // become LookFor expressions.
                            if (!string.IsNullOrEmpty(_Url) && !_Url.Contains("://") && !_Url.StartsWith("//"))
                            {
                                // Type "1" is a category index page; "2" and "3" are category list
                                // and content pages, and "4" to "6" are the same three kinds for
                                // specials.
                                sb.Append(SystemUpdate("1", item.ClassId, item.ClassName, _Url));
                            }
                        }
                        //列表页
                        _TemID = Regxp.RegExpValue(item.List_Tem, "List");
                        if (fun.pnumeric(_TemID))
                        {
                            _Url = item.ListUrl;
                            if (!string.IsNullOrEmpty(_DoMainID))
                            {
                                _Url = Arti.UrlDoMain(_Url, _DoMainID);
                            }
                            if (!string.IsNullOrEmpty(_Url) && !_Url.Contains("://") && !_Url.StartsWith("//"))
                            {
                                sb.Append(SystemUpdate("2", item.ClassId, item.ClassName, _Url));
                            }
                        }
                        //内容页
                        _TemID = Regxp.RegExpValue(item.Content_Tem, "List");
                        // Content rules also require the item's Type to be "0".
                        if (fun.pnumeric(_TemID) && item.Type.Equals("0"))
                        {
                            _Url = item.Content_Url;
                            if (!string.IsNullOrEmpty(_DoMainID))
                            {
                                _Url = Arti.UrlDoMain(_Url, _DoMainID);
                            }
                            if (!string.IsNullOrEmpty(_Url) && !_Url.Contains("://") && !_Url.StartsWith("//"))
                            {
                                sb.Append(SystemUpdate("3", item.ClassId, item.ClassName, _Url));
                            }
                        }
                    }
                }
                //专题
                Web.BLL.Admin.Special sbll = new Web.BLL.Admin.Special();
                // Specials repeat the category steps using SpecialId, SpecialName and SpecialUrl,
                // with rule types 4, 5 and 6.
                global::System.Collections.Generic.List<Web.Model.Admin.Special> slist = sbll.ReadAllBasicList();
                foreach (Web.Model.Admin.Special item in slist)
                {
                    _DoMainID = Special.DoMain(item.SpecialId);
                    if (ReadDoMainID.Equals(_DoMainID))
                    {
                        if (fun.pnumeric(_DoMainID))
                        {
                            //域名
                            DoMain domainbll = new DoMain();
                            Web.Model.Admin.WebIIS.DoMain model = domainbll.view(_DoMainID);
                            if (model != null)
                            {
                                _DoMainID = model.DoMainName;
                            }
                        }
                        //栏目页
                        _TemID = Regxp.RegExpValue(item.Index_Tem, "List");
                        if (fun.pnumeric(_TemID))
                        {
                            _Url = item.SpecialUrl;
                            if (!string.IsNullOrEmpty(_DoMainID))
                            {
                                _Url = Arti.UrlDoMain(_Url, _DoMainID);
                            }
                            if (!string.IsNullOrEmpty(_Url) && !_Url.Contains("://") && !_Url.StartsWith("//"))
                            {
                                sb.Append(SystemUpdate("4", item.SpecialId, item.SpecialName, _Url));
                            }
                        }
                        //列表页
                        _TemID = Regxp.RegExpValue(item.List_Tem, "List");
                        if (fun.pnumeric(_TemID))
                        {
                            _Url = item.ListUrl;
                            if (!string.IsNullOrEmpty(_DoMainID))
                            {
                                _Url = Arti.UrlDoMain(_Url, _DoMainID);
                            }
                            if (!string.IsNullOrEmpty(_Url) && !_Url.Contains("://") && !_Url.StartsWith("//"))
                            {
                                sb.Append(SystemUpdate("5", item.SpecialId, item.SpecialName, _Url));
                            }
                        }
                        //内容页
                        _TemID = Regxp.RegExpValue(item.Content_Tem, "List");
                        if (fun.pnumeric(_TemID) && item.Type.Equals("0"))
                        {
                            _Url = item.Content_Url;
                            if (!string.IsNullOrEmpty(_DoMainID))
                            {
                                _Url = Arti.UrlDoMain(_Url, _DoMainID);
                            }
                            if (!string.IsNullOrEmpty(_Url) && !_Url.Contains("://") && !_Url.StartsWith("//"))
                            {
                                sb.Append(SystemUpdate("6", item.SpecialId, item.SpecialName, _Url));
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获取URL地址规则顾子
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="ClassID"></param>
        /// <param name="ClassName"></param>
        /// <param name="LoolFor"></param>
        /// <returns></returns>
        private static string SystemUpdate(string Type, string ClassID, string ClassName, string LoolFor)
        {
            // Emits nothing when LoolFor is null or empty.
            StringBuilder sb = new StringBuilder();
            string wSendTo = "";
            string pSendTo = "";
            //URL重写地址
            if (!string.IsNullOrEmpty(LoolFor))
            {
                string pLoolFor = "";
                //判断是否是内容页的情况
                if (Type.Equals("3")||Type.Equals("6"))
                {
                    // [SystemCreateID] becomes two capture groups: $1 is the class or special id
                    // (used for both ClassID and SpecialID), and $2 is the item id. For example,
                    // "/news/[SystemCreateID].html" becomes "/news/(\d*)_(\d*).html".
                    LoolFor=LoolFor.Replace("[SystemCreateID]", @"(\d*)_(\d*)");
                    // The paged form adds a third group before ".html", giving
                    // "/news/(\d*)_(\d*)_(\d*).html", with the page number in $3; a pattern
                    // without ".html" is unchanged, so its paged pattern equals the first-page
                    // one.
                    pLoolFor=LoolFor.Replace(".html", @"_(\d*).html");
                    wSendTo = "~/Plus/DefaultReWriter/DefaultReWriter.aspx?ClassID=$1&SpecialID=$1&ID=$2&IsCategory="+(Type.Equals("3")?"1":"0");
                    pSendTo = "~/Plus/DefaultReWriter/DefaultReWriter.aspx?ClassID=$1&SpecialID=$1&ID=$2&IsCategory=" +(Type.Equals("3")?"1":"0")+ "&Page=$3";
                    ClassName = ClassName+"_"+ Web.Language.Language.getKeyValue("内容页");
                }
                else
                {
                    // IndexOf finds a dot anywhere in the pattern, not only in the file name, and
                    // this chooses between file-style and directory-style paging.
                    int FileExt = LoolFor.IndexOf(".");
                    //栏目页分页地址获取方式
                    if (FileExt != -1)
                    {
                        string ext = Base.IO.File.FileExt(LoolFor);
                        // A page group goes before the extension returned by Base.IO.File.FileExt;
                        // if that is "html", "/news/index.html" yields "/news/index_(\d*).html".
                        // Replace affects every occurrence of "."+ext.
                        pLoolFor = LoolFor.Replace("."+ext, @"_(\d*)."+ext);
                    }
                    else
                    {
                        // "/news/" is trimmed to "/news". The main pattern becomes "/news(\/?)",
                        // making the trailing slash optional, and the paged pattern becomes
                        // "/news/p(\d*)(\/?)", with the page number in $1.
                        LoolFor=LoolFor.TrimEnd(new char[] { '/' });
                        pLoolFor = LoolFor+"/";
                        LoolFor = LoolFor + @"(\/?)";
                        pLoolFor = pLoolFor +@"p(\d*)(\/?)";
                    }
                    // Ids are written literally here, not captured. IsCategory is "1" for types 1
                    // and 2, and IsIndex is "1" for types 1 and 4, so type 5 gets "0" for both.
                    wSendTo = "~/Plus/DefaultReWriter/DefaultReWriter.aspx?ClassID="+ClassID+ "&SpecialID=" + ClassID + "&IsCategory="+ (Type.Equals("1") ||Type.Equals("2")?"1":"0")+ "&IsIndex="+((Type.Equals("1") ||Type.Equals("4"))?"1":"0");
                    pSendTo = "~/Plus/DefaultReWriter/DefaultReWriter.aspx?ClassID=" + ClassID + "&SpecialID=" + ClassID + "&IsCategory=" + ((Type.Equals("1") || Type.Equals("2")) ? "1" : "0")+ "&IsIndex=" + ((Type.Equals("1") || Type.Equals("4")) ? "1" : "0") + "&Page=$1";
                    // Types 2 and 5 both fall to the list-page label.
                    if (Type.Equals("1") || Type.Equals("4"))
                    {
                        ClassName = ClassName + "_" + Web.Language.Language.getKeyValue("栏目页");
                    }
                    else
                    {
                        ClassName = ClassName + "_" + Web.Language.Language.getKeyValue("列表页");
                    }
                }
                // Each block is headed by an XML comment naming the item; patterns and targets
                // pass through fun.FNoCon and are wrapped in CDATA.
                sb.Append("    <!--" + ClassName + "-->\r\n");
                sb.Append("    <Rules>\r\n");
                sb.Append("        <RewriterRule>\r\n");
                sb.Append("            <LookFor><![CDATA[" + fun.FNoCon(LoolFor) + "]]></LookFor>\r\n");
                sb.Append("            <SendTo><![CDATA[" + fun.FNoCon(wSendTo) + "]]></SendTo>\r\n");
                sb.Append("    </RewriterRule>\r\n");
                sb.Append("    </Rules>\r\n");
                sb.Append("    <!--" + ClassName + "(分页)-->\r\n");
                sb.Append("    <Rules>\r\n");
                sb.Append("        <RewriterRule>\r\n");
                sb.Append("            <LookFor><![CDATA[" + fun.FNoCon(pLoolFor) + "]]></LookFor>\r\n");
                sb.Append("            <SendTo><![CDATA[" + fun.FNoCon(pSendTo) + "]]></SendTo>\r\n");
                sb.Append("    </RewriterRule>\r\n");
                sb.Append("    </Rules>\r\n");
            }
            return sb.ToString();
        }
    }
}
