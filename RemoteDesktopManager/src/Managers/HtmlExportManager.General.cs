using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The "general" section of an entry overview: where the entry sits and what describes it.
    /// </summary>
    public static partial class HtmlExportManager
    {
        /// <summary>
        /// Folder, host, URL, description, tags and expiration of a session (or any entry that
        /// has no section of its own). Outside the application (mode other than Internal) the URL
        /// is written as a link.
        /// </summary>
        private static OverviewRow[] GenerateGeneralSectionRows(Connection connection, HtmlExportMode? mode)
        {
            List<OverviewRow> rows = new List<OverviewRow>();

            AddFolderRow(rows, connection);

            string host = connection.Host;
            rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.Host, Label = Properties.UIResources.lblHost, Value = host });

            // A Remote Desktop entry's Url is its host, shown once.
            string url = connection.Url == host ? null : connection.Url;
            rows.Add(GetUrlRow(url, mode));

            AddDescriptionRows(rows, connection);

            return rows.Where(x => !String.IsNullOrWhiteSpace(x.Value)).ToArray();
        }

        /// <summary>Folder, description, tags and expiration of a contact.</summary>
        private static OverviewRow[] GenerateGeneralContactSectionRows(Connection connection)
        {
            List<OverviewRow> rows = new List<OverviewRow>();

            AddFolderRow(rows, connection);
            AddDescriptionRows(rows, connection);

            return rows.Where(x => !String.IsNullOrWhiteSpace(x.Value)).ToArray();
        }

        /// <summary>Folder, main URL, description, tags and expiration of a data entry.</summary>
        private static OverviewRow[] GenerateGeneralDataEntrySectionRows(Connection connection)
        {
            List<OverviewRow> rows = new List<OverviewRow>();

            AddFolderRow(rows, connection);

            string url = connection.DataEntry.Url;
            rows.Add(GetUrlRow(url, null));

            AddDescriptionRows(rows, connection);

            return rows.Where(x => !String.IsNullOrWhiteSpace(x.Value)).ToArray();
        }

        private static void AddFolderRow(List<OverviewRow> rows, Connection connection)
        {
            // As for PAM entries, an entry is never shown as its own folder.
            if (connection.GroupMain != connection.Name)
            {
                rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.Folder, Label = Properties.UIResources.lblFolder, Value = connection.GroupMain });
            }
        }

        private static void AddDescriptionRows(List<OverviewRow> rows, Connection connection)
        {
            string description = connection.Description;
            rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.Description, Label = Properties.UIResources.lblDescription, Value = description });

            string keywords = connection.MetaInformation.Keywords;
            rows.Add(new OverviewRowKeyword(Properties.UIResources.lblKeywords, keywords));

            DateTime? expiration = connection.MetaInformation.Expiration;
            rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.Expiration, Label = Properties.UIResources.lblExpiration, Value = GetRowValueDate(expiration) });
        }

        private static OverviewRow GetUrlRow(string url, HtmlExportMode? mode)
        {
            if (mode == HtmlExportMode.Internal)
            {
                return new OverviewRow { ClassName = OverviewRow.ClassNames.Url, Label = Properties.UIResources.lblUrl, Value = url };
            }

            return new OverviewRowHref { ClassName = OverviewRow.ClassNames.Url, Label = Properties.UIResources.lblUrl, Value = url, Href = url };
        }
    }
}
