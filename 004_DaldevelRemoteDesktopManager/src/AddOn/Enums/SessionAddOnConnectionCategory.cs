namespace RemoteDesktopManager.AddOn
{
    public enum SessionAddOnConnectionCategory
    {
        Documents
    }
}
