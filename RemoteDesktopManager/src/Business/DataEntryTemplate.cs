using System;
using System.Linq;
using DaldevelImage = Daldevel.Drawing.Image;

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DataEntryTemplateGroup
    {
        Other,
        Business,
        Personal
    }

    /// <summary>
    /// A ready-made web login: its name, the field mapping, the login URLs (several separated by
    /// ';'), its group, its image and the HTML names or IDs web login fills.
    /// </summary>
    public class DataEntryTemplate
    {
        public DataEntryTemplate(string name, string mapping, string url, DataEntryTemplateGroup groupType, DaldevelImage image)
        {
            Name = name;
            Mapping = mapping;
            Urls = (url ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(u => u.Trim()).ToArray();
            GroupType = groupType;
            Image = image;
        }

        public DataEntryTemplateGroup GroupType { get; private set; }

        public string HtmlPasswordNameOrID { get; set; }

        public string HtmlSubmitNameOrID { get; set; }

        public string HtmlUserNameOrID { get; set; }

        public DaldevelImage Image { get; private set; }

        public string Mapping { get; private set; }

        public string Name { get; private set; }

        public string[] Urls { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
