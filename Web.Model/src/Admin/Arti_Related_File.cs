/*
 * Holds one related file attached to an article: a string ID and URL, an integer type, an
 * expiration string and a "Num" value. The setters store whatever they are given and check
 * nothing.
 */
using System;

namespace Web.Model.Admin
{
    /// <summary>
    /// 相关文件
    /// </summary>
    public class Arti_Related_File
    {
        private string fileid="";
        /// <summary>
        /// 文件ID
        /// </summary>
        public string FileID
        {
            set { fileid = value; }
            get { return fileid; }
        }

        private string fileurl = "";
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileUrl
        {
            set { fileurl = value; }
            get { return fileurl; }
        }

        private int type;
        /// <summary>
        /// 类型
        /// </summary>
        public int Type
        {
            set { type = value; }
            get { return type; }
        }

        /// <summary>
        /// This field has no initializer, so the property reads as null until it is set. The other
        /// strings in this class start empty.
        /// </summary>
        private string expirationTime;
        /// <summary>
        /// 有效期
        /// </summary>
        public string ExpirationTime
        {
            set { expirationTime = value; }
            get { return expirationTime; }
        }

        /// <summary>
        /// This is stored as a string that starts as "0", so code that parses it gets zero when the
        /// property was never set.
        /// </summary>
        private string num = "0";
        /// <summary>
        /// 时效
        /// </summary>
        public string Num
        {
            set { num = value; }
            get { return num; }
        }
    }
}
