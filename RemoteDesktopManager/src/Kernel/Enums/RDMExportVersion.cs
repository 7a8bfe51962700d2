namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Two versions, the type of IExportModeResult.ExportFileVersion; Version1 is zero.
    /// </summary>
    public enum RDMExportVersion
    {
        Version1,
        Version2
    }
}
