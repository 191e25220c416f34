/*
 * Stateless string and configuration helpers. Only getapp keeps state: it caches the executable's
 * configuration in a static field the first time a key is missing outside a web request.
 */
using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Base.Fun
{
    /// <summary>
    /// 常用函数
    /// </summary>
    public class fun
    {
        /// <summary>
        /// Loaded on the first such miss and reused for every later lookup.
        /// </summary>
        private static Configuration exeConfig;
        /// <summary>
        /// 读取appSettings，不存在时为空
        /// </summary>
        public static string getapp(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            // Mono 在程序外（测试、任务程序）触及System.Web后改读web.config，此时读程序自己的配置
            if (value == null && HttpContext.Current == null)
            {
                if (exeConfig == null)
                    exeConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                KeyValueConfigurationElement item = exeConfig.AppSettings.Settings[key];
                value = item == null ? null : item.Value;
            }
            // A missing key yields "", never null, so callers can test the result with
            // IsNullOrEmpty or Length.
            return value == null ? "" : value;
        }

        public static string getGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 非空且全为数字
        /// </summary>
        public static bool pnumeric(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            foreach (char c in s)
            {
                // Only ASCII 0 to 9 pass, so "12a", "-1" and "1.5" fail. A very long run of digits
                // still passes, so a later int.Parse can overflow.
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 取 &amp;a=1&amp;b=2 形式中name的值(不分大小写)，不存在时为空
        /// </summary>
        public static string GetRequest(string name, string query)
        {
            if (string.IsNullOrEmpty(query))
                return "";
            foreach (string item in query.Split('&'))
            {
                int i = item.IndexOf('=');
                // Items without "=" or with an empty name are skipped, and the first match wins,
                // so for "a=1&A=2" the name "a" gives "1". The value is URL-decoded, turning "%20"
                // or "+" into a space.
                if (i > 0 && string.Compare(item.Substring(0, i), name, true) == 0)
                    return HttpUtility.UrlDecode(item.Substring(i + 1));
            }
            return "";
        }

        public static bool IsDate(string s)
        {
            DateTime d;
            return DateTime.TryParse(s, out d);
        }

        /// <summary>
        /// 非数字时为"0"
        /// </summary>
        public static string IsZero(string s)
        {
            // For example, "15" stays "15", while "", null and "1.5" all give "0".
            return pnumeric(s) ? s : "0";
        }

        /// <summary>
        /// 区分大小写的替换
        /// </summary>
        public static string Replace(string s, string oldValue, string newValue)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(oldValue))
                return s;
            return s.Replace(oldValue, newValue);
        }

        /// <summary>
        /// 去掉XML不能容纳的字符
        /// </summary>
        public static string FNoCon(string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                // Keeps tab, newline, carriage return and the ranges XML 1.0 allows. Surrogate
                // halves are kept one by one, so characters outside the BMP survive.
                if (c == 0x9 || c == 0xA || c == 0xD || (c >= 0x20 && c <= 0xD7FF) || (c >= 0xE000 && c <= 0xFFFD) || char.IsSurrogate(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public static string isSelected(string a, string b)
        {
            // Returns the attribute text with a leading space, ready to drop into an HTML option
            // tag.
            return a == b ? " selected" : "";
        }
    }
}
