namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>How a custom field's value is shown.</summary>
    public enum CustomFieldType
    {
        Text,
        Link
    }
}
