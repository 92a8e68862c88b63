/*
 * Converts objects to and from XML text with XmlSerializer. SerializeObject uses the object's
 * runtime type, and its StringWriter makes the declaration say utf-16. DeserializeObject<T> reads
 * the text as T but returns object, so callers cast.
 */
using System.IO;
using System.Xml.Serialization;

namespace ZALTELIO.Utilities.Helper
{
    /// <summary>
    /// XML serialization through XmlSerializer.
    /// </summary>
    public static class Serializer
    {
        public static string SerializeObject(object obj)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static object DeserializeObject<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
