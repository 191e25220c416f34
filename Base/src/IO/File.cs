/*
 * Small file helpers that turn backslashes into forward slashes before checking, reading the
 * extension of, or deleting a path.
 */
namespace Base.IO
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public class File
    {
        public static bool isexist(string path)
        {
            return global::System.IO.File.Exists(path.Replace('\\', '/'));
        }

        /// <summary>
        /// 扩展名(不含点)
        /// </summary>
        public static string FileExt(string path)
        {
            // For example, "a/b.HTML" gives "HTML" with its case kept, and a path with no
            // extension gives "".
            return global::System.IO.Path.GetExtension(path.Replace('\\', '/')).TrimStart('.');
        }

        public static void DelFile(string path)
        {
            path = path.Replace('\\', '/');
            // Deleting a missing file is silently skipped.
            if (global::System.IO.File.Exists(path))
                global::System.IO.File.Delete(path);
        }
    }
}
