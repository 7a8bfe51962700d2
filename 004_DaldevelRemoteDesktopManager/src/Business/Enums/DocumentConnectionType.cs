namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DocumentConnectionType
    {
        DEFAULT,
        Excel,
        MicrosoftOffice,
        PDF,
        PowerPoint,
        Visio,
        Word
    }
}
