/*
 * Converts objects to indented UTF-8 XML and back with XmlSerializer, using strings, byte arrays
 * or files. Each public load or save opens its own stream or text reader and wraps it in an
 * XmlReader or XmlWriter. It then passes that to Deserialize or Serialize, which dispose it when
 * done. When the serializer rejects the XML, the caller gets an XmlDeserializationException, which
 * is logged unless the string overload is told not to log it.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// XML serialization of objects to and from strings, bytes and files.
    /// </summary>
    public static class SerializationManager
    {
        /// <summary>
        /// Shared by every save: indented output, and UTF-8 without a byte order mark, so byte and
        /// file output begin directly with the XML declaration.
        /// </summary>
        private static readonly XmlWriterSettings WriterSettings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };

        /// <summary>Set from the options; entries are read by the XML serializer whatever its value.</summary>
        public static bool UseConnectionLoaderManager { get; set; }

        /// <summary>True when the file holds no XML, or a root element without content.</summary>
        public static bool IsEmptyXmlFile(string fileName)
        {
            // Only malformed XML is caught; a missing or unreadable file still throws to the
            // caller.
            try
            {
                var root = XDocument.Load(fileName).Root;
                // A root such as <Entries/> or <Entries> </Entries> has no child, no attribute and
                // no non-whitespace text, so it counts as empty.
                return root == null || (!root.HasElements && !root.HasAttributes && string.IsNullOrWhiteSpace(root.Value));
            }
            catch (XmlException)
            {
                return true;
            }
        }

        public static bool IsXml(string content)
        {
            // A quick first-character test only: leading whitespace is skipped, and text like
            // "<abc" passes without being parsed.
            return content != null && content.TrimStart().StartsWith("<", StringComparison.Ordinal);
        }

        public static object LoadObjectFromBytes(byte[] bytes, Type type)
        {
            using (var stream = new MemoryStream(bytes))
            {
                return Deserialize(XmlReader.Create(stream), type, true);
            }
        }

        public static object LoadObjectFromFile(string fileName, Type type)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return Deserialize(XmlReader.Create(stream), type, true);
            }
        }

        /// <summary>
        /// Throws XmlDeserializationException when the text is not XML of the type; logError false
        /// keeps an expected failure out of the log.
        /// </summary>
        public static object LoadObjectFromString(string xml, Type type, bool logError = true)
        {
            using (var reader = new StringReader(xml))
            {
                return Deserialize(XmlReader.Create(reader), type, logError);
            }
        }

        public static T LoadObjectFromString<T>(string xml)
        {
            // Null or empty text gives default(T), which is null for a class, instead of a parse
            // error; any other text uses the logging overload.
            return string.IsNullOrEmpty(xml) ? default : (T)LoadObjectFromString(xml, typeof(T));
        }

        public static byte[] SaveObjectToBytes(object data)
        {
            using (var stream = new MemoryStream())
            {
                Serialize(XmlWriter.Create(stream, WriterSettings), data);
                // Read after Serialize has disposed the writer, which flushes all output into the
                // still-open stream.
                return stream.ToArray();
            }
        }

        public static void SaveObjectToFile(string fileName, object data)
        {
            using (var stream = File.Create(fileName))
            {
                Serialize(XmlWriter.Create(stream, WriterSettings), data);
            }
        }

        public static string SaveObjectToString(object data)
        {
            using (var writer = new Utf8StringWriter())
            {
                Serialize(XmlWriter.Create(writer, WriterSettings), data);
                return writer.ToString();
            }
        }

        private static object Deserialize(XmlReader reader, Type type, bool logError)
        {
            using (reader)
            {
                try
                {
                    // XmlSerializer reports bad or mismatched XML as InvalidOperationException;
                    // other exceptions pass through unwrapped.
                    return new XmlSerializer(type).Deserialize(reader);
                }
                catch (InvalidOperationException e)
                {
                    if (logError)
                        LogManager.LogSilentError(e, true);

                    throw new XmlDeserializationException(type, e);
                }
            }
        }

        private static void Serialize(XmlWriter writer, object data)
        {
            using (writer)
            {
                // The runtime type sets the root element, so saving a subclass writes the
                // subclass's XML; data must not be null.
                new XmlSerializer(data.GetType()).Serialize(writer, data);
            }
        }

        /// <summary>Makes the XML declaration of a string say UTF-8, the encoding the files use.</summary>
        internal sealed class Utf8StringWriter : StringWriter
        {
            /// <summary>
            /// XmlWriter copies its TextWriter's encoding into the declaration, and a plain
            /// StringWriter reports UTF-16.
            /// </summary>
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}
