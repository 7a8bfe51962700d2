/*
 * Stores serial data entry settings and converts them to and from XML through one cached
 * XmlSerializer; FromXml and ToXml both use UTF-8, so a string written by one reads back in the
 * other. Every assignment to Serial passes through ReplaceXmlLine, which rewrites line breaks to
 * CRLF.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable]
    public class SerialDataEntryConfiguration
    {

        #region Constructors

        public SerialDataEntryConfiguration()
        {
            Serial = string.Empty;
            RegistrationName = string.Empty;
            Software = string.Empty;
            Version = string.Empty;
        }

        #endregion

        #region Properties

        public string FirstSerial { get { return serial.FirstLine(); } }

        public string RegistrationName { get; set; }

        /// <summary>
        /// XmlSerializer omits a property whose value equals its DefaultValue, so empty strings are
        /// not written; when read back, the constructor's empty string stays in place.
        /// </summary>
        [DefaultValue("")]
        public string Serial
        {
            get
            {
                return serial;
            }

            set
            {
                serial = ReplaceXmlLine(value);
            }
        }

        [DefaultValue("")]
        public string Software { get; set; }
        [DefaultValue("")]
        public string Version { get; set; }

        #endregion

        #region Methods

        private static XmlSerializer Serializer
        {
            get
            {
                // Built on first use and reused afterwards, since constructing an XmlSerializer is
                // costly.
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(SerialDataEntryConfiguration));
                }

                return serializer;
            }

        }

        /// <summary>
        /// Constructs new config instance from given XML parameter.
        /// If given parameter string is empty, it constructs a new instance.
        /// </summary>
        public static SerialDataEntryConfiguration FromXml(string parameters)
        {
            // Null or empty input returns a default instance without parsing; malformed XML makes
            // Deserialize throw.
            if (string.IsNullOrEmpty(parameters))
            {
                return new SerialDataEntryConfiguration();
            }

            using (MemoryStream inStream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (SerialDataEntryConfiguration)Serializer.Deserialize(inStream);
            }
        }

        /// <summary>
        /// Serializes current instance into XML string
        /// </summary>
        public string ToXml()
        {
            using (MemoryStream outStream = new MemoryStream())
            {
                Serializer.Serialize(outStream, this);
                return Encoding.UTF8.GetString(outStream.ToArray());
            }
        }
  
        /// <summary>
        /// Example: a\nb\rc becomes a\r\nb\r\nc, while a value that already holds any CRLF, or
        /// holds no line break at all, is returned as is. XML reading turns line breaks into \n, so
        /// this restores CRLF after deserialization.
        /// </summary>
        private static string ReplaceXmlLine(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            if (value.Contains(Constants.CRLF))
            {
                return value;
            }

            if (value.IndexOf("\r") < 0 && value.IndexOf("\n") < 0)
            {
                return value;
            }

            return value.Replace(Constants.CRLF, "\n").Replace("\r", "\n").Replace("\n", Constants.CRLF);
        }

        #endregion

        #region Protected fields and properties

        #endregion

        #region Private fields and properties

        /// <summary>
        /// Backing field for Serial, holding the normalized text.
        /// </summary>
        private string serial;

        private static XmlSerializer serializer;

        #endregion

        #region Event handlers

        #endregion

        #region Internal and private methods

        #endregion

        #region Public Methods

        #endregion

    }
}
