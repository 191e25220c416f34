/*
 * Holds a template record: its id, name, category id, label, HTML body, extra CSS, a JS value, a
 * CSS modification time and a note. Every member is a string. Each starts empty except IsJs, which
 * starts as "0". The properties store values unchanged and perform no validation.
 */
namespace Web.Model.Admin.Tem
{
    /// <summary>
    /// 模版主模型
    /// </summary>
    public class Tem
    {

        private string id="";
        public string Id
        {
            set { id = value; }
            get { return id; }
        }
               ///<summary>
       /// 模版名称
       ///</summary> 
        private string title="";
        public string Title
        {
            set { title= value; }
            get { return title; }
        }
               ///<summary>
       /// 模版类别
       ///</summary> 
        private string listid="";
        /// <summary>
        /// The property is spelled Listid here, while other models in this namespace use ListID.
        /// Reflection-based or case-sensitive mappers must use this exact spelling.
        /// </summary>
        public string Listid
        {
            set { listid= value; }
            get { return listid; }
        }
               ///<summary>
       /// 模版标识
       ///</summary> 
        private string label="";
        public string Label
        {
            set { label= value; }
            get { return label; }
        }
               ///<summary>
       /// 模版内容
       ///</summary> 
        private string html="";
        /// <summary>
        /// Html may hold a full template body. No length limit or encoding is applied here.
        /// </summary>
        public string Html
        {
            set { html= value; }
            get { return html; }
        }
               ///<summary>
       /// 附加CSS
       ///</summary> 
        private string css="";
        public string Css
        {
            set { css= value; }
            get { return css; }
        }
               ///<summary>
       /// 附加JS
       ///</summary> 
        private string isjs="0";
        /// <summary>
        /// Although the comment describes attached JS, this is a string that starts as "0", so a
        /// fresh template reads "0" here.
        /// </summary>
        public string IsJs
        {
            set { isjs= value; }
            get { return isjs; }
        }
               ///<summary>
       /// 
       ///模版CssModiTime
       ///</summary> 
        private string cssmoditime="";
        /// <summary>
        /// This is free text, not a DateTime. Callers that compare modification times must parse it
        /// themselves.
        /// </summary>
        public string CssModiTime
        {
            set { cssmoditime= value; }
            get { return cssmoditime; }
        }
               ///<summary>
       /// 备注
       ///</summary> 
        private string temmessage="";
        public string TemMessage
        {
            set { temmessage= value; }
            get { return temmessage; }
        }
               
    }
}
