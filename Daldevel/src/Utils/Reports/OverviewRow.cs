namespace Daldevel.Utils
{
    /// <summary>
    /// One labelled line of an entry overview page (the "OverviewRow" partial renders it).
    /// </summary>
    public class OverviewRow
    {
        public string ClassName { get; set; }

        public string Label { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// The CSS class names that tell the rows apart in the page.
        /// </summary>
        public static class ClassNames
        {
            public const string AdditionalInfo = "additional-info";
            public const string Address = "address";
            public const string Company = "company";
            public const string CreatedBy = "created-by";
            public const string CreationDate = "creation-date";
            public const string Credentials = "credentials";
            public const string CustomField = "custom-field";
            public const string Description = "description";
            public const string Domain = "domain";
            public const string Email = "email";
            public const string Expiration = "expiration";
            public const string Folder = "folder";
            public const string Host = "host";
            public const string Keywords = "keywords";
            public const string ModifiedBy = "modified-by";
            public const string ModifiedOn = "modified-on";
            public const string Name = "name";
            public const string Password = "password";
            public const string Phone = "phone";
            public const string Port = "port";
            public const string Status = "status";
            public const string Type = "type";
            public const string Url = "url";
            public const string UserName = "username";
            public const string VPNType = "vpn-type";
        }
    }

    /// <summary>A row whose value is a link.</summary>
    public class OverviewRowHref : OverviewRow
    {
        /// <summary>The link target; the value is shown when it is empty.</summary>
        public string Href { get; set; }

        /// <summary>The address the link opens: an absolute http, https, ftp or mailto address, else "#".</summary>
        public string HrefOrValue
        {
            get
            {
                string target = string.IsNullOrEmpty(Href) ? Value : Href;
                if (System.Uri.TryCreate(target, System.UriKind.Absolute, out var uri)
                    && (uri.Scheme == "http" || uri.Scheme == "https" || uri.Scheme == "ftp" || uri.Scheme == "mailto"))
                {
                    return uri.AbsoluteUri;
                }

                return "#";
            }
        }
    }

    /// <summary>A row whose value is a list of keywords, each shown as a tag.</summary>
    public class OverviewRowKeyword : OverviewRow
    {
        public OverviewRowKeyword()
        {
        }

        public OverviewRowKeyword(string label, string keywords)
        {
            Label = label;
            Value = keywords;
            ClassName = ClassNames.Keywords;
        }

        public string[] Keywords => string.IsNullOrWhiteSpace(Value)
            ? new string[0]
            : Value.Split(new[] { ' ', ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// A secret row: with a password the value is written encrypted (the page script decrypts it
    /// once the reader gives the password); protected without a password, it is masked.
    /// </summary>
    public class OverviewRowPassword : OverviewRow
    {
        public OverviewRowPassword()
        {
        }

        public OverviewRowPassword(string label, string value, System.Security.SecureString password, bool isProtected)
        {
            ClassName = ClassNames.Password;
            Label = label;
            SetValue(value, password, isProtected);
        }

        public string EncryptedValue { get; set; }

        public bool IsEncrypted => !string.IsNullOrEmpty(EncryptedValue);

        public void SetValue(string value, System.Security.SecureString password, bool isProtected)
        {
            var protectedValue = HtmlValueProtection.Protect(value, password, isProtected);
            Value = protectedValue.Value;
            EncryptedValue = protectedValue.EncryptedValue;
        }
    }

    /// <summary>An empty line between groups of rows.</summary>
    public class OverviewRowSpace : OverviewRow
    {
        public OverviewRowSpace()
        {
            ClassName = "space";
            Value = string.Empty;
        }
    }

    /// <summary>
    /// A table (custom fields); as a row it is written with the "OverviewTable" partial.
    /// </summary>
    public class OverviewTable : OverviewRow
    {
        public string[] Headers { get; set; }

        public Entry[][] Rows { get; set; }

        public class Entry
        {
            public Entry(string value)
            {
                Value = value;
            }

            public Entry(string value, System.Security.SecureString password, bool isProtected)
            {
                var protectedValue = HtmlValueProtection.Protect(value, password, isProtected);
                Value = protectedValue.Value;
                EncryptedValue = protectedValue.EncryptedValue;
            }

            public string Value { get; set; }

            public string EncryptedValue { get; set; }

            public bool IsEncrypted => !string.IsNullOrEmpty(EncryptedValue);
        }
    }

    /// <summary>A notice shown above the entries (risky events, check-out, lock).</summary>
    public class OverviewWarning
    {
        public OverviewWarning()
        {
        }

        public OverviewWarning(string message, string title, string styleName)
        {
            Message = message;
            Title = title;
            StyleName = styleName;
        }

        public string Message { get; set; }

        public string Title { get; set; }

        public string StyleName { get; set; }
    }

    /// <summary>One entry of the overview page with its sections.</summary>
    public class OverviewEntry
    {
        public string Title { get; set; }

        public string SubTitle { get; set; }

        /// <summary>Inline SVG or an img tag.</summary>
        public string Image { get; set; }

        public OverviewRow[] GeneralRows { get; set; }

        public OverviewRow[] ConnectionRows { get; set; }

        public OverviewTable CustomFieldTable { get; set; }

        public OverviewRow[] AdditionalInfoRows { get; set; }

        public SubConnectionOverview[] SubConnectionOverviews { get; set; }
    }

    /// <summary>A sub-entry shown inside its parent's overview.</summary>
    public class SubConnectionOverview
    {
        public string Title { get; set; }

        public string SubTitle { get; set; }

        public string Image { get; set; }

        public OverviewRow[] GeneralSubRows { get; set; }

        public OverviewRow[] ConnectionSubRows { get; set; }

        public OverviewRow[] AdditionalSubRows { get; set; }
    }

    /// <summary>The model of the "EntryOverview" page.</summary>
    public class OverviewModel
    {
        public string FileName { get; set; }

        public OverviewWarning[] Warnings { get; set; }

        public OverviewEntry[] Entries { get; set; }
    }

    /// <summary>The model of the "DataGridView" page: a title and a table of texts.</summary>
    public class DataGridViewTemplateModel
    {
        public string Title { get; set; }

        public string[] Columns { get; set; }

        public string[][] Rows { get; set; }
    }

    /// <summary>CSS class names of the notices.</summary>
    public static class CssStyleName
    {
        public static string info => "info";

        public static string warn => "warn";
    }

    /// <summary>CSS class names of value cells.</summary>
    public static class StyleClass
    {
        public static string preserveBreaks => "preserve-breaks";
    }
}
