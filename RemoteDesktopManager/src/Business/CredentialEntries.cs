namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// An entry of the operating system's credential store.
    /// </summary>
    public interface ICredentialEntry
    {
    }

    /// <summary>
    /// Credentials resolved through AuthAnvil: Result tells whether they were.
    /// </summary>
    public interface IResolvedAuthAnvilResult
    {
        string Domain { get; set; }

        string Password { get; set; }

        bool Result { get; set; }

        string UserName { get; set; }
    }
}
