namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Five colors: Color15 is zero, Color32 three, Color8, declared last, four.
    /// </summary>
    public enum ScreenColor
    {
        Color15,
        Color16,
        Color24,
        Color32,
        Color8
    }
}
