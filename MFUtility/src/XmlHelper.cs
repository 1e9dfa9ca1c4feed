using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace MFUtility.Utility
{
    /// <summary>
    /// XmlSerializer text for requests, responses and the roster updates file. The text starts
    /// with an XML declaration that names UTF-8, the encoding the text is saved in.
    /// </summary>
    public static class XmlHelper
    {
        public static string Serialize(object value)
        {
            return Serialize(value, new XmlSerializer(value.GetType()));
        }

        /// <summary>
        /// The root element takes the given name in place of the type's own.
        /// </summary>
        public static string Serialize(object value, string rootName)
        {
            return Serialize(value, new XmlSerializer(value.GetType(), new XmlRootAttribute(rootName)));
        }

        /// <summary>
        /// XmlSerializer cannot write a dictionary, so each pair is written as one Entry.
        /// </summary>
        public static string Serialize<TKey, TValue>(Dictionary<TKey, TValue> values)
        {
            var entries = new List<XmlDictionaryEntry<TKey, TValue>>();
            foreach (var pair in values)
            {
                entries.Add(new XmlDictionaryEntry<TKey, TValue> { Key = pair.Key, Value = pair.Value });
            }
            return Serialize(entries, "Dictionary");
        }

        public static T Deserialize<T>(string xml)
        {
            return (T)Deserialize(xml, new XmlSerializer(typeof(T)));
        }

        /// <summary>
        /// Reads back what Serialize wrote for a dictionary.
        /// </summary>
        public static Dictionary<TKey, TValue> Deserialize<TKey, TValue>(string xml)
        {
            var serializer = new XmlSerializer(typeof(List<XmlDictionaryEntry<TKey, TValue>>), new XmlRootAttribute("Dictionary"));
            var result = new Dictionary<TKey, TValue>();
            foreach (var entry in (List<XmlDictionaryEntry<TKey, TValue>>)Deserialize(xml, serializer))
            {
                result[entry.Key] = entry.Value;
            }
            return result;
        }

        private static string Serialize(object value, XmlSerializer serializer)
        {
            using (var writer = new Utf8StringWriter())
            {
                serializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        private static object Deserialize(string xml, XmlSerializer serializer)
        {
            using (var reader = new StringReader(xml))
            {
                return serializer.Deserialize(reader);
            }
        }

        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }
    }

    [XmlType("Entry")]
    public class XmlDictionaryEntry<TKey, TValue>
    {
        public TKey Key;
        public TValue Value;
    }
}
