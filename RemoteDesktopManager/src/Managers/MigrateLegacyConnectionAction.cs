/*
 * Applies a series of in-place fixes to one connection, each guarded so it changes something only
 * when its old form is present. The checks run in order, so later ones see earlier changes; a
 * Custom type turned into RDP is then checked by the Hyper-V rule. Returns true if any change was
 * made, telling the caller a save is needed.
 */
using Daldevel.RemoteDesktopManager.Business;
using System;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using RemoteDesktopManager.Business.Shared.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class MigrateLegacyConnectionAction : MigrateConnectionAction
    {
        public override bool Migrate(Connection connection)
        {
            bool performSave = false;           
            // A group path ending in a backslash is trimmed with RemoveTraillingSlash.
            if (connection.Group != null && connection.Group.EndsWith("\\"))
            {
                connection.Group = StringUtils.RemoveTraillingSlash(connection.Group);
                performSave = true;
            }

            // The shared-template flag is cleared when the legacy parent is not shared.
            if (connection.SharedTemplate && connection.ParentLegacy != null && !connection.ParentLegacy.SharedTemplate)
            {
                connection.SharedTemplate = false;
                performSave = true;
            }

            //Migration rtf and html content without mode.
            if (string.IsNullOrEmpty(connection.Description) && connection.DescriptionMode == DescriptionMode.Plain)
            {
                // For a Plain description that is empty, RTF content wins over a URL when both
                // exist.
                if (!string.IsNullOrEmpty(connection.DescriptionRtf))
                {
                    connection.DescriptionMode = DescriptionMode.RTF;
                    performSave = true;
                }
                else if (!string.IsNullOrEmpty(connection.DescriptionUrl))
                {
                    connection.DescriptionMode = DescriptionMode.Url;
                    performSave = true;
                }
            }

            // Content exactly equal to this fixed RTF text, line breaks included, is cleared.
            if (!string.IsNullOrEmpty(connection.DescriptionRtf) && connection.DescriptionRtf == @"{\rtf1\ansi\ansicpg1252\deff0\deflang4105{\fonttbl{\f0\fnil\fcharset0 Tahoma;}}" + "\n" + @"\viewkind4\uc1\pard\f0\fs17\par" + "\n}\n")
            {
                connection.DescriptionRtf = string.Empty;
                performSave = true;
            }

            // Custom connections become RDP with SubMode 1.
            if (connection.ConnectionType == ConnectionType.Custom)
            {
                connection.ConnectionType = ConnectionType.RDP;
                connection.SubMode = 1;
                performSave = true;
            }

            // RDP connections that carry a Hyper-V instance ID are forced to the Hyperv type.
            if (connection.ConnectionType == ConnectionType.RDP && !string.IsNullOrEmpty(connection.RDP.HyperVInstanceID) && connection.RDP.RDPType != RDPType.Hyperv)
            {
                connection.RDP.RDPType = RDPType.Hyperv;
                performSave = true;
            }

            if (connection.ConnectionType == ConnectionType.DataEntry)
            {                
                foreach (var dataEntryInfo in connection.DataEntry.ConnectionTypeInfos)
                {
                    // The comparison is on the lowercased sub type; a match is replaced by a
                    // different fixed ID.
                    if (dataEntryInfo.SubConnectionType.ToLower().Contains("85c04a4d-17d8-4997-a0b2-09c7c49c50f7")) // LastPass addon obsolete
                    {
                        dataEntryInfo.SubConnectionType = "A067CAF6-848A-4f33-9926-D03F9702AAF5";
                        performSave = true;
                    }

                    // The serial add-on's XML configuration is parsed and its fields are moved
                    // onto the connection's data entry. If several entries match, the last one
                    // wins.
                    if (dataEntryInfo.DataEntryConnectionType == DataEntryConnectionType.AddOn && dataEntryInfo.SubConnectionType.ToUpper() == SerialDataEntryAddOn.ADDON_ID.ToString().ToUpper())
                    {
                        var config = SerialDataEntryConfiguration.FromXml(dataEntryInfo.Data);
                        dataEntryInfo.SubConnectionType = string.Empty;
                        dataEntryInfo.DataEntryConnectionType = DataEntryConnectionType.Serial;
                        connection.DataEntry.Software = config.Software;
                        connection.DataEntry.SoftwareSerials = config.Serial;
                        connection.DataEntry.SoftwareUserName = config.RegistrationName;
                        connection.DataEntry.SoftwareVersion = config.Version;
                        performSave = true;
                    }
                }

                // Data-entry connections always end with SubMode 0.
                if (connection.SubMode != 0)
                {
                    connection.SubMode = 0;
                    performSave = true;
                }
            }

            // An explicit working directory turns off the default-directory flag.
            if (!string.IsNullOrEmpty(connection.CommandLineWorkingDirectory) && connection.Cmd.UseDefaultWorkingDirectory)
            {
                connection.Cmd.UseDefaultWorkingDirectory = false;
                performSave = true;
            }

            // The InjectWin32 mode is moved to its admin variant.
            if (connection.VPN.Mode == VPNMode.InjectWin32)
            {
                connection.VPN.Mode = VPNMode.InjectWin32AsAdmin;
                performSave = true;
            }

            // For this VPN application, an unset phonebook type becomes phonebook only when a
            // phonebook path exists; otherwise it stays NotSet and no save is flagged.
            if (connection.VPN.Application == VPNApplication.Viscosity && connection.VPN.PhoneBookType == PhonebookTypeList.NotSet)
            {
                if (!string.IsNullOrEmpty(connection.VPN.Phonebook))
                {
                    connection.VPN.PhoneBookType = PhonebookTypeList.phonebook;
                    performSave = true;
                }

            }

            return performSave;
        }
    }
}
