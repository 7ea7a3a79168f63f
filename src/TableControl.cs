/*
 * Loads query results into typed lists. The GetSignal overloads pick a database adapter by name
 * (ConnMain, PeiWang or a DbConnect member's name), and all of them end in one reader loop. That
 * loop first maps field names to column ordinals. Each of thirteen known types is built from a row
 * and that map by its own constructor; any other type is filled by reflection, matching public
 * properties to columns by name. GetConfig separately reads a node from the table config XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using DBAdapte;
using GudUsing;
using Linger.Common;

namespace renvoZa
{
    public static class TableControl
    {
        /// <summary>
        /// Opens the XML file anew on each call and returns the value of node strNode.
        /// </summary>
        public static string GetConfig(string strNode)
        {
            XmlHelper xh = new XmlHelper("~/Config/TableConfig.xml");
            return xh.GetNodeValue(strNode);
        }

        /// <summary>
        /// Uses the ConnMain adapter; GetSignalPW below does the same with the PeiWang adapter.
        /// </summary>
        public static List<T> GetSignal<T>(string strSql)
        {
            var dbHelper = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            return GetSignal<T>(dbHelper, strSql);
        }

        public static List<T> GetSignalPW<T>(string strSql)
        {
            var dbHelper = YshGrid.GetCurrDBManager().GetDBAdapter("PeiWang");
            return GetSignal<T>(dbHelper, strSql);
        }

        /// <summary>
        /// The adapter name is the enum member's name as ToString gives it.
        /// </summary>
        public static List<T> GetSignal<T>(DbConnect dbConnect, string strSql)
        {
            var dbHelper = YshGrid.GetCurrDBManager().GetDBAdapter(dbConnect.ToString());
            return GetSignal<T>(dbHelper, strSql);
        }

        public static List<T> GetSignal<T>(DBAdapter dbHelper, string strSql)
        {
            return GetSignal<T>(dbHelper, strSql, null);
        }

        /// <summary>
        /// 根据传入字段的顺序进行返回
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strSql"></param>
        /// <param name="strFields"></param>
        /// <returns></returns>
        public static List<T> GetSignal<T>(DBAdapter dbHelper, string strSql, string[] strFields)
        {

            // The using block disposes of the reader on every path, the early return of each known
            // type included.
            List<T> items = new List<T>();
            Type objDataType = typeof(T);
            Dictionary<string, int> dicFields = new Dictionary<string, int>();
            using (System.Data.IDataReader reader = dbHelper.ExecuteReader(strSql))
            {

                // Without a field list, each public property of T takes the first column whose
                // name equals its own, ignoring case, and properties without a match are left out.
                // For example, properties Id, Name and Note against columns NAME and ID give the
                // fields [Id, Name] and the map Id→1, Name→0.
                if (strFields == null || strFields.Length == 0) //无FieldString时，按Class中属性顺序取相同字段
                {
                    PropertyInfo[] properties = objDataType.GetProperties();
                    List<string> byName = new List<string>();
                    foreach (PropertyInfo property in properties)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string strName = reader.GetName(i);
                            if (property.Name.ToLower() == strName.ToLower())
                            {
                                byName.Add(property.Name);
                                dicFields.Add(property.Name, i);
                                break;
                            }
                        }
                    }
                    strFields = byName.ToArray();
                }
                else
                {
                    foreach (var s in strFields)
                    {
                        // GetOrdinal throws when a named field is not in the result, and a
                        // repeated name makes Dictionary.Add throw.
                        dicFields.Add(s, reader.GetOrdinal(s));
                    }
                }

                // Types are compared exactly, so a subclass of a listed type goes to the
                // reflection branch; each listed type is built by its constructor from the current
                // row, the field list and the ordinal map.
                if (objDataType == typeof(YxSignal))
                {
                    while (reader.Read())
                    {
                        YxSignal t = new YxSignal(reader, strFields, dicFields);
                        // The cast goes through object because T is not known at compile time to
                        // be this type.
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YkImport))
                {
                    while (reader.Read())
                    {
                        YkImport t = new YkImport(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YtImport))
                {
                    while (reader.Read())
                    {
                        YtImport t = new YtImport(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YXAuditInfo))
                {
                    while (reader.Read())
                    {
                        YXAuditInfo t = new YXAuditInfo(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YcSignal))
                {
                    while (reader.Read())
                    {
                        YcSignal t = new YcSignal(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YCOnlineAuditInfo))
                {
                    while (reader.Read())
                    {
                        YCOnlineAuditInfo t = new YCOnlineAuditInfo(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YCAuditInfo))
                {
                    while (reader.Read())
                    {
                        YCAuditInfo t = new YCAuditInfo(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YkSignal))
                {
                    while (reader.Read())
                    {
                        YkSignal t = new YkSignal(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YKAuditInfo))
                {
                    while (reader.Read())
                    {
                        YKAuditInfo t = new YKAuditInfo(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YtSignal))
                {
                    while (reader.Read())
                    {
                        YtSignal t = new YtSignal(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(YTAuditInfo))
                {
                    while (reader.Read())
                    {
                        YTAuditInfo t = new YTAuditInfo(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(GjSignal))
                {
                    while (reader.Read())
                    {
                        GjSignal t = new GjSignal(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else if (objDataType == typeof(GJAuditInfo))
                {
                    while (reader.Read())
                    {
                        GJAuditInfo t = new GJAuditInfo(reader, strFields, dicFields);
                        T info = (T)(object)t;
                        items.Add(info);
                    }
                    return items;
                }
                else
                {
                    // The reflection branch does not use the field list or the map: it matches
                    // properties to columns again for every row and reads each value by property
                    // name. T needs a public parameterless constructor for
                    // Activator.CreateInstance.
                    while (reader.Read())
                    {
                        PropertyInfo[] properties = objDataType.GetProperties();
                        DynamicMethod<T> dm = new DynamicMethod<T>();
                        List<PropertyInfo> lst = new List<PropertyInfo>();
                        foreach (PropertyInfo property in properties)
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string strName = reader.GetName(i);
                                if (property.Name.ToLower() == strName.ToLower()) lst.Add(property);
                            }
                        }
                        object t = Activator.CreateInstance(objDataType);
                        foreach (PropertyInfo property in lst)
                        {
                            // A database null is set as an empty string; any other value is first
                            // converted to the property's type with Convert.ChangeType and then
                            // set through DynamicMethod<T>.
                            if (reader[property.Name] == DBNull.Value) dm.SetValue(t, property.Name, ""); else dm.SetValue(t, property.Name, Convert.ChangeType(reader[property.Name], property.PropertyType));
                        }
                        items.Add((T)t);
                    }
                }
            }

            // Only the reflection branch reaches this point; an empty result gives an empty list.
            return items;
        }
    }
}
