/*
 * Appends exception text or a message, stamped with the current time, to a daily error file under
 * the Log folder of the given directory or the site directory. The folder is created when missing.
 */
using System;

namespace Base.Error
{
    /// <summary>
    /// 错误日志，写入网站目录下 Log/Error_日期.txt
    /// </summary>
    public class Error
    {
        public static void WriteError(Exception ex)
        {
            WriteError(ex, "");
        }

        public static void WriteError(Exception ex, string WebPath)
        {
            WriteError(ex.ToString(), WebPath);
        }

        public static void WriteError(string message, string WebPath)
        {
            if (string.IsNullOrEmpty(WebPath))
                WebPath = Fun.Management.RealDirectory();
            string file = IO.Dir.Combine(WebPath, "Log/Error_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            // The lock serialises appends from concurrent callers in this process, so entries do
            // not interleave.
            lock (typeof(Error))
            {
                global::System.IO.File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n" + message + "\r\n\r\n");
            }
        }
    }
}
