using System.Text;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Writes the elements of the plain XML export.
    /// </summary>
    public static class ExportXmlManager
    {
        /// <summary>"&lt;name&gt;value&lt;/name&gt;" with the value escaped; a null value gives an empty element.</summary>
        public static string GetXmlNode(string name, string value)
        {
            return $"<{name}>{StringUtils.XmlEncode(value)}</{name}>";
        }

        /// <summary>Appends the element; with skipWhenEmpty an empty value adds nothing.</summary>
        public static void AddXmlNode(StringBuilder xml, string name, string value, bool skipWhenEmpty)
        {
            if (skipWhenEmpty && string.IsNullOrEmpty(value))
            {
                return;
            }

            xml.Append(GetXmlNode(name, value));
        }
    }
}
