/*
 * Carries string-valued records for attached files, info entries and per-class info setup, plus
 * subclasses that add a class name and, for setup, a depth. Most numeric-looking members default
 * to the string "0", but Info.Id, Info_Setup.FieldType and InfoSetupCategory.Depth default to
 * empty, so the unset marker differs from member to member. Each constructor fills only the
 * members it takes as arguments, and every other member keeps its field default. InfoView has no
 * data and only hosts the InfoViewSelect enum.
 */
using System;
namespace Web.Model.Admin.ArtiFun
{
    /// <summary>
    /// File 的摘要说明
    /// </summary>
    public class File
    {
        /// <summary>
        /// Leaves every member at its field default.
        /// </summary>
        public File() { }
        /// <summary>
        /// Fills every member except Hits, which stays "0". All twelve parameters are strings, so
        /// swapping two of them still compiles and stores values in the wrong members; note fileurl
        /// comes before type here.
        /// </summary>
        public File(string id, string filemess, string fileext, string filesize, string filename, string fileurl, string type, string classid, string artiid, string fieldId, string filetype, string orderid)
        {
            this.id = id;
            this.filemess = filemess;
            this.fileext = fileext;
            this.filesize = filesize;
            this.filename = filename;
            this.type = type;
            this.fileurl = fileurl;
            this.classid = classid;
            this.artiid = artiid;
            this.fieldId = fieldId;
            this.filetype = filetype;
            this.orderid = orderid;
        }
        /// <summary>
        /// Sets only the type, class and article keys; file details stay empty and the other keys
        /// stay "0".
        /// </summary>
        public File(string type, string classid, string artiid)
        {
            this.type = type;
            this.classid = classid;
            this.artiid = artiid;
        }
        /// <summary>
        /// Same as the three-key form, plus the field key.
        /// </summary>
        public File(string type, string classid, string artiid, string fieldId)
        {
            this.type = type;
            this.classid = classid;
            this.artiid = artiid;
            this.fieldId = fieldId;
        }
        /// <summary>
        /// Backing fields start non-null, so getters return "" or "0" rather than null unless a
        /// setter is given null.
        /// </summary>
        private string id = "0";
        private string filemess = "";
        private string fileext = "";
        private string filesize = "";
        private string filename = "";
        private string fileurl = "";
        private string type = "0";
        private string classid = "0";
        private string artiid = "0";
        private string fieldId = "0";
        private string filetype = "0";
        /// <summary>
        /// No constructor takes a hit count; only the Hits setter changes it from "0".
        /// </summary>
        private string hits = "0";
        private string orderid = "0";
        public string ID { set { id = value; } get { return id; } }
        public string FileMess { set { filemess = value; } get { return filemess; } }
        public string FileExt { set { fileext = value; } get { return fileext; } }
        public string FileSize { set { filesize = value; } get { return filesize; } }
        public string FileName { set { filename = value; } get { return filename; } }
        public string FileUrl { set { fileurl = value; } get { return fileurl; } }
        public string Type { set { type = value; } get { return type; } }
        public string ClassID { set { classid = value; } get { return classid; } }
        public string ArtiID { set { artiid = value; } get { return artiid; } }
        public string FieldID { set { fieldId = value; } get { return fieldId; } }
        public string FileType { set { filetype = value; } get { return filetype; } }
        public string Hits { set { hits = value; } get { return hits; } }
        public string OrderID { set { orderid = value; } get { return orderid; } }
    }

    public class Info
    {
        public Info() { }
        /// <summary>
        /// Sets every member except Num, which stays "0".
        /// </summary>
        public Info(string id, string type, string classid, string fieldtype, string title, string url, string orders)
        {
            this.id = id;
            this.type = type;
            this.classid = classid;
            this.fieldtype = fieldtype;
            this.title = title;
            this.url = url;
            this.orders = orders;
        }
        /// <summary>
        /// Starts empty, unlike the other keys in this class, which start at "0".
        /// </summary>
        private string id = "";
        private string type = "0";
        private string classid = "0";
        private string fieldtype = "0";
        private string title = "";
        private string url = "";
        private string orders = "0";
        private string num = "0";
        public string Id { set { id = value; } get { return id; } }
        public string Type { set { type = value; } get { return type; } }
        public string ClassID { set { classid = value; } get { return classid; } }
        public string FieldType { set { fieldtype = value; } get { return fieldtype; } }
        public string Title { set { title = value; } get { return title; } }
        public string Url { set { url = value; } get { return url; } }
        public string Orders { set { orders = value; } get { return orders; } }
        public string Num { set { num = value; } get { return num; } }
    }

    /// <summary>
    /// Adds only a class name to Info; its constructor runs Info's parameterless one, so every
    /// inherited member holds its default.
    /// </summary>
    public class InfoCategory : Info
    {
        public InfoCategory() { }
        private string classname = "";
        public string ClassName { set { classname = value; } get { return classname; } }
    }

    public class Info_Setup
    {
        public Info_Setup() { }
        public Info_Setup(string fieldtype, string type, string classid, string isalone, string isexpand)
        {
            this.fieldtype = fieldtype;
            this.type = type;
            this.classid = classid;
            this.isalone = isalone;
            this.isexpand = isexpand;
        }
        /// <summary>
        /// IsAlone and IsExpand stay empty when this form is used.
        /// </summary>
        public Info_Setup(string fieldtype, string type, string classid)
        {
            this.fieldtype = fieldtype;
            this.type = type;
            this.classid = classid;
        }
        /// <summary>
        /// Starts empty here, while Info's fieldtype starts at "0".
        /// </summary>
        private string fieldtype = "";
        private string type = "0";
        private string classid = "0";
        private string isalone = "";
        private string isexpand = "";
        public string FieldType { set { fieldtype = value; } get { return fieldtype; } }
        public string Type { set { type = value; } get { return type; } }
        public string ClassID { set { classid = value; } get { return classid; } }
        public string IsAlone { set { isalone = value; } get { return isalone; } }
        public string IsExpand { set { isexpand = value; } get { return isexpand; } }
    }

    /// <summary>
    /// Adds a class name and a depth to Info_Setup; both start as empty strings.
    /// </summary>
    public class InfoSetupCategory : Info_Setup
    {
        public InfoSetupCategory() { }
        private string classname = "";
        private string depth = "";
        public string ClassName { set { classname = value; } get { return classname; } }
        public string Depth { set { depth = value; } get { return depth; } }
    }

    public class InfoView
    {
        public InfoView() { }
        /// <summary>
        /// Members take the values 0 to 4 in declaration order, so inserting or reordering members
        /// changes the number behind every later one.
        /// </summary>
        public enum InfoViewSelect
        {
            Option,
            CheckedRadio,
            Select,
            JavaScript,
            JavaScriptJsON
        }
    }
}
