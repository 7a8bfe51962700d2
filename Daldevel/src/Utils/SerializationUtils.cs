/*
 * Turns objects into XML text and back with XmlSerializer. The text stays in memory through
 * StringWriter and StringReader, never in files or streams.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Daldevel.Utils
{
    public static class SerializationUtils
    {
        /// <summary>
        /// Serializes by the runtime type of value, so a derived instance keeps its own members. A
        /// null value throws before anything is written.
        /// </summary>
        public static string SaveObjectToString(object value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T LoadObjectFromString<T>(string xml, bool throwOnError)
        {
            // With throwOnError false, any failure gives default(T), including null xml or XML
            // that does not match T. With it true, the filter lets the original exception pass
            // unchanged.
            try
            {
                using (var reader = new StringReader(xml))
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch (Exception) when (!throwOnError)
            {
                return default;
            }
        }
    }
}
