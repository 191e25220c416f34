/*
 * Holds three string values, an HTML fragment, a URL prefix and a URL, as plain read-write
 * properties, each starting as an empty string rather than null.
 */
namespace Base.Fun
{
    /// <summary>
    /// htmlLabel
    /// </summary>
    public class Regxp_HtmlLabel
    {
        private string htmlcode = "";

        public string HtmlCode
        {
            get { return htmlcode; }
            set { htmlcode = value; }
        }
        private string urlStart = "";

        public string UrlStart
        {
            get { return urlStart; }
            set { urlStart = value; }
        }
        private string url = "";

        public string Url
        {
            get { return url; }
            set { url = value; }
        }
    }
}
