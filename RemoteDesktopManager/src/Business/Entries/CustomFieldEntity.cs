/*
 * Holds one extra custom field of an entry: its title, value, display type and hidden flag.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A custom field of an entry.</summary>
    public class CustomFieldEntity
    {
        public string CustomFieldTitle { get; set; }

        public string CustomFieldValue { get; set; }

        public CustomFieldType CustomFieldType { get; set; }

        public bool CustomFieldHidden { get; set; }
    }
}
