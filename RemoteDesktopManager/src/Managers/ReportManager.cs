using System;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Reads the report templates embedded in the program.
    /// </summary>
    public static class ReportManager
    {
        private const string PartialResourceFormat = "Daldevel.RemoteDesktopManager.Resources.Reports.Partials.{0}.hbs";

        /// <summary>The text of the embedded resource; a missing one is an error.</summary>
        public static string GetResourceContent(string resourceName)
        {
            string content = resourceName.GetText();
            if (content == null)
            {
                throw new InvalidOperationException("Missing embedded report resource: " + resourceName);
            }

            return content;
        }

        /// <summary>The Handlebars partial of that name (for example "OverviewRow").</summary>
        public static string GetHandlebarPartialTemplateByName(string name)
        {
            return GetResourceContent(string.Format(PartialResourceFormat, name));
        }
    }
}
