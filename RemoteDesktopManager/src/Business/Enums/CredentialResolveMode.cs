/*
 * Eleven resolve modes numbered 0 to 10; Auto is 0 and therefore the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum CredentialResolveMode
    {
        Auto,
        ConsoleFallback,
        Effective,
        Execute,
        Full,
        Host,
        MainConfiguration,
        Normal,
        Preset,
        Private,
        Resolve
    }
}
