/*
 * Logs in to a Password Safe server through the PsrApi client and prints to the console what the
 * user can read, working synchronously. Login calls AskMultiFactor when the server asks for extra
 * fields. Then, for each of three container types, a filter is fetched and passed to the list
 * query, and every container's name and description is printed. After that the session logs out.
 * The result carries no process, and any failure along the way is logged and shown, and yields
 * null.
 */
using System;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using PsrApi.Data;
using PsrApi.Data.Enums;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Password Safe types log in to the web service (PsrApi) with the entry's host and
    /// credentials and print what the main window's dashboard would show: the containers the
    /// user can read, by type.
    /// </summary>
    public class PasswordSafeConnector : BaseConnector
    {
        public PasswordSafeConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            string server = Descriptor.GetHostWithPort(connection);
            var api = new PsrApi.PsrApi(server);
            try
            {
                // Each async call is waited on with GetAwaiter().GetResult(). This blocks the
                // thread, and an exception comes out as itself rather than wrapped in an
                // AggregateException.
                api.Login(Descriptor.GetHostUserName(connection), Descriptor.GetHostPassword(connection), AskMultiFactor).GetAwaiter().GetResult();
                Console.WriteLine($"{Descriptor.Name}: {server}");
                foreach (PsrContainerType type in new[] { PsrContainerType.Password, PsrContainerType.Form, PsrContainerType.Document })
                {
                    // The list query needs the filter for its type, so the filter is fetched
                    // first.
                    var filter = api.ContainerManager.GetContainerListFilter(type, true).GetAwaiter().GetResult();
                    var containers = api.ContainerManager.GetContainerList(type, filter).GetAwaiter().GetResult().ToArray();
                    Console.WriteLine($"  {type}: {containers.Length}");
                    foreach (PsrContainer container in containers)
                    {
                        Console.WriteLine($"    {container.Name}" + (string.IsNullOrEmpty(container.Description) ? string.Empty : " - " + container.Description));
                    }
                }

                // Logout is reached only when every listing succeeded.
                api.Logout().GetAwaiter().GetResult();
                // With no process, the result counts as closed only once it is marked closed.
                return CreateResult(connection, mode);
            }
            catch (Exception e)
            {
                LogManager.LogError(e);
                UIService.ShowErrorMessage(MsgResources.ErrorUnableToEstablishTheConnectionPleaseMakeSureYourConnectionSettingsAreValid + Environment.NewLine + e.Message);
                return null;
            }
        }

        private static void AskMultiFactor(PsrMultiFactorAuthenticationRequest request)
        {
            foreach (var field in request.RequiredFields)
            {
                // Every required field gets its own prompt that shows the request's display name,
                // so the user answers once per field.
                field.Value = UIService.ShowLoginPassword(request.DisplayName);
            }
        }
    }
}
