/*
 * Two plain holders that pair a model property's FieldAttribute with its DbType. modelField also
 * records whether the property is a value type, while ModelTypeValue carries the property's value.
 */
using System.Data;
using Base.Conn.Attribute;

namespace Base.Fun
{
    /// <summary>
    /// 模型属性的字段信息
    /// </summary>
    public class modelField
    {
        public FieldAttribute faModel;
        public bool IsValueType;
        public DbType dbType;
    }

    /// <summary>
    /// 模型属性的类型、值与字段信息
    /// </summary>
    public class ModelTypeValue
    {
        public DbType dbType;
        public object value;
        public FieldAttribute faModel;

        public ModelTypeValue(DbType dbType, object value, FieldAttribute faModel)
        {
            this.dbType = dbType;
            this.value = value;
            this.faModel = faModel;
        }
    }
}
