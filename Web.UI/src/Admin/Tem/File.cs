/*
 * Logs a generated file or directory as a new FtpLog row.
 */
using Base.Conn;

namespace Web.UI.Admin.Tem
{
    /// <summary>
    /// 生成文件操作类
    /// </summary>
    public class File
    {
        /// <summary>
        /// 记录生成的文件或目录到 FtpLog
        /// </summary>
        /// <param name="IsDir">是否是目录</param>
        /// <param name="path">网站路径</param>
        /// <param name="file">文件</param>
        public static void createfile(int IsDir, string path, string file)
        {
            Web.Model.Admin.WebIIS.FtpLog model = new Web.Model.Admin.WebIIS.FtpLog();
            // IsCreate is always "1" here. The path argument is not stored; only the file name is.
            model.IsDir = IsDir.ToString();
            model.IsCreate = "1";
            model.Name = file;
            // The timestamp is local time in year-month-day 24-hour text form.
            model.addTime = global::System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Database db = new Database();
            db.insert("FtpLog", model);
            db.Dispose();
        }
    }
}
