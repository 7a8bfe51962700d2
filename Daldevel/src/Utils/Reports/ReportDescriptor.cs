using System;

namespace Daldevel.Utils
{
    /// <summary>
    /// Style sheets of the HTML reports, read from the embedded resources.
    /// </summary>
    public static class ReportDescriptor
    {
        /// <summary>
        /// The CSS of the resource. A report id other than empty is written as a comment at the
        /// top so the style sheet can be told apart when saved beside the page; minify drops
        /// comments' line breaks and indentation.
        /// </summary>
        public static string GetCssText(string cssResourceName, Guid reportID, bool minify)
        {
            string css = cssResourceName.GetText();
            if (css == null)
            {
                throw new InvalidOperationException("Missing embedded style sheet: " + cssResourceName);
            }

            if (minify)
            {
                var lines = css.Split('\n');
                var builder = new System.Text.StringBuilder();
                foreach (var line in lines)
                {
                    var trimmed = line.Trim();
                    if (trimmed.Length > 0)
                    {
                        builder.Append(trimmed).Append(' ');
                    }
                }
                css = builder.ToString().Trim();
            }

            if (reportID != Guid.Empty)
            {
                css = "/* report " + reportID.ToString("B") + " */\n" + css;
            }

            return css;
        }
    }
}
