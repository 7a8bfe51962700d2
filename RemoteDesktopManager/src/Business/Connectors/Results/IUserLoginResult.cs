/*
 * A login prompt's outcome: whether it was cancelled, or the user name, domain and password
 * entered.
 */
namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    public interface IUserLoginResult
    {
        bool Cancel { get; }

        string UserName { get; }

        string Domain { get; }

        string Password { get; }
    }
}
