/// <summary>
/// Arti_FieldValue 的摘要说明
/// </summary>

namespace Web.Model.Admin
{
    /// <summary>
    /// Holds one field's id, name and value as strings; all three start empty.
    /// </summary>
    public class Arti_FieldValue
    {

        #region 构造函数
        public Arti_FieldValue()
        { }
        /// <summary>
        /// The parameter names match the private fields, so this. is what makes the assignments
        /// target the fields instead of the parameters.
        /// </summary>
        public Arti_FieldValue(string _FieldId, string _FieldName, string _FieldValue)
        {
            this._FieldId = _FieldId;
            this._FieldName = _FieldName;
            this._FieldValue = _FieldValue;
        }
        #endregion

        #region 关系列表
        private string _FieldId = "";
        private string _FieldName = "";
        private string _FieldValue = "";
        #endregion

        #region 信息列表
        //FieldID
        public string FieldId
        {
            set { _FieldId = value; }
            get { return _FieldId; }
        }
        //FieldName
        public string FieldName
        {
            set { _FieldName = value; }
            get { return _FieldName; }
        }
        //FieldValue
        public string FieldValue
        {
            set { _FieldValue = value; }
            get { return _FieldValue; }
        }
        #endregion
    }
}
