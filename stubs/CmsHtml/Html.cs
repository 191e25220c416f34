// Stand-in for the product's template tag engine (CmsHtml.dll), a renderer that is not part of
// this source. It only does what the callers need to run: each <sycms ...>inner</sycms> becomes
// its inner text, each {$name} the value of name from the query string or the variable list, and
// the page is written under the output root when it is not a demo.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Base.Fun;

namespace CmsHtml
{
    public class Html : IDisposable
    {
        private string root;

        public Html() : this(Management.RealDirectory()) { }

        /// <param name="path">output root</param>
        public Html(string path)
        {
            root = path.Replace('\\', '/').TrimEnd('/') + "/";
        }

        public Dictionary<string, string> SetAppVarList { get; set; }
        public string SetQuerystring { get; set; }
        public int IsDemo { get; set; }
        public string FileName { get; set; }
        public string TemContent { get; set; }

        public string CreateHtml()
        {
            string page = Regex.Replace(TemContent ?? "", @"<sycms\b[^>]*>(.*?)</sycms>", "$1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            page = Regex.Replace(page, @"\{\$([A-Za-z0-9_]+)\}", delegate (Match m)
            {
                string value = fun.GetRequest(m.Groups[1].Value, "&" + SetQuerystring);
                if (value.Length == 0 && SetAppVarList != null)
                    SetAppVarList.TryGetValue(m.Groups[1].Value, out value);
                return value ?? "";
            });
            if (IsDemo != 1 && !string.IsNullOrEmpty(FileName))
                global::System.IO.File.WriteAllText(Base.IO.Dir.Combine(root, FileName), page);
            return page;
        }

        public void Dispose()
        {
        }
    }
}
