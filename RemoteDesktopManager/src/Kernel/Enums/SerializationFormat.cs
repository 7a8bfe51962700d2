namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Three formats: Both is the zero default, then Json one, Xml two.
    /// </summary>
    public enum SerializationFormat
    {
        Both,
        Json,
        Xml
    }
}
