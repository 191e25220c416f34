namespace Base.DataBase.Model
{
    /// <summary>
    /// 数据表的一个字段
    /// </summary>
    public class Word
    {
        private string _ColName = "";
        private string _TypeName = "";
        /// <summary>
        /// 字段名
        /// </summary>
        public string ColName
        {
            get { return _ColName; }
            set { _ColName = value; }
        }
        /// <summary>
        /// 类型名
        /// </summary>
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
        /// <summary>
        /// 小数位数
        /// </summary>
        public int Xscale { get; set; }
        /// <summary>
        /// 是否主键
        /// </summary>
        public bool ColStat { get; set; }
        /// <summary>
        /// 是否全文索引
        /// </summary>
        public bool IsFulltextindexed { get; set; }
    }
}
