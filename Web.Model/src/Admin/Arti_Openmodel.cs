/// <summary>
/// Arti_Openmodel 的摘要说明
/// </summary>
/// 
namespace Web.Model.Admin
{
    /// <summary>
    /// Adds a model id and its own FieldID. FieldID here and the inherited FieldId differ only by
    /// case and hold separate values.
    /// </summary>
    public class Arti_Openmodel : Arti_FieldValue
    {

        #region 构造函数
        public Arti_Openmodel()
        { }
        /// <summary>
        /// Stores the field id only in FieldID, so the inherited FieldId stays empty.
        /// </summary>
        public Arti_Openmodel(string _ModelID, string _FieldValue, string _FieldID, string _FieldName)
        {
            this._ModelID = _ModelID;
            // Name and value go through the base-class setters because the base class keeps their
            // fields private.
            this.FieldName = _FieldName;
            this.FieldValue = _FieldValue;
            this._FieldID = _FieldID;
        }
        #endregion

        #region 关系列表
        private string _ModelID = "";
        private string _FieldID = "";
        #endregion

        #region 信息列表
        //ModelID
        public string ModelID
        {
            set { _ModelID = value; }
            get { return _ModelID; }
        }

        //FieldID
        public string FieldID
        {
            set { _FieldID = value; }
            get { return _FieldID; }
        }

        #endregion
    }
}
