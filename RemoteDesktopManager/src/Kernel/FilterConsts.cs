namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>File filters for the open and save panels: a pattern, or the extensions a document type accepts ("*" for any).</summary>
    public static class FilterConsts
    {
        public static readonly string[] ALL_FILES_FILTER = { "*" };

        public const string CFG_FILTER = "*.cfg";
    }
}
