/*
 * Records one FTP operation as a log entry. It holds an id, whether the target is a directory, the
 * operation type, the target name, the error text, the content and the time. Every value is a
 * string with a default, so no getter returns null unless null is assigned.
 */
namespace Web.Model.Admin.WebIIS
{
    public class FtpLog
    {
        private string _id = "";
        /// <summary>
        /// _IsDir starts as "0" and _IsCreate as "1". FtpMessage starts IsDir as "1", so logs built
        /// from fresh defaults on each side disagree on the directory flag.
        /// </summary>
        private string _IsDir = "0";
        private string _IsCreate = "1";
        private string _Name = "";
        private string _ErrorMess = "";
        private string _FtpContent = "";
        /// <summary>
        /// The time is kept as a string. Sorting log entries by it depends on the text format
        /// callers write.
        /// </summary>
        private string _addTime = "";
        /// <summary>
        /// ID
        /// </summary>
        public string id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// 是否是目录
        /// </summary>
        public string IsDir { get { return _IsDir; } set { _IsDir = value; } }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string IsCreate { get { return _IsCreate; } set { _IsCreate = value; } }
        /// <summary>
        /// 操作名称
        /// </summary>
        public string Name { get { return _Name; } set { _Name = value; } }
        /// <summary>
        /// 操作反馈源
        /// </summary>
        public string ErrorMess { get { return _ErrorMess; } set { _ErrorMess = value; } }
        /// <summary>
        /// 操作内容
        /// </summary>
        public string FtpContent { get { return _FtpContent; } set { _FtpContent = value; } }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string addTime { get { return _addTime; } set { _addTime = value; } }
    }
}
