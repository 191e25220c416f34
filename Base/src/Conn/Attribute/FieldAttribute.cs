namespace Base.Conn.Attribute
{
    /// <summary>
    /// 模型字段特性，用法如 [Field(FieldName="x", IsIndex=true)]
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Property)]
    public class FieldAttribute : global::System.Attribute
    {
        private string fieldName = "";
        /// <summary>
        /// 数据库字段名
        /// </summary>
        public string FieldName { get { return fieldName; } set { fieldName = value; } }
        /// <summary>
        /// 是否索引(主键)
        /// </summary>
        public bool IsIndex { get; set; }
        /// <summary>
        /// 是否外部字段(不入库)
        /// </summary>
        public bool IsExternal { get; set; }
        /// <summary>
        /// 索引是否随插入写入
        /// </summary>
        public bool IsInsert { get; set; }
        /// <summary>
        /// 插入时是否以Guid为值
        /// </summary>
        public bool IsGuid { get; set; }
        /// <summary>
        /// 是否日期字段
        /// </summary>
        public bool IsDateTime { get; set; }
        /// <summary>
        /// 是否子模型(不入库)
        /// </summary>
        public bool IsModel { get; set; }
    }
}
