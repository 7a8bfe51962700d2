using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Managers.Migrate
{
    /// <summary>
    /// Secure notes once kept as RTF become plain text.
    /// </summary>
    public class MigrateRtfSecureNoteAction : MigrateConnectionAction
    {
        public override bool Migrate(Connection connection)
        {
            if (connection.ConnectionType != ConnectionType.DataEntry || !connection.DataEntry.HasType(DataEntryConnectionType.SecureNote))
            {
                return false;
            }

            string note = connection.DataEntry.ClearTextSecureNote;
            if (string.IsNullOrEmpty(note) || !note.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                return false;
            }

            connection.DataEntry.ClearTextSecureNote = RtfToText(note);
            return true;
        }

        /// <summary>
        /// Keeps the text of an RTF document: groups of font and colour tables and other
        /// destinations are dropped, \par and \line become line ends, \'hh and \uN become their
        /// characters.
        /// </summary>
        internal static string RtfToText(string rtf)
        {
            var text = new StringBuilder();
            var skipDepth = new System.Collections.Generic.Stack<bool>();
            bool skipping = false;
            int i = 0;

            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    skipDepth.Push(skipping);
                    i++;
                    if (i + 1 < rtf.Length && rtf[i] == '\\' && rtf[i + 1] == '*')
                    {
                        skipping = true;
                    }
                    else
                    {
                        Match destination = Regex.Match(rtf.Substring(i), @"^\\(fonttbl|colortbl|stylesheet|info|pict|header|footer)\b");
                        if (destination.Success)
                        {
                            skipping = true;
                        }
                    }
                }
                else if (c == '}')
                {
                    skipping = skipDepth.Count > 0 && skipDepth.Pop();
                    i++;
                }
                else if (c == '\\')
                {
                    Match word = Regex.Match(rtf.Substring(i), @"^\\([a-z]+)(-?\d+)? ?|^\\'([0-9a-fA-F]{2})|^\\(.)");
                    i += Math.Max(word.Length, 1);
                    if (skipping)
                    {
                        continue;
                    }

                    if (word.Groups[1].Success)
                    {
                        string name = word.Groups[1].Value;
                        if (name == "par" || name == "line")
                        {
                            text.Append(Environment.NewLine);
                        }
                        else if (name == "tab")
                        {
                            text.Append('\t');
                        }
                        else if (name == "u" && word.Groups[2].Success)
                        {
                            text.Append((char)(short)int.Parse(word.Groups[2].Value));
                            if (i < rtf.Length && rtf[i] == '?')
                            {
                                i++;
                            }
                        }
                    }
                    else if (word.Groups[3].Success)
                    {
                        text.Append(Encoding.Latin1.GetString(new[] { Convert.ToByte(word.Groups[3].Value, 16) }));
                    }
                    else if (word.Groups[4].Success && "\\{}".Contains(word.Groups[4].Value))
                    {
                        text.Append(word.Groups[4].Value);
                    }
                }
                else
                {
                    if (!skipping && c != '\r' && c != '\n')
                    {
                        text.Append(c);
                    }

                    i++;
                }
            }

            return text.ToString().Trim();
        }
    }

    /// <summary>
    /// Data entries saved before kinds existed hold none: they become the Other kind.
    /// </summary>
    public class MigrateAlarmAndCustomAction : MigrateConnectionAction
    {
        public override bool Migrate(Connection connection)
        {
            if (connection.ConnectionType != ConnectionType.DataEntry || connection.DataEntry.ConnectionTypes.Count > 0)
            {
                return false;
            }

            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Other, string.Empty));
            return true;
        }
    }

    /// <summary>
    /// Kept as a version step: wallet entries need no change in this data model.
    /// </summary>
    public class MigrateWalletAction : MigrateConnectionAction
    {
    }

    /// <summary>
    /// Entries of a session add-on the program ships keep that add-on's ID in its one written
    /// form, so they find their registered type.
    /// </summary>
    public class MigrateIntegratedSessionAddOnsAction : MigrateConnectionAction
    {
        public override bool Migrate(Connection connection)
        {
            if (connection.ConnectionType != ConnectionType.AddOn)
            {
                return false;
            }

            string subType = connection.ConnectionSubType;
            if (!Guid.TryParse(subType, out Guid addOnID))
            {
                return false;
            }

            string written = addOnID.ToString();
            if (AddOnManager.Find(addOnID) == null || subType == written)
            {
                return false;
            }

            connection.ConnectionSubType = written;
            return true;
        }
    }

    /// <summary>
    /// Entries of the text add-on become text documents kept in the entry.
    /// </summary>
    public class MigrateIntegratedOfficeDocumentAddOnsAction : MigrateConnectionAction
    {
        public override bool Migrate(Connection connection)
        {
            if (!TextAddOn.IsAddOn(connection))
            {
                return false;
            }

            connection.ConnectionType = ConnectionType.Document;
            connection.ConnectionSubType = string.Empty;
            connection.Document.DocumentType = DocumentConnectionType.TextEditor;
            connection.Document.ConnectionSubType = string.Empty;
            return true;
        }
    }

    /// <summary>
    /// An entry's own one-time-password secret moves from its credential fields to its OTP
    /// settings; credential entries keep theirs.
    /// </summary>
    public class MigrateEntryOTPSettingsAction : MigrateConnectionAction
    {
        public override bool Migrate(Connection connection)
        {
            if (connection.ConnectionType == ConnectionType.Credential || string.IsNullOrEmpty(connection.Credentials.OTPKey) || !string.IsNullOrEmpty(connection.OTP.Key))
            {
                return false;
            }

            connection.OTP.Key = connection.Credentials.OTPKey;
            connection.Credentials.OTPKey = null;
            return true;
        }
    }

    /// <summary>
    /// Kept as a version step: no entry here depends on the retired SOAP access.
    /// </summary>
    public class MigrateSecretServerSOAPAction : MigrateConnectionAction
    {
    }

    /// <summary>
    /// Kept as a version step: the log modes need no change in this data model.
    /// </summary>
    public class MigrateConnectionLogModesAction : MigrateConnectionAction
    {
    }

    /// <summary>
    /// Sub entries once kept inside their parent become entries of their own that name their
    /// parent; the parent is saved without them.
    /// </summary>
    public class MigrateSubConnectionsAction : MigrateConnectionAction
    {
        public override bool Migrate(ConnectionEngine engine, Connection connection)
        {
            if (!connection.HasChildrenLegacy)
            {
                return false;
            }

            foreach (Connection child in connection.Children.ToArray())
            {
                connection.RemoveChildLegacy(child);
                child.ParentID = connection.ID.ToString();
                child.Group = connection.Group;

                if (engine?.DataSource != null)
                {
                    ConnectionManager.SaveConnection(engine.DataSource, child, null, engine.DataSourceDestination, true);
                }
            }

            return true;
        }
    }
}
