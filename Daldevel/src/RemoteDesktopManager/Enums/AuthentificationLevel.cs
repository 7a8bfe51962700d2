namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// None, Required and Warn are the .rdp "authentication level" numbers 0, 1 and 2; the other
    /// spellings name one of them.
    /// </summary>
    public enum AuthentificationLevel
    {
        None,
        Required,
        Warn,
        GlobalConfiguration,
        AuthConnectIfFail = None,
        AlwaysConnectNoMatterTheAuthenticationResult = None,
        HandleServerAuthenticationErrorsTheConnectionSucceedsNoWarning = None,
        WarnIfAuthenticationErrorWarning = Warn
    }
}
