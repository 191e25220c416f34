/*
 * Directory helpers that turn backslashes into forward slashes before touching the file system.
 */
using System.Collections.Generic;

namespace Base.IO
{
    /// <summary>
    /// 目录操作
    /// </summary>
    public class Dir
    {
        /// <summary>
        /// 目录下的文件名，目录不存在时为空
        /// </summary>
        public static List<string> ReadDirFile(string path, string pattern)
        {
            List<string> list = new List<string>();
            path = path.Replace('\\', '/');
            if (global::System.IO.Directory.Exists(path))
            {
                // The search does not recurse, and only bare file names are returned, so callers
                // must join them back onto path.
                foreach (string f in global::System.IO.Directory.GetFiles(path, pattern))
                    list.Add(global::System.IO.Path.GetFileName(f));
            }
            return list;
        }

        /// <summary>
        /// 合并路径，上级目录不存在时建立
        /// </summary>
        public static string Combine(string path, string relative)
        {
            // Exactly one slash joins the parts. For example, "C:/site/" and "/Log/a.txt" give
            // "C:/site/Log/a.txt", and the Log folder is created as a side effect.
            string file = path.Replace('\\', '/').TrimEnd('/') + "/" + relative.Replace('\\', '/').TrimStart('/');
            global::System.IO.Directory.CreateDirectory(global::System.IO.Path.GetDirectoryName(file));
            return file;
        }
    }
}
