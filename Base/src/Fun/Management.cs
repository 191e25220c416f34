/*
 * Resolves the site's physical root as a forward-slash path ending in exactly one slash, and
 * appends relative paths to it.
 */
using System;
using System.Web.Hosting;

namespace Base.Fun
{
    /// <summary>
    /// 网站目录
    /// </summary>
    public class Management
    {
        /// <summary>
        /// 网站根目录(以/结尾)：网站内为应用目录，否则为WebPath配置，再否则为程序目录
        /// </summary>
        public static string RealDirectory()
        {
            string path = HostingEnvironment.IsHosted ? HostingEnvironment.ApplicationPhysicalPath : fun.getapp("WebPath");
            if (string.IsNullOrEmpty(path))
                path = AppDomain.CurrentDomain.BaseDirectory;
            return path.Replace('\\', '/').TrimEnd('/') + "/";
        }

        public static string RealDirectory(string relative)
        {
            // Leading slashes are stripped, so "/App_Data/x" and "App_Data/x" both give the root
            // plus "App_Data/x".
            return RealDirectory() + relative.Replace('\\', '/').TrimStart('/');
        }
    }
}
