/*
 * Maps model classes to database columns through reflection, and copies values between models.
 * getModelField reads each public instance property once per type and caches its column name,
 * flags and DbType. The column name and flags come from FieldAttribute named arguments, or from
 * defaults based on the property name. The public methods read that cache: one builds a
 * column-keyed value map from an instance, one lists the column names, and one returns the index
 * column. ModelToModel works apart from the cache.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using Base.Conn.Attribute;

namespace Base.Fun
{
    public class Model
    {
        /// <summary>
        /// Keyed by the type's FullName. Each inner dictionary is keyed by property name, not by
        /// column name. Threads may build the same type's entry at once; the first one added stays.
        /// </summary>
        private static ConcurrentDictionary<string, Dictionary<string, modelField>> modelFieldDic = new ConcurrentDictionary<string, Dictionary<string, modelField>>();

        /// <summary>
        /// 类型转换
        /// </summary>
        public static Tn ModelToModel<T, Tn>(T objmodel) where Tn : new()
        {
            Tn target = new Tn();
            Type mt = typeof(T);
            Type nt = typeof(Tn);
            PropertyInfo[] propertys = mt.GetProperties();//获取指定对象的属性 
            // For each public property of T, the value is copied into the Tn property with the
            // same name only when both type Names match, so a property Tn lacks or whose type
            // differs keeps Tn's default.
            foreach (var item in propertys)
            {
                string name = item.Name;//获取属性的名字 
                string type = item.PropertyType.Name;//获取属性的类型 
                object value = mt.GetProperty(name).GetValue(objmodel, null);
                PropertyInfo info = nt.GetProperty(name);
                if (info != null && info.PropertyType.Name.Equals(type))
                    info.SetValue(target, value, null);
            }
            return target;
        }

        private static Dictionary<string, modelField> getModelField<T>() where T : new()
        {
            Dictionary<string, modelField> dic = new Dictionary<string, modelField>();
            // An instance is built only to get its type, which is why T needs a parameterless
            // constructor.
            T t = new T();
            Type type = t.GetType();
            // On a cache hit, the shared cached dictionary is handed back itself, so callers must
            // not modify it.
            if (modelFieldDic.ContainsKey(type.FullName))
            {
                dic = modelFieldDic[type.FullName];
            }
            else
            {
                PropertyInfo[] propertys = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);//获取指定对象的属性 
                foreach (PropertyInfo item in propertys)
                {
                    FieldAttribute fileAttr = null;
                    IList<CustomAttributeData> attrs = item.GetCustomAttributesData();
                    // Only named arguments of FieldAttribute are read, and constructor arguments
                    // and other attributes are ignored. If several FieldAttributes have named
                    // arguments, the last one replaces the earlier ones.
                    foreach (CustomAttributeData attr in attrs)
                    {
                        IList<CustomAttributeNamedArgument> list = attr.NamedArguments;
                        if (list != null && list.Count > 0 && attr.AttributeType == typeof(FieldAttribute))
                        {
                            fileAttr = new FieldAttribute();
                            foreach (CustomAttributeNamedArgument arg in list)
                            {
                                PropertyInfo info = fileAttr.GetType().GetProperty(arg.MemberInfo.Name);
                                object argValue = arg.TypedValue.Value;
                                if (argValue != null)
                                {
                                    // Convert.ChangeType cannot target Nullable<T>, so the
                                    // underlying type is used; for example, a bool? attribute
                                    // property receives the argument converted to bool.
                                    Type targetType = Nullable.GetUnderlyingType(info.PropertyType) == null ? info.PropertyType : Nullable.GetUnderlyingType(info.PropertyType);
                                    info.SetValue(fileAttr, Convert.ChangeType(argValue, targetType), null);
                                }
                            }
                        }
                    }

                    // Defaults apply only when no named arguments were found: the column name is
                    // the property name, "_Tmp" is marked external, and "Id" or "ID" is marked as
                    // the index. Because of else-if, an underscore name never becomes the index.
                    if (fileAttr == null)
                    {
                        fileAttr = new FieldAttribute();
                        fileAttr.FieldName=item.Name;
                        if(item.Name.StartsWith("_")){
                            fileAttr.IsExternal=true;
                        }else if(item.Name.Equals("id",StringComparison.CurrentCultureIgnoreCase)){
                            fileAttr.IsIndex = true;
                        }
                    }else if(string.IsNullOrEmpty(fileAttr.FieldName)){
                        fileAttr.FieldName = item.Name;
                    }

                    modelField mf = new modelField();
                    mf.faModel = fileAttr;
                    mf.IsValueType = item.PropertyType.IsValueType;
                    mf.dbType = Object2DbType(item.PropertyType);
                    dic.Add(item.Name, mf);
                }
                // Even if another thread stored its entry first, this call still returns the
                // dictionary it just built.
                modelFieldDic.TryAdd(type.FullName, dic);
            }
            return dic;
        }

        public static string GetIndexIdName<T>() where T : new()
        {
            string IndexIdName = "";
            Dictionary<string, modelField> dic = getModelField<T>();
            // Returns the column name of the first index field in the dictionary's enumeration
            // order, or "" when no field is an index.
            foreach (var item in dic.Keys)
            {
                if (dic[item].faModel.IsIndex)
                {
                    IndexIdName = dic[item].faModel.FieldName;
                    break;
                }
            }
            return IndexIdName;
        }

        /// <summary>
        /// 获取类型属性,值
        /// </summary>
        public static Dictionary<string, ModelTypeValue> GetProperties<T>(T t, bool insert = false) where T : new()
        {
            Dictionary<string, ModelTypeValue> ht = new Dictionary<string, ModelTypeValue>();
            if (t == null)
            {
                return null;
            }
            // The runtime type may be a subclass of T, but the cache is keyed by T's own
            // properties, so extra subclass properties fail the lookup below and are dropped.
            Type type = t.GetType();
            PropertyInfo[] propertys = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            if (propertys.Length <= 0)
            {
                return null;
            }
            Dictionary<string,modelField> dic=getModelField<T>();
            foreach (PropertyInfo pi in propertys)
            {
                if (dic.ContainsKey(pi.Name))
                {
                    string fieldName = dic[pi.Name].faModel.FieldName;
                    object value = pi.GetValue(t, null);
                    // When inserting into a field marked as a GUID-generated index, the instance's
                    // value is replaced by fun.getGuid().
                    if (insert && dic[pi.Name].faModel.IsIndex && dic[pi.Name].faModel.IsInsert && dic[pi.Name].faModel.IsGuid)
                    {
                        value = fun.getGuid();
                    }
                    // Only value types and types whose name starts with "String" are emitted, so
                    // nested model or list properties never appear, and neither do null values.
                    if (pi.PropertyType.IsValueType || pi.PropertyType.Name.StartsWith("String"))
                    {
                        if (value != null)
                        {
                            // An unset DateTime, which equals DateTime.MinValue, is left out
                            // rather than written.
                            if ((pi.PropertyType.Name.Equals("DateTime") && DateTime.Parse(value.ToString()) <= DateTime.MinValue))
                            {
                                continue;
                            }

                            // An empty string for a field flagged as a date becomes null, so no
                            // empty text is sent as a date.
                            if (string.IsNullOrEmpty(value.ToString()) && dic[pi.Name].faModel.IsDateTime)
                            {
                                value = null;
                            }
                            // The result is keyed by column name, not property name.
                            ht.Add(fieldName, new ModelTypeValue(dic[pi.Name].dbType, value,dic[pi.Name].faModel));
                        }
                    }
                }
            }
            return ht;
        }
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static List<string> GetProperties<T>() where T : new()
        {
            List<string> fds = new List<string>();
            Dictionary<string, modelField> dic = getModelField<T>();
            foreach (string k in dic.Keys)
            {
                modelField mf = dic[k];
                // External and nested-model fields are left out, so the list holds only real
                // column names.
                if (!mf.faModel.IsExternal && !mf.faModel.IsModel) {
                    fds.Add(mf.faModel.FieldName);
                }
            }
            return fds;
        }

        static DbType Object2DbType(Type t)
        {
            string typeName = t.Name;
            DbType dt = DbType.String;
            // Matching is by CLR type Name. Any type not listed, such as Decimal or Nullable`1,
            // falls through to String.
            switch (typeName)
            {
                case "String":
                    dt = DbType.String;
                    break;
                case "Short":
                case "Int":
                case "Int16":
                    dt = DbType.Int16;
                    break;
                case "Int32":
                    dt = DbType.Int32;
                    break;
                case "Int64":
                    dt = DbType.Int64;
                    break;
                case "Double":
                case "Float":
                    dt = DbType.Double;
                    break;
                case "Bool":
                case "Boolean":
                    dt = DbType.Boolean;
                    break;
                case "DateTime":
                    dt = DbType.DateTime;
                    break;
            }
            return dt;
        }
    }
}
