/*
 * Bundles one field's name, type and static flag with its Model_Field definition and three option
 * lists, one for each option shape in Model_FieldOption. Every reference member starts as a new
 * empty object or list, so a fresh instance can be read and appended to without null checks until
 * a setter replaces it.
 */
using System.Collections.Generic;

namespace Web.Model.Admin.Content
{
    public class Model_FieldExcel
    {
        public Model_FieldExcel()
        { }

        private string fieldname = "";
        private string fieldtype = "";
        /// <summary>
        /// Starts true, unlike the other flags in these model classes, which start false or "0".
        /// </summary>
        private bool isstatic = true;
        /// <summary>
        /// Each instance gets its own Model_Field and lists. A setter stores the passed object by
        /// reference, so a caller still holding that object shares it with this instance.
        /// </summary>
        private Model_Field mf = new Model_Field();
        private List<Model_FieldOption.Option> fieldvalue_Option = new List<Model_FieldOption.Option>();
        private List<Model_FieldOption.Intelligent> fieldvalue_Intelligent = new List<Model_FieldOption.Intelligent>();
        private List<Model_FieldOption.HtmlnoJoin> fieldvalue_HtmlnoJoin = new List<Model_FieldOption.HtmlnoJoin>();

        public string FieldName
        {
            set { fieldname = value; }
            get { return fieldname; }
        }
        public string FieldType
        {
            set { fieldtype = value; }
            get { return fieldtype; }
        }
        public bool IsStatic
        {
            set { isstatic = value; }
            get { return isstatic; }
        }
        public Model_Field MF
        {
            set { mf = value; }
            get { return mf; }
        }
        public List<Model_FieldOption.Option> FieldValue_Option
        {
            set { fieldvalue_Option = value; }
            get { return fieldvalue_Option; }
        }
        public List<Model_FieldOption.Intelligent> FieldValue_Intelligent
        {
            set { fieldvalue_Intelligent = value; }
            get { return fieldvalue_Intelligent; }
        }
        public List<Model_FieldOption.HtmlnoJoin> FieldValue_HtmlnoJoin
        {
            set { fieldvalue_HtmlnoJoin = value; }
            get { return fieldvalue_HtmlnoJoin; }
        }
    }
}
