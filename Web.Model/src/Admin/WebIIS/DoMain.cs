/*
 * Describes a publishing target. Its Type distinguishes a main site, a domain or an FTP target (0,
 * 1 or 2 according to the property comment). It also holds a site name, domain, path and status,
 * the FTP connection settings, a flag for deleting source files after upload, a domain-resolution
 * flag and an OSS directory name. Apart from the integer Type, every value is a string with a
 * default, so no getter returns null unless null is assigned. The class only carries data; any
 * connection or upload is done by its consumers.
 */
using System;

namespace Web.Model.Admin.WebIIS
{
    public class DoMain
    {
        private string id = "";
        /// <summary>
        /// Type starts at 0, so a new instance counts as a main site under the 0/1/2 scheme until
        /// it is changed.
        /// </summary>
        private int type = 0;
        private string webname = "";
        private string domainname = "";
        private string path = "";
        /// <summary>
        /// Status is a string that starts as "0". Its other meanings are not defined here.
        /// </summary>
        private string status = "0";

        private string ftpip = "";
        private string ftpuname = "";
        private string ftpupass = "";
        /// <summary>
        /// The port is a string that starts as "21", the standard FTP control port. It must be
        /// parsed to an integer before use, and no range is checked.
        /// </summary>
        private string ftpport = "21";
        /// <summary>
        /// Passive mode uses "0" for off and "1" for on, and starts as off.
        /// </summary>
        private string ftppassive = "0";
        private string ftppath = "";
        /// <summary>
        /// Source-file deletion starts as "1", so a fresh instance asks for the source to be
        /// deleted after upload.
        /// </summary>
        private string delsourcefile = "1";
        private string isdomain = "0";
        /// <summary>
        /// OssName starts empty and is set independently of the FTP values.
        /// </summary>
        private string ossName = "";
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get { return id; } set { id = value; } }
        /// <summary>
        /// 类型0主站点、1域名、2FTP
        /// </summary>
        public int Type { get { return type; } set { type = value; } }

        /// <summary>
        /// WEB名称
        /// </summary>
        public string WebName { get { return webname; } set { webname = value; } }
        /// <summary>
        /// 域名
        /// </summary>
        public string DoMainName { get { return domainname; } set { domainname = value; } }
        /// <summary>
        /// 路径
        /// </summary>
        public string Path { get { return path; } set { path = value; } }
        /// <summary>
        /// 站点状态
        /// </summary>
        public string Status { get { return status; } set { status = value; } }

        /// <summary>
        /// FTPIP地址
        /// </summary>
        public string FtpIP { get { return ftpip; } set { ftpip = value; } }
        /// <summary>
        /// FTP登录用户
        /// </summary>
        public string FtpUName { get { return ftpuname; } set { ftpuname = value; } }
        /// <summary>
        /// FTP登录密码
        /// </summary>
        public string FtpUPass { get { return ftpupass; } set { ftpupass = value; } }
        /// <summary>
        /// FTP端口号
        /// </summary>
        public string FtpPort { get { return ftpport; } set { ftpport = value; } }
        /// <summary>
        /// FTP是否使用被动模式0不使用1使用
        /// </summary>
        public string FtpPassive { get { return ftppassive; } set { ftppassive = value; } }
        /// <summary>
        /// FTP操作目录
        /// </summary>
        public string FtpPath { get { return ftppath; } set { ftppath = value; } }
        /// <summary>
        /// FTP上传时是否删除源文件
        /// </summary>
        public string DelSourceFile { get { return delsourcefile; } set { delsourcefile = value; } }
        /// <summary>
        /// 是否有域名解析
        /// </summary>
        public string IsDoMain { get { return isdomain; } set { isdomain = value; } }
        /// <summary>
        /// OSS解析目录
        /// </summary>
        public string OssName { get { return ossName; } set { ossName = value; } }
    }
}
