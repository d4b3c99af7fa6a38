/*
 * Turns one XML table from Resources/Config into a dictionary of row objects, keyed by each row's
 * public ID field.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Reflection;

public class ConfigParser :IConfigParser
{
    public override Dictionary<int, T> Loading<T>(string tableName)
    {
        Dictionary<int, T> dict = new Dictionary<int, T>();

        XmlDocument doc = new XmlDocument();
        // If the asset is missing, text is null and the next line throws.
        TextAsset text = Resources.Load("Config/" + tableName) as TextAsset;
        doc.LoadXml(text.text);

        XmlNodeList nodeList = doc.SelectNodes("Nodes/Node");

        for (int i = 0; i < nodeList.Count; i++) {
            XmlElement element = (XmlElement)nodeList[i];

            T t = CreateAndSetValue<T>(element);

            // T needs a public int field named ID, or this lookup or the cast throws; when IDs
            // repeat, the first row is kept.
            FieldInfo info = t.GetType().GetField("ID");
            int id = (int)info.GetValue(t);
            if (!dict.ContainsKey(id))
            {
                dict.Add(id, t);
            }
        }
        return dict;
    }
}
