using System.Collections.Generic;

namespace Web.Model.Admin.Content.Model_FieldOption
{
    public class HtmlnoJoin
    {
        public HtmlnoJoin()
        { }

        private int i;
        private bool isgroup;
        /// <summary>
        /// Each instance gets its own empty list, so options can be added without a null check
        /// until the setter replaces it.
        /// </summary>
        private List<Option> optionList = new List<Option>();

        public int I
        {
            set { i = value; }
            get { return i; }
        }
        public bool IsGroup
        {
            set { isgroup = value; }
            get { return isgroup; }
        }
        public List<Option> OptionList
        {
            set { optionList = value; }
            get { return optionList; }
        }
    }

    public class Intelligent
    {
        public Intelligent()
        { }

        private string _value = "";
        private string _name = "";

        /// <summary>
        /// Because the property itself is named value, inside the setter value is the incoming
        /// argument and _value is the backing field.
        /// </summary>
        public string value
        {
            set { _value = value; }
            get { return _value; }
        }
        public string name
        {
            set { _name = value; }
            get { return _name; }
        }
    }

    public class Option
    {
        public Option()
        { }

        private string text = "";
        private string _value = "";
        private string group = "";

        public string Text
        {
            set { text = value; }
            get { return text; }
        }
        public string Value
        {
            set { _value = value; }
            get { return _value; }
        }
        public string Group
        {
            set { group = value; }
            get { return group; }
        }
    }
}
