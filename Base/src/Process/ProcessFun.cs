/*
 * Counts running processes by program file name, ignoring extension and case, and can also require
 * a path fragment in the file path.
 */
namespace Base.Process
{
    /// <summary>
    /// 进程
    /// </summary>
    public class ProcessFun
    {
        /// <summary>
        /// 运行中的同名进程数(path不为空时须在该路径下)
        /// </summary>
        public static int getRuningProcess(string name, string path)
        {
            int num = 0;
            foreach (global::System.Diagnostics.Process p in global::System.Diagnostics.Process.GetProcesses())
            {
                try
                {
                    // MainModule throws for processes that cannot be inspected; the empty catch
                    // skips them so the count goes on.
                    string file = p.MainModule.FileName;
                    // Mono运行的程序进程为mono，程序文件在其命令行中
                    if (global::System.IO.Path.GetFileName(file).StartsWith("mono"))
                        foreach (string a in global::System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0'))
                            if (a.EndsWith(".exe")) { file = a; break; }
                    if (string.Equals(global::System.IO.Path.GetFileNameWithoutExtension(file), name, global::System.StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(path) || file.Contains(path)))
                        num++;
                }
                catch (global::System.Exception) { }
            }
            return num;
        }
    }
}
