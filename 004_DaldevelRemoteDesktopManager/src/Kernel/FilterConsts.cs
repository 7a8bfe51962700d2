namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>File-type filters for the open and save panels ("description|pattern").</summary>
    public static class FilterConsts
    {
        public const string ALL_FILES_FILTER = "All files (*.*)|*.*";

        public const string CFG_FILTER = "Configuration files (*.cfg)|*.cfg";
    }
}
