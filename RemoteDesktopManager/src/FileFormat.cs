namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// The formats a data file is written in.
    /// </summary>
    public enum FileFormat
    {
        Xml,
        Json
    }
}
