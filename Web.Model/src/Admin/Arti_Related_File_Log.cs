/// <summary>
/// Arti_Related_File_Log 的摘要说明
/// </summary>
/// 
namespace Web.Model.Admin
{
    /// <summary>
    /// Links a table name, class, article and file by their ids, with an IsOper flag, all as
    /// strings.
    /// </summary>
    public class Arti_Related_File_Log
    {
        public Arti_Related_File_Log()
        { }
        /// <summary>
        /// Sets the four link values; IsOper is not a parameter and stays "0".
        /// </summary>
        public Arti_Related_File_Log(string tablename, string classid, string artiid, string fileid)
        {
            this.tablename = tablename;
            this.classid = classid;
            this.artiid = artiid;
            this.fileid = fileid;
        }
        #region 关系列表
        /// <summary>
        /// All link ids start empty rather than "0".
        /// </summary>
        private string tablename = "";
        private string classid = "";
        private string artiid = "";
        private string fileid = "";
        /// <summary>
        /// Only the IsOper setter changes this value from "0".
        /// </summary>
        private string isoper = "0";
        #endregion

        #region 信息列表
        public string TableName
        {
            set { tablename = value; }
            get { return tablename; }
        }
        public string ClassID
        {
            set { classid = value; }
            get { return classid; }
        }
        public string ArtiID
        {
            set { artiid = value; }
            get { return artiid; }
        }
        public string FileID
        {
            set { fileid = value; }
            get { return fileid; }
        }
        public string IsOper
        {
            set { isoper = value; }
            get { return isoper; }
        }
        #endregion
    }
}
