/*
 * Describes one field of a content model and carries a SQL select template for reading field rows.
 * TableField is a composite format string: {0} takes the table name and {1} the WHERE condition,
 * and every selected column has a same-named property. The long constructor sets every member
 * except IsDisable, which stays 0 until its setter is used. FieldTypeEnum is private and nested,
 * so only code inside Model_Field can name it.
 */
namespace Web.Model.Admin.Content
{
    public class Model_Field
    {
        /// <summary>
        /// {0} and {1} are pasted in as text, so the caller supplies the table name and the
        /// complete condition. For example, table T with condition [ModelID]=5 gives ... From T
        /// Where [ModelID]=5 ORDER BY ..., which puts rows with higher IsBaseInfo first, then sorts
        /// by OrderID and FieldID ascending.
        /// </summary>
        public const string TableField = "Select [FieldID],[OrderID],[FieldName],[Description],[FieldType],[LongRange],[IsSys],[IsSearchCondition],[IsBaseInfo],[IsAuto],[IsList],[IsDisable],[ModelID],[Tips],[Parameters],[Regular],[RegularTips],[LikeSearch],[ParentID] From {0} Where {1} ORDER BY [IsBaseInfo] desc,[OrderID] ASC, [FieldID] ASC";

        public Model_Field()
        { }
        /// <summary>
        /// The parameter order does not follow the TableField column order. It takes ten strings,
        /// then seven ints (isBaseInfo, isSearchCondition, orderID, isSys, isAuto, isList,
        /// parentid), then LikeSearch as a string. There is no IsDisable parameter.
        /// </summary>
        public Model_Field(string fieldID, string modelID, string fieldName, string description, string tips, string fieldType, string parameters, string longRange, string regular, string regularTips, int isBaseInfo, int isSearchCondition, int orderID, int isSys, int isAuto, int isList, int parentid, string LikeSearch)
        {
            this.fieldID = fieldID;
            this.modelID = modelID;
            this.fieldName = fieldName;
            this.description = description;
            this.tips = tips;
            this.fieldType = fieldType;
            this.parameters = parameters;
            this.longRange = longRange;
            this.regular = regular;
            this.regularTips = regularTips;
            this.isBaseInfo = isBaseInfo;
            this.isSearchCondition = isSearchCondition;
            this.orderID = orderID;
            this.isSys = isSys;
            this.isAuto = isAuto;
            this.isList = isList;
            this.parentid = parentid;
            this.likeSearch = LikeSearch;
        }

        /// <summary>
        /// Strings without an initializer stay null until set; only fieldName and likeSearch start
        /// empty. The int members start at 0.
        /// </summary>
        private string fieldID;
        private string modelID;
        private string fieldName = "";
        private string description;
        private string tips;
        private string fieldType;
        private string parameters;
        private string longRange;
        private string regular;
        private string regularTips;
        private int isBaseInfo;
        private int isSearchCondition;
        private int orderID;
        private int isSys;
        private int isAuto;
        /// <summary>
        /// Only the IsDisable setter changes this field.
        /// </summary>
        private int isDisable;
        private int isList;
        private int parentid;
        private string likeSearch = "";

        public string FieldID
        {
            set { fieldID = value; }
            get { return fieldID; }
        }
        public string ModelID
        {
            set { modelID = value; }
            get { return modelID; }
        }
        public string FieldName
        {
            set { fieldName = value; }
            get { return fieldName; }
        }
        public string Description
        {
            set { description = value; }
            get { return description; }
        }
        public string Tips
        {
            set { tips = value; }
            get { return tips; }
        }
        public string FieldType
        {
            set { fieldType = value; }
            get { return fieldType; }
        }
        public string Parameters
        {
            set { parameters = value; }
            get { return parameters; }
        }
        public string LongRange
        {
            set { longRange = value; }
            get { return longRange; }
        }
        public string Regular
        {
            set { regular = value; }
            get { return regular; }
        }
        public string RegularTips
        {
            set { regularTips = value; }
            get { return regularTips; }
        }
        public int IsBaseInfo
        {
            set { isBaseInfo = value; }
            get { return isBaseInfo; }
        }
        public int IsSearchCondition
        {
            set { isSearchCondition = value; }
            get { return isSearchCondition; }
        }
        public int OrderID
        {
            set { orderID = value; }
            get { return orderID; }
        }
        public int IsSys
        {
            set { isSys = value; }
            get { return isSys; }
        }
        public int IsAuto
        {
            set { isAuto = value; }
            get { return isAuto; }
        }
        public int IsDisable
        {
            set { isDisable = value; }
            get { return isDisable; }
        }
        public int IsList
        {
            set { isList = value; }
            get { return isList; }
        }
        public int ParentID
        {
            set { parentid = value; }
            get { return parentid; }
        }
        public string LikeSearch
        {
            set { likeSearch = value; }
            get { return likeSearch; }
        }

        /// <summary>
        /// Members take 0 upward in declaration order.
        /// </summary>
        private enum FieldTypeEnum
        {
            id,
            text,
            adduser,
            modiuser,
            textarea,
            number,
            options,
            hits,
            editor,
            addtime,
            updatetime,
            datetime,
            style,
            catid,
            speid,
            title,
            pic,
            url,
            author,
            comefrom,
            keyword,
            template,
            posid,
            isaudit,
            video,
            classify,
            oneclassify,
            intelligent,
            filelist,
            order,
            openmodel,
            field,
            artiid,
            googlemap,
            fieldcall
        }
    }
}
