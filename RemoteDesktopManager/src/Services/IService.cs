namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// A service the program registers at its start, known by its name.
    /// </summary>
    public interface IService
    {
        string ServiceName { get; }
    }
}
