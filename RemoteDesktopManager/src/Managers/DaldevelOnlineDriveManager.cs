/*
 * Manages a login session with a remote drive service and lists the drive data sources it offers.
 * A web client is created lazily through CloudManager and cached in webProxy, and IsLogged records
 * whether login succeeded. GetDriveDataSources logs in on demand, and Login turns each login
 * result into either the client or null. Logoff clears IsLogged and resets the client, and Dispose
 * drops the cached client so the next access builds a new one.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Managers
{

    public class DaldevelOnlineDriveManager : IDisposable, ICloudDataSource
    {
        /// <summary>
        /// Null until WebProxy first runs, after Dispose, or after a failed login in
        /// GetDriveDataSources.
        /// </summary>
        private IRDMOClient webProxy;
        private readonly string initialUsername;

        public DaldevelOnlineDriveManager(string initialUsername, string serverUrl, bool alwaysAskForPassword, string applicationPassword)
        {
            this.initialUsername = initialUsername;
            Server = serverUrl;
            AlwaysAskForPassword = alwaysAskForPassword;
            ApplicationPassword = applicationPassword;
        }

        public bool AlwaysAskForPassword { get; private set; }

        public string ApplicationPassword { get; private set; }

        public bool IsLogged { get; private set; }

        public bool RequiresCloudAuthentication => true;

        public string Server { get; private set; }

        /// <summary>
        /// Null while no client has been created.
        /// </summary>
        public string UserName => webProxy?.Email;

        /// <summary>
        /// Creates the client on first use and caches it, so later calls share one client.
        /// </summary>
        private IRDMOClient WebProxy => 
            webProxy ?? (webProxy = CloudManager.CreateWebClient(this, this.initialUsername));

        public void Dispose()
        {
            webProxy = null;
        }


        public RDMODriveDataSourceInfo[] GetDriveDataSources()
        {
            if (!IsLogged)
            {
                // A failed login stores null here, so the check below returns an empty array and
                // the next call builds a new client.
                webProxy = Login(true, BusinessResources.DataSourceType_DOD);
            }

            if (webProxy == null)
            {
                return Array.Empty<RDMODriveDataSourceInfo>();
            }

            return webProxy.GetDriveDataSources();
        }

        public IRDMOClient Login(bool forcePrompt, string source)
        {
            // With no server, returns before any client is created.
            if (string.IsNullOrEmpty(Server))
                return null;

            var client = WebProxy;
            // Cleared on every attempt so an earlier cancel does not carry over.
            client.UserCanceled = false;

            // When already logged in, returns the cached client without contacting the server.
            if (IsLogged)
                return client;
            RDMOLoginEntity entity = Login(client, forcePrompt, source);

            RDMOManager.ProcessMessages(entity);

            // A null entity matches no case and falls through to the generic credentials message
            // below. Success and TryGenerateKeyPair both count as logged in. UserCanceled,
            // ApplicationPasswordExpired and ErrorInvalidCredential return null without showing a
            // message.
            switch (entity?.Result)
            {
                case RDMOLoginResult.Success:
                case RDMOLoginResult.TryGenerateKeyPair:
                    IsLogged = true;
                    return client;
                case RDMOLoginResult.UserCanceled:
                    return null;
                case RDMOLoginResult.ApplicationPasswordExpired:
                    return null;
                case RDMOLoginResult.NotOpened:
                    UIService.ShowErrorMessage(MsgResources.TheCurrentDataSourceSubscriptionIsInvalid, false);
                    return null;
                case RDMOLoginResult.ErrorInvalidCredential:
                    return null;
                case RDMOLoginResult.UserDisabled:
                    UIService.ShowErrorMessage(MsgResources.TheUserIsDisabled, false);
                    return null;
                case RDMOLoginResult.UserLocked:
                    UIService.ShowErrorMessage(MsgResources.TheUserIsLocked, false);
                    return null;
                case RDMOLoginResult.UserNotFound:
                    UIService.ShowErrorMessage(MsgResources.TheUserIsNotFound, false);
                    return null;
                case RDMOLoginResult.UserNotApproved:
                    UIService.ShowErrorMessage(MsgResources.TheUserIsNotApproved, false);
                    return null;
                case RDMOLoginResult.NotFound:
                    UIService.ShowErrorMessage(MsgResources.InvalidOrDeletedDataSource, false);
                    return null;
            }

            UIService.ShowErrorMessage(MsgResources.InvalidUserNameOrPasswordPleaseVerifyYourCredentials, false);
            return null;
        }

        public void Logoff(bool resetCredentials = true, bool applicationClosing = false)
        {
            // Clearing IsLogged makes the next Login authenticate again. WebProxy builds a fresh
            // client first if Dispose had dropped it.
            IsLogged = false;
            WebProxy.ResetWebClient();
        }

        void ICloudDataSource.Login()
        {
            // Logs in without forcing a prompt and with no source, and discards the returned
            // client.
            this.Login(false, null);
        }

        private RDMOLoginEntity Login(IRDMOClient client, bool forcePrompt, string source)
        {
            // The using block disposes the progress indicator even if the login call throws.
            using (new WaitProgressHandler(MsgResources.ConnectingToRemoteDesktopManagerOnline, 500))
            {
                // Passes null as the second argument and sends the stored username and application
                // password.
                return client.Login(initialUsername, null, forcePrompt, source, ApplicationPassword);
            }
        }
    }
}
