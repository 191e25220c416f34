/*
 * Carries one FTP request and its result. It holds an integer operation type, a copy of the
 * target's connection settings, whether the target is a file or a directory, an operation flag,
 * upload options (overwrite, local file path, OSS subdirectory) and an integer error code. Because
 * the connection settings are stored on each message, a message can be processed without looking
 * the site up again. The class defines no error-code meanings and checks none of its values.
 */
using System;

namespace Web.Model.Admin.WebIIS
{
    public class FtpMessage
    {
        private int type = 0;
        /// <summary>
        /// 操作类型
        /// </summary>
        public int Type { get { return type; } set { type = value; } }

        #region 传递参数
        /// <summary>
        /// The connection fields all start as "", unlike DoMain, which defaults the port to "21"
        /// and passive mode to "0". Copy them over explicitly, or the port will be empty.
        /// </summary>
        private string ftpID = "";
        private string ftpIP = "";
        private string ftpUName = "";
        private string ftpUPass = "";
        private string ftpPort = "";
        private string ftpPassive = "";
        private string ftpPath = "";
        /// <summary>
        /// 站点ID
        /// </summary>
        public string FtpID { get { return ftpID; } set { ftpID = value; } }
        /// <summary>
        /// FTPIP地址
        /// </summary>
        public string FtpIP { get { return ftpIP; } set { ftpIP = value; } }
        /// <summary>
        /// FTP登录用户
        /// </summary>
        public string FtpUName { get { return ftpUName; } set { ftpUName = value; } }
        /// <summary>
        /// FTP登录密码
        /// </summary>
        public string FtpUPass { get { return ftpUPass; } set { ftpUPass = value; } }
        /// <summary>
        /// FTP端口号
        /// </summary>
        public string FtpPort { get { return ftpPort; } set { ftpPort = value; } }
        /// <summary>
        /// FTP是否使用被动模式0不使用1使用
        /// </summary>
        public string FtpPassive { get { return ftpPassive; } set { ftpPassive = value; } }
        /// <summary>
        /// FTP操作目录
        /// </summary>
        public string FtpPath { get { return ftpPath; } set { ftpPath = value; } }
        #endregion

        /// <summary>
        /// isDir starts as "1", which means directory under the 0 = file, 1 = directory rule in the
        /// IsDir comment. Set it to "0" before sending a file operation.
        /// </summary>
        private string isDir = "1";
        private string isCreate = "1";

        /// <summary>
        /// delFile starts as "0", so uploads do not overwrite the existing file unless "1" is set.
        /// </summary>
        private string delFile = "0";
        private string filePath = "";
        private string ossName = "";
        /// <summary>
        /// 目录类型(是否是目录，0文件，1目录)
        /// </summary>
        public string IsDir { get { return isDir; } set { isDir = value; } }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string IsCreate { get { return isCreate; } set { isCreate = value; } }

        #region 上传覆盖源
        /// <summary>
        /// 上传文件是否覆盖源文件0不覆盖1覆盖
        /// </summary>
        public string DelFile { get { return delFile; } set { delFile = value; } }
        /// <summary>
        /// 文件位置
        /// </summary>
        public string FilePath { get { return filePath; } set { filePath = value; } }
        /// <summary>
        /// OSS对应子目录
        /// </summary>
        public string OssName { get { return ossName; } set { ossName = value; } }
        #endregion

        /// <summary>
        /// Error starts at 0. A result has to be written back into this field for callers to see
        /// anything other than 0.
        /// </summary>
        private int error = 0;
        /// <summary>
        /// 错误代码
        /// </summary>
        public int Error { get { return error; } set { error = value; } }
    }
}
