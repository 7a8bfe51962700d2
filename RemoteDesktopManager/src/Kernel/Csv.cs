using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// A CSV document (RFC 4180: comma separated, fields with a comma, quote or line break are
    /// quoted, quotes doubled, CRLF between records). Rows shorter than the header are padded.
    /// </summary>
    public class Csv
    {
        public const char Separator = ',';

        private readonly List<CsvRow> rows = new List<CsvRow>();

        public string[] Header { get; private set; } = new string[0];

        public CsvRow[] Rows => rows.ToArray();

        public void AddRow(CsvRow row)
        {
            rows.Add(row);
        }

        public void SetHeader(string[] header)
        {
            Header = header ?? new string[0];
        }

        /// <summary>One field, quoted when needed, followed by a separator when appendSeparator is set.</summary>
        public static string WriteCsvItem(string value, bool appendSeparator)
        {
            value = value ?? string.Empty;
            if (value.IndexOfAny(new[] { Separator, '"', '\r', '\n' }) >= 0 || value.Trim().Length != value.Length)
            {
                value = "\"" + value.Replace("\"", "\"\"") + "\"";
            }

            return appendSeparator ? value + Separator : value;
        }

        /// <summary>One record (without line break).</summary>
        public static string WriteCsvItems(IEnumerable<string> values)
        {
            return string.Join(Separator.ToString(), (values ?? Enumerable.Empty<string>()).Select(v => WriteCsvItem(v, false)));
        }

        public override string ToString()
        {
            int width = Math.Max(Header.Length, rows.Count == 0 ? 0 : rows.Max(r => r.Values.Length));
            var builder = new StringBuilder();

            if (Header.Length > 0)
            {
                builder.Append(WriteCsvItems(Pad(Header, width))).Append("\r\n");
            }

            foreach (var row in rows)
            {
                builder.Append(WriteCsvItems(Pad(row.Values, width))).Append("\r\n");
            }

            return builder.ToString();
        }

        private static string[] Pad(string[] values, int width)
        {
            if (values.Length >= width)
            {
                return values;
            }

            var padded = new string[width];
            Array.Copy(values, padded, values.Length);
            return padded;
        }
    }

    /// <summary>
    /// One CSV record; setting a column past its end widens it.
    /// </summary>
    public class CsvRow
    {
        public CsvRow(int columnCount)
        {
            Values = new string[Math.Max(0, columnCount)];
        }

        public string[] Values { get; private set; }

        public void SetValue(int index, string value)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            if (index >= Values.Length)
            {
                var values = Values;
                Array.Resize(ref values, index + 1);
                Values = values;
            }

            Values[index] = value;
        }
    }
}
