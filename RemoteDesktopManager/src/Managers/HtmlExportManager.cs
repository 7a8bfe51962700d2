/*
 * Builds HTML output from Handlebars templates: a clipboard diagnostic report, a data-grid export,
 * and the entry overview produced by Export, plus small helpers that emit HTML fragments. For
 * Export, PrepareTemplates must run first. On first use it compiles the overview template and
 * per-row templates into a shared static context and dictionary, and on every call it re-registers
 * the CSS and script partials for the given parameters. GenerateEntryModel then builds an
 * OverviewModel whose rows come from per-type descriptors. When rendered, the InsertRowPartial
 * helper picks a row template by each row's runtime type.
 */
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using HandlebarsDotNet;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Business.Results;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class HtmlExportManager
    {
        /// <summary>
        /// Shared Handlebars environment for the entry overview. PrepareTemplates creates it once
        /// and reuses it, but overwrites its "cssText" and "script" partials on every export, so
        /// the last export's settings stay registered.
        /// </summary>
        private static IHandlebars handlebarOverviewContext;
        /// <summary>
        /// Compiled templates keyed by "Template", "Row", "RowHref", "RowKeyword", "RowPassword",
        /// "RowSpace" and "RowTable". A null or empty dictionary means setup has not run yet. The
        /// InsertRowPartial helper reads from this same dictionary when it renders each row.
        /// </summary>
        private static Dictionary<string, HandlebarsTemplate<object, object>> registeredTemplates;

        #region Public methods

        /// <summary>
        /// Creates a diagnostic report.
        /// </summary>
        /// <returns>The byte array representing the generated diagnostic report.</returns>
        public static byte[] CreateClipboardDiagnosticReport(int clipboardDelay, ClipboardCopyMethod clipboardCopyMethod, CredentialCopyOptionMode credentialCopyOption, ClipboardRequesterInformation[] blacklisted, ClipboardRequesterInformation[] whitelisted, ClipboardBlacklistConfiguration[] blacklists, ClipboardDelayConfiguration[] delays)
        {
            // Both cultures are saved so the finally block can restore them even if rendering
            // throws, leaving the caller's thread as it was.
            CultureInfo prevCC = Thread.CurrentThread.CurrentCulture;
            CultureInfo prevCUIC = Thread.CurrentThread.CurrentUICulture;

            try
            {
                // Switching to en-US fixes the culture-sensitive formatting of the numbers and
                // values placed in the model, whatever the user's locale. The UI culture is
                // switched too, and any resource lookup that follows the current UI culture will
                // use it.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

                var buildReport = new StringBuilder();
                string cssResource;

                // A dark theme selects the black stylesheet and any other theme selects the
                // default one. ExportDataGridView and GetCssReportContent repeat the same choice.
                if (ThemeManager.Theme == WindowsUITheme.Dark)
                {
                    cssResource = "Daldevel.RemoteDesktopManager.Resources.CSS.black.ExportHtmlStyleBlack.css";
                }
                else
                {
                    cssResource = "Daldevel.RemoteDesktopManager.Resources.CSS.ExportHtmlStyle.css";
                }

                // The template text is read from an embedded resource by name, so the resource
                // name must match the project's embedded resource path.
                string reportTemplate = ReportManager.GetResourceContent("Daldevel.RemoteDesktopManager.Resources.Reports.ClipboardDiagnostic.hbs");

                // Anonymous model. GeneralParameters holds label/value pairs. Each table is a
                // sequence of string arrays, and every inner array is one row with its cells in a
                // fixed positional order.
                var model = new
                {
                    GeneralParameters = new string[][]
                    {
                        new string[] { Properties.UIResources.lblClearClipboardDelay, clipboardDelay < 0 ? $"{Properties.UIResources.gbDisabled} ({Math.Abs(clipboardDelay)})" : clipboardDelay.ToString()},
                        new string[] { Properties.UIResources.lblClipboardCopyMethod, LocalizationManager.GetEnumText(clipboardCopyMethod) },
                        new string[] { Properties.UIResources.lblCredentialCopyOptions, LocalizationManager.GetEnumText(credentialCopyOption) },
                    },
                    DelayConfigurationTable = delays.Select(delay => new string[] { delay.Enabled.ToString(), delay.Description, delay.ProcessNameDisplay, delay.CommandLineDisplay, delay.DelayInMilliseconds.ToString() }),
                    BlacklistConfigurationTable = blacklists.Select(bl => new string[] { bl.Enabled.ToString(), bl.Description, bl.ProcessNameDisplay, bl.CommandLineDisplay }),
                    WhitelistedTable = whitelisted.Select(wl => new string[] { wl.Id.ToString(), wl.Name, wl.Description, wl.CommandLine, wl.Requester.ToString(), wl.PrivateFormatViolation.ToString() }),
                    BlacklistedTable = blacklisted.Select(bl => new string[] { bl.Id.ToString(), bl.Name, bl.Description, bl.CommandLine, bl.Requester.ToString(), bl.PrivateFormatViolation.ToString() })
                };

                // Compiles with the global static Handlebars environment rather than a private
                // one, so the partials registered below become process-wide state.
                var template = Handlebars.Compile(reportTemplate);

                // Both partials are registered before template(model) is invoked, under the names
                // "cssText" and "image". The CSS text passes through PrepareCssText here, unlike
                // in ExportDataGridView.
                Handlebars.RegisterTemplate("cssText", ReportDescriptor.GetCssText(cssResource, Guid.Empty, true).PrepareCssText());
                Handlebars.RegisterTemplate("image", ImageResources.GetSvgRaw(SvgNames.Clipboard, ImagePaletteType.Big_light_64PX_64x64));

                buildReport.AppendLine(template(model));

                // The string, including the trailing newline added by AppendLine, is converted to
                // bytes by the ToBytes extension.
                return buildReport.ToString().ToBytes();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = prevCC;
                Thread.CurrentThread.CurrentUICulture = prevCUIC;
            }
        }

        /// <summary>
        /// Exports a list of connections to HTML format with the specified parameters.
        /// </summary>
        /// <param name="connections">The list of connections to export.</param>
        /// <param name="title">The title of the exported HTML document.</param>
        /// <param name="parameters">The parameters used for exporting the connections to HTML format.</param>
        /// <returns>The HTML content as a string.</returns>
        public static string Export(List<Connection> connections, string title, HtmlExportParameters parameters)
        {
            // Must run before the "Template" lookup below: it fills registeredTemplates on first
            // use and refreshes the CSS and script partials for these parameters.
            PrepareTemplates(parameters);

            // Builds the whole model before rendering. The row helper only chooses templates and
            // does not touch connections.
            OverviewModel model = GenerateEntryModel(connections, title, parameters);

            // Rendering goes through the shared overview context, so the script and CSS just
            // registered for these parameters are the ones emitted.
            return registeredTemplates["Template"](model);
        }

        /// <summary>
        /// Exports the specified data grid view template model to an html string.
        /// </summary>
        /// <param name="model">The data grid view template model to export.</param>
        /// <returns>The exported data grid view output as a string.</returns>
        public static string ExportDataGridView(DataGridViewTemplateModel model)
        {
            string cssResource;

            if (ThemeManager.Theme == WindowsUITheme.Dark)
            {
                cssResource = "Daldevel.RemoteDesktopManager.Resources.CSS.black.ExportHtmlStyleBlack.css";
            }
            else
            {
                cssResource = "Daldevel.RemoteDesktopManager.Resources.CSS.ExportHtmlStyle.css";
            }

            // Each call creates its own isolated Handlebars context. Its "cssText" partial
            // therefore never collides with the overview context or the global one used by the
            // clipboard report.
            string reportTemplate = ReportManager.GetResourceContent("Daldevel.RemoteDesktopManager.Resources.Reports.DataGridView.hbs");
            var handlebarDataGridView = Handlebars.Create();
            var template = handlebarDataGridView.Compile(reportTemplate);

            // The CSS is registered raw, with no PrepareCssText step, and the fixed GUID is passed
            // through to ReportDescriptor.
            handlebarDataGridView.RegisterTemplate("cssText", ReportDescriptor.GetCssText(cssResource, new Guid("{66079BB7-D174-4E0A-895B-CC9025F52975}"), true));

            return template(model);
        }

        /// <summary>
        /// Returns the entry's icon as an HTML fragment: either inline SVG markup or an image tag
        /// with a base64 PNG data URI. It returns null for a null connection and may return null or
        /// empty when no source yields content. Sources are tried in order: the stored custom
        /// image, a colored default SVG, the palette SVG, a custom SVG with its color, and finally
        /// a custom raster image.
        /// </summary>
        public static string GetImageFromConnection(Connection connection)
        {
            string imageString = null;

            if (connection == null)
            {
                return null;
            }

            // Both the flag and a non-empty MD5 are required. For example, HasImage true with an
            // empty ImageMD5 falls through to the SVG path.
            if (connection.HasImage && !String.IsNullOrEmpty(connection.ImageMD5))
            {
                // If PNG encoding fails, GetImageToBase64 returns an empty string, which yields a
                // data URI with an empty payload.
                imageString = $"<image src=\"data:image/png;base64,{GetImageToBase64(GetLargeImage(connection))}\" />";
            }
            else
            {
                // The descriptor may be null. It is only read for its palette, through the
                // null-conditional below.
                BaseConnectionTypeDescriptor descriptor = ConnectionTypeManager.GetDescriptor(connection);

                if (ImageManager.IsDefaultColoredImage(connection))
                {
                    // The color is derived from the image name, and only default colored images
                    // take this path.
                    Color imageColor = ImageManager.GetColorFromImageName(connection.ImageName);
                    if (imageColor != null)
                    {
                        imageString = ImageResources.GetSvgRaw(connection.SvgName, imageColor);
                    }
                }

                if (imageString == null)
                {
                    // Without a colored SVG, the descriptor's palette is used, or
                    // Big_color_64PX_64x64 when there is no descriptor.
                    imageString = ImageResources.GetSvgRaw(connection.SvgName, descriptor?.ImagePaletteType ?? ImagePaletteType.Big_color_64PX_64x64);
                }

                // Any non-empty built-in SVG ends the method here. The custom image lookups below
                // run only when the built-in lookup produced nothing.
                if (String.IsNullOrEmpty(imageString) == false)
                {
                    return imageString;
                }

                // Overwrites whatever null or empty value imageString held, using the custom color
                // looked up by image name.
                imageString = ImageResources.GetCustomSvgRaw(connection.SvgName, CustomImageManager.GetCustomImageColorHex(connection.ImageName));

                if (string.IsNullOrEmpty(imageString))
                {
                    // Last resort: a raster custom image encoded as PNG. If this is also missing,
                    // the method returns the null or empty value from the previous step.
                    Image image = CustomImageManager.LoadCustomLargeImage(connection.ImageName);
                    if (image != null)
                    {
                        imageString = $"<image src=\"data:image/png;base64,{GetImageToBase64(image)}\" />";
                    }
                }
            }

            return imageString;
        }

        public static string GetItemContentStart(string htmlStyleName)
        {
            return $"<div class=\"data-section-container {htmlStyleName}\">";
        }

        /// <summary>
        /// label and value are inserted without encoding, so callers pass ready-made HTML such as
        /// the output of GetRowLabel. icon goes before the label holder and action after it, both
        /// appended verbatim.
        /// </summary>
        public static string GetRow(string label, string value, string icon = "", string action = "")
        {
            var sb = new StringBuilder();
            sb.AppendLine("<div class=\"data-section\">")
              .Append(icon)
              .AppendLine("   <div class=\"data-section--label-holder\">")
              .Append(label)
              .Append(value)
              .AppendLine("    </div>")
              .Append(action)
              .AppendLine("</div>");
            return sb.ToString();
        }

        public static string GetRowLabel(string label, string className = "", string title = "")
        {
            // title and label are HTML-encoded, but className is inserted as given.
            return $"<div title=\"{HtmlUtils.HtmlEncode(title)}\" class=\"data-section--label {className}\"><span>{HtmlUtils.HtmlEncode(label)}</span></div>";
        }

        /// <summary>
        /// Null or empty rows give an empty string, or a single "no data" row when showWhenNoData
        /// is set. Otherwise every header and cell is encoded, and each cell gets the
        /// preserveBreaks class. For example, cols {"A","B"} with rows {{"1","&lt;2&gt;"}} gives
        /// two th cells and one tr whose second cell holds the encoded "&lt;2&gt;". cols is not
        /// checked for null, and rows of different lengths are emitted as they are.
        /// </summary>
        public static string GetRowTable(string[] cols, string[][] rows, bool showWhenNoData = false)
        {
            if (rows == null || rows.Any() == false)
            {
                if (showWhenNoData == false)
                {
                    return string.Empty;
                }

                // Passing null as the value appends nothing, since StringBuilder.Append ignores a
                // null string, so the row contains only the label.
                return GetRow(GetRowLabel(Properties.UIResources.lblNoDataToDisplay), null, "");
            }

            var sb = new StringBuilder();
            sb.Append("<div class=\"table-holder\">")
              .Append("<table class=\"data-section\">")
              .Append("<thead><tr>")
              .Append(string.Join("\r\n", cols.Select(col => "<th>" + HtmlUtils.HtmlEncode(col) + "</th>")))
              .Append("</tr></thead>")
              .Append("<tbody>")
              .Append(string.Join("\r\n", rows.Select(row =>
              "<tr>" +
              string.Join("\r\n", row.Select(col => $"<td class=\"data-section--value {StyleClass.preserveBreaks}\">{HtmlUtils.HtmlEncode(col)}</td>")) +
              "</tr>")))
              .Append("</tbody>")
              .Append("</table>")
              .Append("</div>");

            return sb.ToString();
        }

        public static string GetRowValueDate(DateTime? dateTime, bool longDateFormat = false)
        {
            // A missing date yields an empty string, which the section builders' whitespace
            // filters then drop as a row.
            if (dateTime.HasValue == false)
            {
                return string.Empty;
            }
            try
            {
                DateTime d = dateTime.Value;
                // The format string comes from FormatManager, and longDateFormat picks which one.
                return d.ToString(FormatManager.GetDateFormat(longDateFormat));
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
                // A formatting failure is logged, and the exception text is returned as the value,
                // so it appears in the output instead of a date.
                return ex.ToString();
            }
        }

        /// <summary>
        /// A null builder is ignored. Each call must be paired with a preceding
        /// WriteItemContentStart to close the div that it opened.
        /// </summary>
        public static void WriteItemContentEnd(StringBuilder div)
        {
            div?.Append("</div>");
        }

        public static void WriteItemContentStart(string htmlStyleName, StringBuilder div)
        {
            div?.Append(GetItemContentStart(htmlStyleName));
        }
        #endregion

        #region Private Methods
        

        /// <summary>
        /// Looks up the connector by type and subtype. An unknown connector gives no rows.
        /// Descriptor rows with a null or empty Value are dropped, but whitespace-only values are
        /// kept, unlike sections that filter with IsNullOrWhiteSpace.
        /// </summary>
        private static OverviewRow[] GenerateConnectionSectionRows(Connection connection, HtmlExportParameters parameters)
        {
            List<OverviewRow> rows = new List<OverviewRow>();

            var descriptor = ConnectionTypeManager.FindConnector(connection.ConnectionType, connection.ConnectionSubType);

            if (descriptor == null)
            {
                return Array.Empty<OverviewRow>();
            }

            rows.AddRange(descriptor.ExportToHtml(connection, parameters).Where(x => !String.IsNullOrEmpty(x.Value)));

            return rows.ToArray();
        }

        /// <summary>
        /// Builds one OverviewEntry per connection, in list order. Every section is built from the
        /// variable-applied copy, not from the connection passed in.
        /// </summary>
        private static OverviewModel GenerateEntryModel(List<Connection> connections, string title, HtmlExportParameters parameters)
        {
            var result = new OverviewModel();

            result.FileName = title;
            // Warnings are computed only for the first connection; an empty list has none.
            result.Warnings = connections.Count == 0 ? new OverviewWarning[0] : GenerateWarnings(connections.FirstOrDefault(), parameters);
             
            List<OverviewEntry> entries = new List<OverviewEntry>();

            foreach (Connection conn in connections)
            {
                // The second argument is true only in Internal mode. The returned connection
                // supplies the expanded title and all rows below.
                Connection entryToExport0 = VariableManager.ApplyVariables(false, parameters.Mode == HtmlExportMode.Internal, conn);

                OverviewEntry overviewEntry = new OverviewEntry
                {
                    Title = entryToExport0.NameExpanded,
                    SubTitle = ConnectionTypeManager.GetTypeName(entryToExport0),
                    Image = GetImageFromConnection(entryToExport0),
                    GeneralRows = entryToExport0.ConnectionType switch
                        {
                            ConnectionType.Contact => GenerateGeneralContactSectionRows(entryToExport0),
                            ConnectionType.DataEntry => GenerateGeneralDataEntrySectionRows(entryToExport0),
                            ConnectionType.PAM => GenerateGeneralPamSectionRows(entryToExport0),
                            _ => GenerateGeneralSectionRows(entryToExport0, parameters.Mode),
                        },
                    ConnectionRows = entryToExport0.ConnectionType switch
                    {
                        ConnectionType.DataEntry => GenerateDataEntrySectionRows(entryToExport0, parameters),
                        ConnectionType.PAM => GeneratePamSectionRows(entryToExport0, parameters),
                        _ => GenerateConnectionSectionRows(entryToExport0, parameters),
                    },
                    CustomFieldTable = GenerateCustomFieldSection(entryToExport0, parameters),
                    AdditionalInfoRows = GenerateAdditionalInfoSectionRows(entryToExport0, parameters),
                    SubConnectionOverviews = GenerateSubConnectionSection(entryToExport0, parameters),
                };

                entries.Add(overviewEntry);
            }

            result.Entries = entries.ToArray();
            return result;
        }

        private static OverviewRow[] GenerateGeneralPamSectionRows(Connection connection)
        {
            List<OverviewRow> rows = new List<OverviewRow>();

            // A folder row is added only when GroupMain differs from Name. For example, GroupMain
            // "Servers" with Name "Prod" adds a row, while equal values add none. An empty
            // GroupMain is removed by the whitespace filter.
            if (connection.GroupMain != connection.Name)
            {
                rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.Folder, Label = Properties.UIResources.lblFolder, Value = connection.GroupMain });
            }

            return rows.Where(x => !String.IsNullOrWhiteSpace(x.Value)).ToArray();
        }

        /// <summary>
        /// Encodes the image as PNG base64. Any failure is logged at debug level and an empty
        /// string is returned, so callers still produce markup.
        /// </summary>
        private static string GetImageToBase64(Image image)
        {
            try
            {
                return image.ImageToBase64(ImageFormat.Png);
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
                return string.Empty;
            }
        }

        private static string GetJavascript(HtmlExportParameters parameters)
        {
            // A script is produced only when an export password is set. The placeholders in the
            // embedded script resource are replaced with localized strings.
            if (!parameters.Password.IsNullOrEmpty())
            {
                return "Daldevel.RemoteDesktopManager.Resources.Javascript.jsencryption.js"
                    .GetText()
                    .Replace("%PleaseEnterThePassword%", Properties.UIResources.lblPleaseEnterThePassword)
                    .Replace("%InvalidDecryptionKey%", Properties.UIResources.lblInvalidPassword)
                    .Replace("%EnterPassword%", Properties.UIResources.lblEnterPassword)
                    .Replace("%Cancel%", Properties.UIResources.butCancel)
                    .Replace("%OK%", Properties.UIResources.butOk)
                    .Replace("%BadKey%", Properties.UIResources.lblBadKey)
                    .Replace("%DecryptionErrorMaybeBadCipher%", Properties.UIResources.lblDecryptionErrorMaybeBadCipher)
                    .Replace("%DecryptionErrorMaybeBadKey%", Properties.UIResources.lblDecryptionErrorMaybeBadKey)
                    .Replace("%InvalidKeySizeSpecified%", Properties.UIResources.lblInvalidKeySizeSpecified);
            }
            else
            {
                // An empty result still gets registered as the "script" partial, which replaces a
                // script left over from an earlier password-protected export.
                return string.Empty;
            }
        }

        private static Image GetLargeImage(Connection connection)
        {
            return ImageManager.GetLargeImage(connection);
        }

        private static string GetCssReportContent(string reportID)
        {
            string cssResource;

            if (ThemeManager.Theme == WindowsUITheme.Dark)
            {
                cssResource = "Daldevel.RemoteDesktopManager.Resources.CSS.black.ExportHtmlStyleBlack.css";
            }
            else
            {
                cssResource = "Daldevel.RemoteDesktopManager.Resources.CSS.ExportHtmlStyle.css";
            }

            // reportID is parsed with new Guid, so a malformed string throws FormatException. The
            // last argument is false here but true in the other CSS lookups.
            return ReportDescriptor.GetCssText(cssResource, new Guid(reportID), false);
        }

        /// <summary>
        /// Additional-info rows: the VPN type and, for a VPN that points at another entry, that
        /// entry's connector rows, followed by creation and modification dates and users. The final
        /// filter removes rows with a null or whitespace Value, so an unknown VPN type or a null
        /// CreatedBy produces no row.
        /// </summary>
        private static OverviewRow[] GenerateAdditionalInfoSectionRows(Connection connection, HtmlExportParameters parameters)
        {
            List<OverviewRow> rows = new List<OverviewRow>();

            if (connection.VPN.Mode != VPNMode.None)
            {
                // An unknown VPN application yields a null Name, and therefore an empty value that
                // the final filter drops.
                string vpnType = VPNManager.Find(connection.VPN.Application, connection.VPN.ApplicationSubType)?.Name ?? string.Empty;
                rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.VPNType, Label = Properties.UIResources.lblVPNType, Value = vpnType });

                // Only the Connection and Session VPN modes refer to another entry, found by its
                // ExistingSessionID.
                if (connection.VPN.Application == VPNApplication.Connection || connection.VPN.Application == VPNApplication.Session)
                {
                    if (string.IsNullOrEmpty(connection.VPN.ExistingSessionID) == false)
                    {
                        // The referenced entry is looked up through the current UI engine. If it
                        // is not found, or its connector is unknown, no extra rows are added.
                        var vpnConn = EngineCurrencyManager.CurrentUIEngine.FindConnection(connection.VPN.ExistingSessionID);
                        if (vpnConn != null)
                        {
                            var descriptor = ConnectionTypeManager.FindConnector(vpnConn.ConnectionType, vpnConn.ConnectionSubType);
                            if (descriptor != null)
                            {
                                rows.AddRange(descriptor.ExportToHtml(vpnConn, parameters));
                            }
                        }
                    }
                }
            }

            if (connection.CreationDateTime.HasValue)
            {
                // Uses the long date format. GetRowValueDate returns exception text on a
                // formatting failure, which would show as the value.
                rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.CreationDate, Label = Properties.UIResources.lblCreationDate, Value = GetRowValueDate(connection.CreationDateTime, longDateFormat: true) });
            }

            // Added unconditionally. A null or blank CreatedBy is removed by the filter at the
            // end.
            rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.CreatedBy, Label = Properties.UIResources.lblCreatedBy, Value = connection.CreatedBy });

            if (connection.UpdateDateTime.HasValue)
            {
                rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.ModifiedOn, Label = Properties.UIResources.lblModifiedOn, Value = GetRowValueDate(connection.UpdateDateTime, longDateFormat: true) });
            }
            rows.Add(new OverviewRow { ClassName = OverviewRow.ClassNames.ModifiedBy, Label = Properties.UIResources.lblModifiedBy, Value = connection.UpdatedBy });

            return rows.Where(x => !String.IsNullOrWhiteSpace(x.Value)).ToArray();
        }

        /// <summary>
        /// Returns null when all five legacy values are blank and there is no entity list.
        /// Otherwise it builds a two-column name/value table: legacy fields 1 to 3 are typed Link,
        /// 4 and 5 are typed Text, and any field with an empty title falls back to its numbered
        /// default label.
        /// </summary>
        private static OverviewTable GenerateCustomFieldSection(Connection connection, HtmlExportParameters parameters)
        {
            var mi = connection.MetaInformation;
            // This early exit treats whitespace-only legacy values as blank. An empty or null
            // CustomFieldEntities array is also treated as absent.
            if (new[]
                {
                    mi.CustomField1Value,
                    mi.CustomField2Value,
                    mi.CustomField3Value,
                    mi.CustomField4Value,
                    mi.CustomField5Value
                }.All(string.IsNullOrWhiteSpace))
            {
                if (mi.CustomFieldEntities == null || mi.CustomFieldEntities.Any() == false)
                {
                    return null;
                }
            }

            List<CustomFieldEntity> entries = new List<CustomFieldEntity>();

            if (!string.IsNullOrEmpty(mi.CustomField1Value))
            {
                entries.Add(new Business.CustomFieldEntity
                {
                    CustomFieldTitle = string.IsNullOrEmpty(mi.CustomField1Title) ? Properties.UIResources.lblCustomFieldTitle1 : mi.CustomField1Title,
                    CustomFieldHidden = mi.CustomField1Hidden,
                    CustomFieldValue = mi.CustomField1Value,
#pragma warning disable CS0612 // Type or member is obsolete
                    CustomFieldType = CustomFieldType.Link,
#pragma warning restore CS0612 // Type or member is obsolete
                });
            }

            if (!string.IsNullOrEmpty(mi.CustomField2Value))
            {
                entries.Add(new Business.CustomFieldEntity
                {
                    CustomFieldTitle = string.IsNullOrEmpty(mi.CustomField2Title) ? Properties.UIResources.lblCustomFieldTitle2 : mi.CustomField2Title,
                    CustomFieldHidden = mi.CustomField2Hidden,
                    CustomFieldValue = mi.CustomField2Value,
#pragma warning disable CS0612 // Type or member is obsolete
                    CustomFieldType = CustomFieldType.Link,
#pragma warning restore CS0612 // Type or member is obsolete
                });
            }

            if (!string.IsNullOrEmpty(mi.CustomField3Value))
            {
                entries.Add(new Business.CustomFieldEntity
                {
                    CustomFieldTitle = string.IsNullOrEmpty(mi.CustomField3Title) ? Properties.UIResources.lblCustomFieldTitle3 : mi.CustomField3Title,
                    CustomFieldHidden = mi.CustomField3Hidden,
                    CustomFieldValue = mi.CustomField3Value,
#pragma warning disable CS0612 // Type or member is obsolete
                    CustomFieldType = CustomFieldType.Link,
#pragma warning restore CS0612 // Type or member is obsolete
                });
            }

            if (!string.IsNullOrEmpty(mi.CustomField4Value))
            {
                entries.Add(new Business.CustomFieldEntity
                {
                    CustomFieldTitle = string.IsNullOrEmpty(mi.CustomField4Title) ? Properties.UIResources.lblCustomFieldTitle4 : mi.CustomField4Title,
                    CustomFieldHidden = mi.CustomField4Hidden,
                    CustomFieldValue = mi.CustomField4Value,
#pragma warning disable CS0612 // Type or member is obsolete
                    CustomFieldType = CustomFieldType.Text,
#pragma warning restore CS0612 // Type or member is obsolete
                });
            }

            if (!string.IsNullOrEmpty(mi.CustomField5Value))
            {
                entries.Add(new Business.CustomFieldEntity
                {
                    CustomFieldTitle = string.IsNullOrEmpty(mi.CustomField5Title) ? Properties.UIResources.lblCustomFieldTitle5 : mi.CustomField5Title,
                    CustomFieldHidden = mi.CustomField5Hidden,
                    CustomFieldValue = mi.CustomField5Value,
#pragma warning disable CS0612 // Type or member is obsolete
                    CustomFieldType = CustomFieldType.Text,
#pragma warning restore CS0612 // Type or member is obsolete
                });
            }

            // Entities are copied into new objects, so assigning a default title does not change
            // the entry's metadata.
            for (int i = 0; i < (mi.CustomFieldEntities?.Length ?? 0); i++)
            {
                Business.CustomFieldEntity entity = new Business.CustomFieldEntity
                {
                    CustomFieldTitle = mi.CustomFieldEntities[i].CustomFieldTitle,
                    CustomFieldValue = mi.CustomFieldEntities[i].CustomFieldValue,
                    CustomFieldType = mi.CustomFieldEntities[i].CustomFieldType,
                    CustomFieldHidden = mi.CustomFieldEntities[i].CustomFieldHidden,
                };

                if (string.IsNullOrEmpty(entity.CustomFieldTitle))
                {
                    // Untitled entities are numbered from 6 so they continue after the five legacy
                    // fields. For example, the third entity (i = 2) is labeled with
                    // lblCustomFieldTitleX formatted with 8.
                    entity.CustomFieldTitle = string.Format(Properties.UIResources.lblCustomFieldTitleX, i + 6);
                }

                entries.Add(entity);
            }


            // Build result
            var result = new OverviewTable()
            {
                Headers = new [] { Properties.UIResources.lblName, Properties.UIResources.lblValue },
                Rows = entries.Select(x => 
                    new OverviewTable.Entry[] { 
                        new OverviewTable.Entry(x.CustomFieldTitle), 
                        x.CustomFieldHidden 
                            ? new OverviewTable.Entry(x.CustomFieldValue, parameters.Password, isProtected: parameters.Mode != HtmlExportMode.Internal) 
                            : new OverviewTable.Entry(x.CustomFieldValue) }
                    ).ToArray(),
                Value = entries.Any() ? "Table"  : string.Empty
            };

            return result;
        }

        /// <summary>
        /// Produces one block of rows per data-entry type, in list order, each from its own
        /// descriptor. When there is more than one type, an OverviewRowSpace follows every block to
        /// separate them.
        /// </summary>
        private static OverviewRow[] GenerateDataEntrySectionRows(Connection connection, HtmlExportParameters parameters)
        {
            List<OverviewRow> rows = new List<OverviewRow>();

            foreach (var type in connection.DataEntry.ConnectionTypes)
            {
                var typeDescriptor = DataEntryConnectionTypeManager.Find(type.DataEntryConnectionType, type.SubConnectionType);
                if (typeDescriptor == null)
                {
                    LogManager.LogInfo($"No type descriptor for {type.DataEntryConnectionType}-{type.SubConnectionType}");
                    // A missing descriptor is logged and ends the loop, so later types are skipped
                    // while rows already collected are kept.
                    break;
                }

                rows.AddRange(typeDescriptor.ExportToHtml(connection, parameters));

                if (connection.DataEntry.ConnectionTypes.Count > 1)
                {
                    rows.Add(new OverviewRowSpace());
                }
            }

            return rows.Where(x => !String.IsNullOrWhiteSpace(x.Value)).ToArray();
        }

        private static OverviewRow[] GeneratePamSectionRows(Connection connection, HtmlExportParameters parameters)
        {
            // The PAM descriptor is found by PAM type and subtype. Its rows are returned as they
            // are, with no empty-value filter.
            var typeDescriptor = PamTypeManager.Find(connection.PAM.PamType, connection.PAM.ConnectionSubType);
            if (typeDescriptor != null)
            {
                return typeDescriptor.ExportToHtml(connection, parameters);
            }
            else
            {
                // An unknown PAM type is logged, and the entry gets no connection rows.
                LogManager.LogInfo($"No type descriptor for {connection.PAM.PamType}-{connection.PAM.ConnectionSubType}");
                return Array.Empty<OverviewRow>();
            }
        }

        /// <summary>
        /// Builds overviews for direct children in ChildrenSorted order. Each child gets general,
        /// connection and additional rows, but no custom-field table, warnings or further nesting.
        /// </summary>
        private static SubConnectionOverview[] GenerateSubConnectionSection(Connection connection, HtmlExportParameters parameters)
        {
            bool isInternal = parameters.Mode == HtmlExportMode.Internal;
            List<SubConnectionOverview> sectionRows = new List<SubConnectionOverview>();
            foreach (Connection subConnection in connection.ChildrenSorted)
            {
                SubConnectionOverview subConnectionOverview = new SubConnectionOverview();

                // The extra argument 1 is passed to ApplyVariables for children. All rows come
                // from this copy.
                Connection subEntry = VariableManager.ApplyVariables(false, isInternal, subConnection, 1);

                subConnectionOverview.Title = subEntry.NameExpanded;
                subConnectionOverview.SubTitle = ConnectionTypeManager.GetTypeName(subEntry);
                subConnectionOverview.Image = GetImageFromConnection(subEntry);
                // The switch tests the original child's type while building rows from the copy.
                // PAM children have no case and fall to the default. Contact children take the
                // generic connector rows.
                switch (subConnection.ConnectionType)
                {
                    case ConnectionType.Contact:
                        subConnectionOverview.GeneralSubRows = GenerateGeneralContactSectionRows(subEntry);
                        subConnectionOverview.ConnectionSubRows = GenerateConnectionSectionRows(subEntry, parameters);
                        break;

                    case ConnectionType.DataEntry:
                        subConnectionOverview.GeneralSubRows = GenerateGeneralDataEntrySectionRows(subEntry);
                        subConnectionOverview.ConnectionSubRows = GenerateDataEntrySectionRows(subEntry, parameters);
                        break;

                    default:
                        subConnectionOverview.GeneralSubRows = GenerateGeneralSectionRows(subEntry, parameters.Mode);
                        subConnectionOverview.ConnectionSubRows = GenerateConnectionSectionRows(subEntry, parameters);
                        break;
                }
                subConnectionOverview.AdditionalSubRows = GenerateAdditionalInfoSectionRows(subEntry, parameters);

                sectionRows.Add(subConnectionOverview);
            }
            return sectionRows.ToArray();
        }
        /// <summary>
        /// Registers the helper used by the overview template. It expects an OverviewRow array as
        /// its first argument and writes nothing for null, empty or other values.
        /// </summary>
        private static void PrepareHandlebarHelpers(IHandlebars hbContext, Dictionary<string, HandlebarsTemplate<object, object>> templateList)
        {
            hbContext.RegisterHelper("InsertRowPartial", (writer, context, parameters) =>
            {
                var rows = parameters.First() as OverviewRow[];
                if (rows == null||rows.Any() == false)
                {
                    return;
                }

                // Encoding is switched off because each row template already returns HTML, which
                // would otherwise be escaped a second time.
                writer.SuppressEncoding = true;
                foreach (var row in rows)
                {
                    string result;
                    // The type patterns are tested in order, and anything not matched uses the
                    // plain "Row" template. OverviewTable is handled as one of the row types here.
                    switch (row)
                    {
                        case OverviewRowHref _:
                            result = templateList["RowHref"](row);
                            break;
                        case OverviewRowKeyword _:
                            result = templateList["RowKeyword"](row);
                            break;
                        case OverviewRowPassword _:
                            result = templateList["RowPassword"](row);
                            break;
                        case OverviewTable _:
                            result = templateList["RowTable"](row);
                            break;
                        case OverviewRowSpace _:
                            result = templateList["RowSpace"](row);
                            break;
                        default:
                            result = templateList["Row"](row);
                            break;
                    }
                    writer.Write(result);
                }
            });
        }

        /// <summary>
        /// One-time setup, guarded by the dictionary being null or empty. It creates the overview
        /// context, compiles the main and row templates, registers the named partials and installs
        /// the helper. The CSS and script registrations at the end run on every call, because they
        /// depend on EmbedAsset and Password.
        /// </summary>
        private static void PrepareTemplates(HtmlExportParameters parameters)
        {
            if (registeredTemplates?.Any() != true)
            {
                handlebarOverviewContext = Handlebars.Create();
                registeredTemplates = new Dictionary<string, HandlebarsTemplate<object, object>>();

                var reportTemplate = ReportManager.GetResourceContent("Daldevel.RemoteDesktopManager.Resources.Reports.EntryOverview.hbs");
                // The main template is compiled before the partials it uses are registered. Those
                // partials only need to exist by the time the template is invoked in Export.
                registeredTemplates.Add("Template", handlebarOverviewContext.Compile(reportTemplate));

                string template;

                template = ReportManager.GetHandlebarPartialTemplateByName("OverviewTable");
                // The "OverviewTable" text serves both as the "CustomFieldTable" partial and,
                // further down, as the "RowTable" row template.
                handlebarOverviewContext.RegisterTemplate("CustomFieldTable", template);
                handlebarOverviewContext.Compile(template);

                template = ReportManager.GetHandlebarPartialTemplateByName("SubConnectionOverview");
                handlebarOverviewContext.RegisterTemplate("SubConnectionOverview", template);
                handlebarOverviewContext.Compile(template);

                template = ReportManager.GetHandlebarPartialTemplateByName("OverviewWarning");
                handlebarOverviewContext.RegisterTemplate("OverviewWarning", template);
                handlebarOverviewContext.Compile(template);

                // Each row template is compiled once and stored under the key that the
                // InsertRowPartial helper switches on.
                registeredTemplates.Add("Row", handlebarOverviewContext.Compile(ReportManager.GetHandlebarPartialTemplateByName("OverviewRow")));
                registeredTemplates.Add("RowHref", handlebarOverviewContext.Compile(ReportManager.GetHandlebarPartialTemplateByName("OverviewRowHref")));
                registeredTemplates.Add("RowKeyword", handlebarOverviewContext.Compile(ReportManager.GetHandlebarPartialTemplateByName("OverviewRowKeyword")));
                registeredTemplates.Add("RowPassword", handlebarOverviewContext.Compile(ReportManager.GetHandlebarPartialTemplateByName("OverviewRowPassword")));
                registeredTemplates.Add("RowSpace", handlebarOverviewContext.Compile(ReportManager.GetHandlebarPartialTemplateByName("OverviewSpace")));
                registeredTemplates.Add("RowTable", handlebarOverviewContext.Compile(ReportManager.GetHandlebarPartialTemplateByName("OverviewTable")));

                // The helper is given the dictionary itself and reads it at render time, after all
                // the row templates above have been added.
                PrepareHandlebarHelpers(handlebarOverviewContext, registeredTemplates);
            }

            // The same fixed report id is used for the data-grid export, and it is also the base
            // of the external CSS file name when assets are not embedded.
            RegisterCssReport(parameters, "{66079BB7-D174-4E0A-895B-CC9025F52975}");
            handlebarOverviewContext.RegisterTemplate("script", GetJavascript(parameters));
        }

        /// <summary>
        /// The font asset is requested first, honoring EmbedAsset. The CSS is then either inlined
        /// in a style element or handed to HtmlAssetManager to produce HTML for a file named after
        /// the report id, and the result is registered as the "cssText" partial of the overview
        /// context.
        /// </summary>
        private static void RegisterCssReport(HtmlExportParameters parameters, string reportID)
        {
            HtmlAssetManager.GetAssetCssFont("Daldevel.RemoteDesktopManager.Resources.OpenSans-Regular.ttf", "Open Sans", parameters.EmbedAsset);

            string cssContent = GetCssReportContent(reportID);
            string cssContentString;
            if (parameters.EmbedAsset)
            {
                cssContentString = "<style type=\"text/css\">" + cssContent + "</style>";
            }
            else
            {
                cssContentString = HtmlAssetManager.GetAssetHtmlCss($"{reportID}.css", false, cssContent);
            }

            HtmlAssetManager.RegisterExternalCss(handlebarOverviewContext, "cssText", cssContentString);
        }

        /// <summary>
        /// Warnings are built for a single entry. A risky-event warning is added when risky events
        /// are Forbidden, the entry contains one, and no event hash is recorded for its ID. State
        /// warnings follow, but only when ShowState is set and state information exists.
        /// </summary>
        private static OverviewWarning[] GenerateWarnings(Connection connection, HtmlExportParameters parameters)
        {
            List<OverviewWarning> warnings = new List<OverviewWarning>();

            if (EventManager.RiskyEvents == RiskyEvents.Forbidden)
            {
                if (EventManager.ContainsRiskyEvent(connection))
                {
                    if (OptionManager.OptionExtension.EventHash.All(x => x.ConnectionGuid != connection.ID))
                    {
                        // The same message is used for both the text and the title of this
                        // warning.
                        warnings.Add(new OverviewWarning(Daldevel.RemoteDesktopManager.Properties.MsgResources.EntryContainsCommandLineScriptEvent, Daldevel.RemoteDesktopManager.Properties.MsgResources.EntryContainsCommandLineScriptEvent, CssStyleName.warn));
                    }
                }
            }

            // A null state list is treated as empty, so entries without cached state get no state
            // warning.
            var state = (ConnectionStateManager.ConnectionStateInformations??new ConnectionStateInformation[0]).FirstOrDefault(x => x.ConnectionID == connection.ID);

            if (parameters.ShowState == false || state == null)
            {
                return warnings.ToArray();
            }

            switch (state.State)
            {
                case ConnectionStateType.CheckedOut:
                    // A checked-out entry adds an info warning of the form "user | comment". If no
                    // checkout record is found, no warning is added.
                    var checkedUserInfo = ConnectionManager.DataSource.State.GetCheckOut(connection.ID.ToString(), true);

                    if (checkedUserInfo != null)
                    {
                        warnings.Add(new OverviewWarning
                                        (
                                            UserManager.GetUserNameByUserInfoID(checkedUserInfo.UserID) + " | " + checkedUserInfo.Comment,
                                            Daldevel.RemoteDesktopManager.Properties.UIResources.lblCheckedOut,
                                            CssStyleName.info
                                        ));
                    }
                    break;

                case ConnectionStateType.Locked:
                    // A locked entry adds a warning with empty text and only the locked title.
                    // States other than CheckedOut and Locked add nothing.
                    warnings.Add(new OverviewWarning
                                        ( 
                                            string.Empty,
                                            Daldevel.RemoteDesktopManager.Properties.UIResources.lblLockedEdit,
                                            CssStyleName.warn
                                        ));
                    break;
            }

            return warnings.ToArray();
        }
        #endregion
    }
}
