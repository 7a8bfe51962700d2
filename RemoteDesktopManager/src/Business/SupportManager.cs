namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Says whether this build of the program supports an entry type. Every type that is
    /// registered here is supported: a type whose server or tool cannot be had answers through its
    /// own connector that it is not available.
    /// </summary>
    public static class SupportManager
    {
        public static bool IsSupported(IConnectionTypeDescriptor descriptor)
        {
            return descriptor != null;
        }

        public static bool IsAddSupport(IConnectionTypeDescriptor descriptor)
        {
            return IsSupported(descriptor);
        }

        public static bool IsSubTypeSupported(string subType)
        {
            return subType != null;
        }
    }
}
