/*
 * Base for config loaders: subclasses read a table, and CreateAndSetValue builds each row by
 * reflection, converting every XML attribute to the type of the public field that shares its name.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Reflection;
using System;

public abstract class IConfigParser
{

    public abstract Dictionary<int, T> Loading<T>(string tableName);   // 加载数据

    protected T CreateAndSetValue<T>(XmlElement node)
    {
        // T needs a public parameterless constructor.
        T t = Activator.CreateInstance<T>();
        FieldInfo[] fields = typeof(T).GetFields();
        for (int i = 0; i < fields.Length; i++)
        {
            string fieldName = fields[i].Name;
            if (string.IsNullOrEmpty(fieldName))
                continue;

            // Attribute names must match field names exactly, including case; a missing or empty
            // attribute leaves the field at its default.
            string valueStr = node.GetAttribute(fieldName);

            if (string.IsNullOrEmpty(valueStr))
                continue;
            try {
                ParsePropertyValue(t, fields[i], valueStr);
            } catch (Exception) {

                Console.WriteLine("报错");
                // A parse error is rethrown, so one bad value stops the whole table from loading.
                throw;
            }
        }

        return t;

    }
    private void ParsePropertyValue<T>(T obj, FieldInfo fieldInfo, string valueStr)
    {
        object value = valueStr;
        // Strings pass through unchanged; float and double parse with the current culture, so a
        // value like 1.5 can fail where the decimal separator is a comma.
        if (fieldInfo.FieldType.IsEnum)
            value = Enum.Parse(fieldInfo.FieldType, valueStr);
        else if (fieldInfo.FieldType == typeof(int))
            value = int.Parse(valueStr);
        else if (fieldInfo.FieldType == typeof(byte))
            value = byte.Parse(valueStr);
        else if (fieldInfo.FieldType == typeof(bool))
            value = bool.Parse(valueStr);
        else if (fieldInfo.FieldType == typeof(double))
            value = double.Parse(valueStr);
        else if (fieldInfo.FieldType == typeof(float))
            value = float.Parse(valueStr);
        else if (fieldInfo.FieldType == typeof(uint))
            value = uint.Parse(valueStr);
        else if (fieldInfo.FieldType == typeof(ulong))
            value = ulong.Parse(valueStr);


        if (value == null)
            return;

        fieldInfo.SetValue(obj, value);


    }
}
