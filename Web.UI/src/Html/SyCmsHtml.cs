/*
 * Runs a page's sycms label markup through the CmsHtml parser, and marks each HTML start tag with
 * a SyCms="Yes" attribute. RunLabelHtml sends content to CmsHtml.Html only when it looks like it
 * holds labels. SetHtml works on its own, with plain string replacement.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Web;
using CmsHtml;
using System.Text.RegularExpressions;

namespace Web.UI.Html
{
    public class SyCmsHtml
    {
        /// <summary>
        /// 标签执行的html
        /// </summary>
        /// <param name="ContentHtml">原始页面</param>
        /// <param name="SetQuerystring">需要第二次执行的参数</param>
        /// <returns>标签解析好的html</returns>
        public static string RunLabelHtml(string ContentHtml, string SetQuerystring)
        {
            // Passes a null variable list, so only SetQuerystring reaches the parser.
            return RunLabelHtml(ContentHtml, SetQuerystring, null);
        }

        /// <summary>
        /// 标签执行的html
        /// </summary>
        /// <param name="ContentHtml">原始页面</param>
        /// <param name="SetQuerystring">需要第二次执行的参数</param>
        /// <param name="AppVarList">配合SetQuerystring中的参数使用</param>
        /// <returns>标签解析好的html</returns>
        public static string RunLabelHtml(string ContentHtml, string SetQuerystring, Dictionary<string, string> AppVarList)
        {
            // Content without both substrings is returned as it came. ContentHtml must not be
            // null, or Contains throws.
            if (ContentHtml.Contains("<sycms") && ContentHtml.Contains(" type="))
            {
                CmsHtml.Html html = new CmsHtml.Html();
                html.SetAppVarList = AppVarList;
                html.SetQuerystring = SetQuerystring;
                html.IsDemo = 1;
                html.FileName = "1.dhtml";
                html.TemContent = ContentHtml;
                ContentHtml = html.CreateHtml();
                html.Dispose();
            }

            return ContentHtml;
        }

        public static string SetHtml(string HtmlContent)
        {
            if (!string.IsNullOrEmpty(HtmlContent))
            {
                // Matches "<" plus an alphanumeric name, followed by a space, '|' or '>'. Closing
                // tags such as "</p>" never match, because '/' is not alphanumeric.
                Regex re = new Regex("(<[a-zA-Z0-9]+)[ |>]", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                MatchCollection tagMatch = re.Matches(HtmlContent);
                Dictionary<string, string> list = new Dictionary<string, string>();
                string tagtype = "";
                for (int i = 0; i < tagMatch.Count; i++)
                {
                    // Keeps only the captured "<name" part. For example, "<div " becomes "<div".
                    // Dictionary keys are case-sensitive, so "<DIV" and "<div" are both kept.
                    tagtype = re.Replace(tagMatch[i].Value, "$1");
                    if (!list.ContainsKey(tagtype))
                    {
                        list.Add(tagtype, null);
                    }
                }
                tagMatch = null;
                re = null;

                // For "<p>x</p><p class=a>", the only key is "<p", and the result is "<p
                // SyCms=\"Yes\">x</p><p SyCms=\"Yes\" class=a>". Matching on a trailing space or
                // '>' stops "<b" from touching "<br>".
                foreach (string tag in list.Keys)
                {
                    HtmlContent = Base.Fun.fun.Replace(HtmlContent, tag + " ", tag + " SyCms=\"Yes\" ");
                    HtmlContent = Base.Fun.fun.Replace(HtmlContent, tag + ">", tag + " SyCms=\"Yes\">");
                }
            }

            return HtmlContent;
        }
    }
}
