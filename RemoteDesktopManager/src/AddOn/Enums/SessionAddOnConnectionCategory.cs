/*
 * The category a session add-on reports; BaseSessionAddOn defaults it to Other.
 */
namespace RemoteDesktopManager.AddOn
{
    public enum SessionAddOnConnectionCategory
    {
        Other,
        Documents
    }
}
