/*
 * Loads one XML document, from a string when one is given and otherwise from a file, and answers
 * XPath queries against it: how many nodes match, and the inner text of the nth match.
 */
using System;
using System.Xml;

namespace Base.Xml
{
    /// <summary>
    /// XML读取
    /// </summary>
    public class XmlHelper : IDisposable
    {
        private XmlDocument doc = new XmlDocument();
        /// <param name="path">XML文件路径</param>
        /// <param name="xml">XML内容，不为空时优先</param>
        public XmlHelper(string path, string xml)
        {
            if (!string.IsNullOrEmpty(xml))
                doc.LoadXml(xml);
            else
                doc.Load(path);
        }
        /// <summary>
        /// 节点数
        /// </summary>
        public int GetNodeListLength(string xpath)
        {
            return doc.SelectNodes(xpath).Count;
        }
        /// <summary>
        /// 第index个节点的值
        /// </summary>
        public string GetValue(string xpath, int index)
        {
            XmlNodeList list = doc.SelectNodes(xpath);
            // index is zero-based. For example, with two matches, index 1 gives the second node's
            // text and index 2 gives "".
            return index < list.Count ? list[index].InnerText : "";
        }
        public void Dispose()
        {
            // After Dispose the document is gone, so any further query throws.
            doc = null;
        }
    }
}
