/*
 * Base for data-entry kinds: each subclass passes its ordered fields, and every export walks that
 * one list. Field order therefore sets CSV column order, XML element order and overview row order.
 * Sensitive fields are dropped only from the HTML overview, and only when passwords are not to be
 * included.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What every data-entry kind shares: its type and sub type, name and image, and the labelled
    /// fields it shows, which the CSV, XML and HTML exports are built from.
    /// </summary>
    public abstract class DataEntryConnectionTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor
    {
        private readonly string name;
        private readonly string svgName;

        protected DataEntryConnectionTypeDescriptor(DataEntryConnectionType connectionType, string name, string svgName, params DataEntryField[] fields)
        {
            ConnectionType = connectionType;
            this.name = name;
            this.svgName = svgName;
            Fields = fields;
            // Starts with no clipboard actions; subclasses may replace the array through the
            // protected setter.
            ClipboardCustomActions = new ConnectionCustomAction[0];
        }

        public ConnectionCustomAction[] ClipboardCustomActions { get; protected set; }

        public DataEntryConnectionType ConnectionType { get; private set; }

        public DataEntryField[] Fields { get; private set; }

        public Image LargeImage => ImageResources.GetSvgLargeImage(SvgName, ImagePaletteType);

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.DataEntry;

        public override string Name => name;

        public Image SmallImage => ImageResources.GetSvgSmallImage(SvgName, ImagePaletteType);

        public override string SvgName => svgName;

        public override string TypeID => DataEntryConnectionTypeManager.GetTypeID(ConnectionType, SubType);

        /// <summary>
        /// Rows for the entry overview page; sensitive values only when the export includes
        /// passwords.
        /// </summary>
        public OverviewRow[] ExportToHtml(Connection connection, HtmlExportParameters parameters)
        {
            var rows = new List<OverviewRow>();

            foreach (DataEntryField field in Fields)
            {
                // A null parameters object counts as excluding passwords, so a sensitive field
                // such as a PIN is skipped then.
                if (field.IsSensitive && (parameters == null || !parameters.IncludeConnectionPassword))
                {
                    continue;
                }

                rows.Add(new OverviewRow { Label = field.Label, Value = field.GetValue(connection) });
            }

            return rows.ToArray();
        }

        public string ExportToXml(Connection connection)
        {
            var xml = new StringBuilder();

            foreach (DataEntryField field in Fields)
            {
                // The element name keeps only the letters and digits of the label, so "Account
                // Number" becomes AccountNumber, and the value is XML-escaped. The fields are
                // concatenated with no enclosing root element.
                string nodeName = new string(field.Label.Where(char.IsLetterOrDigit).ToArray());
                xml.AppendFormat("<{0}>{1}</{0}>", nodeName, SecurityElement.Escape(field.GetValue(connection)));
            }

            return xml.ToString();
        }

        public string[] GetCsvColumns(Connection connection)
        {
            // Labels come in field order; GetCsvValues yields values in the same order, so the two
            // line up column by column.
            return Fields.Select(field => field.Label).ToArray();
        }

        public string[] GetCsvValues(Connection connection)
        {
            // With no entry this returns null, not an empty row.
            if (connection == null)
            {
                return null;
            }

            return Fields.Select(field => field.GetValue(connection)).ToArray();
        }
    }
}
