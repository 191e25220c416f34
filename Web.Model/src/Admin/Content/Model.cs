/*
 * Describes a content model with its id, name, description, backing table name, a kind from
 * TypeEnum, a file name and an open flag. The full constructor sets everything except IsOpen,
 * which stays "1".
 */
using System;

namespace Web.Model.Admin.Content
{
    public class Model
    {
        public Model()
        { }
        public Model(string modelID, string modelName, string description, string tableName, Model.TypeEnum type, string filename)
        {
            this.modelID = modelID;
            this.modelName = modelName;
            this.description = description;
            this.tableName = tableName;
            this.type = type;
            this.filename = filename;
        }

        private string modelID = "";
        private string modelName = "";
        private string description = "";
        private string tableName = "";
        /// <summary>
        /// When the parameterless constructor is used, this holds the enum's zero member,
        /// DataModel.
        /// </summary>
        private Model.TypeEnum type;
        private string filename = "";
        /// <summary>
        /// No constructor takes this value; only the IsOpen setter changes it from "1".
        /// </summary>
        private string isopen = "1";

        public string ModelID
        {
            set { modelID = value; }
            get { return modelID; }
        }
        public string ModelName
        {
            set { modelName = value; }
            get { return modelName; }
        }
        public string Description
        {
            set { description = value; }
            get { return description; }
        }
        public string TableName
        {
            set { tableName = value; }
            get { return tableName; }
        }
        public Model.TypeEnum Type
        {
            set { type = value; }
            get { return type; }
        }
        public string FileName
        {
            set { filename = value; }
            get { return filename; }
        }
        public string IsOpen
        {
            set { isopen = value; }
            get { return isopen; }
        }

        /// <summary>
        /// Members take 0 to 4 in declaration order, so inserting or reordering them changes the
        /// number behind every later kind.
        /// </summary>
        public enum TypeEnum
        {
            DataModel,
            SystemModel,
            FormModel,
            FieldModel,
            UserModel
        }
    }
}
