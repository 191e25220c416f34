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
            foreach (global::System.Diagnostics.Process p in global::System.Diagnostics.Process.GetProcessesByName(name))
            {
                try
                {
                    if (string.IsNullOrEmpty(path) || p.MainModule.FileName.Contains(path))
                        num++;
                }
                catch (global::System.Exception) { }
            }
            return num;
        }
    }
}
