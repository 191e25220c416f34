/*
 * Looks up display text for interface keys in an XML language file, which is read once and cached
 * in a static dictionary that every caller shares. A key that has no entry comes back unchanged,
 * so callers always get printable text.
 */
using System.Collections.Generic;
using System.Xml;
using Base.Fun;

namespace Web.Language
{
    /// <summary>
    /// 语言包：网站Language目录下的{Language}.xml
    /// </summary>
    public class Language
    {
        private static Dictionary<string, string> keyList;
        private static readonly object lockObj = new object();

        /// <summary>
        /// 读取语言包中的值，不存在时返回键本身
        /// </summary>
        public static string getKeyValue(string key)
        {
            // The lock makes sure only one thread builds the dictionary on first use. Later calls
            // find it already set and skip the file.
            lock (lockObj)
            {
                if (keyList == null)
                {
                    keyList = new Dictionary<string, string>();
                    string lang = fun.getapp("Language");
                    // An empty Language setting falls back to zh-CN.xml.
                    string path = Management.RealDirectory("Language/" + (lang.Length > 0 ? lang : "zh-CN") + ".xml");
                    // If the file does not exist, the dictionary stays empty and every key is
                    // returned as it is.
                    if (Base.IO.File.isexist(path))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path);
                        foreach (XmlNode node in doc.SelectNodes("Language/Key"))
                            keyList[node.Attributes["Name"].Value] = node.InnerText;
                    }
                }
            }
            string value;
            return keyList.TryGetValue(key, out value) ? value : key;
        }
    }
}
