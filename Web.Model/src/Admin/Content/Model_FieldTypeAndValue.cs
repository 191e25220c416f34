/*
 * Holds a field type with its default and setup values, the FormGetType used to read the form
 * value, two keyword flags and a keyword format string.
 */
using System;

namespace Web.Model.Admin.Content
{
    public class Model_FieldTypeAndValue
    {
        public Model_FieldTypeAndValue()
        { }

        private string fieldtype = "";
        private string fielddefaultvalue = "";
        private string fieldsetupvalue = "";
        /// <summary>
        /// Starts as FormGetType.String when the type is never set.
        /// </summary>
        private ReadFormTypeValue.FormGetType type = ReadFormTypeValue.FormGetType.String;
        /// <summary>
        /// Both keyword flags start false, and the keyword format starts empty.
        /// </summary>
        private bool isKeyWords;
        private bool isAddKeyArr;
        private string keyWordForMat = "";

        public string FieldType
        {
            set { fieldtype = value; }
            get { return fieldtype; }
        }
        public string FieldDefaultValue
        {
            set { fielddefaultvalue = value; }
            get { return fielddefaultvalue; }
        }
        public string FieldSetupValue
        {
            set { fieldsetupvalue = value; }
            get { return fieldsetupvalue; }
        }
        public ReadFormTypeValue.FormGetType Type
        {
            set { type = value; }
            get { return type; }
        }
        public bool IsKeyWords
        {
            set { isKeyWords = value; }
            get { return isKeyWords; }
        }
        public bool IsAddKeyArr
        {
            set { isAddKeyArr = value; }
            get { return isAddKeyArr; }
        }
        public string KeyWordForMat
        {
            set { keyWordForMat = value; }
            get { return keyWordForMat; }
        }
    }
}
