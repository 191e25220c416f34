/*
 * Pulls one attribute-style value out of a text such as a template setting.
 */
using System.Text.RegularExpressions;

namespace Base.Fun
{
    /// <summary>
    /// 正则取值
    /// </summary>
    public class Regxp
    {
        /// <summary>
        /// 取 name="value" 的值(引号可省，name不分大小写)，不存在时为空
        /// </summary>
        public static string RegExpValue(string text, string name)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            // The value may be double-quoted, single-quoted or bare. For example, with name List,
            // both List="12" and List=12 give 12. Only the first match is used.
            Match m = Regex.Match(text, @"\b" + Regex.Escape(name) + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+))", RegexOptions.IgnoreCase);
            if (!m.Success)
                return "";
            return m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
        }
    }
}
