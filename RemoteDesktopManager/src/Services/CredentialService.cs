/*
 * Resolves PAM credentials for a connection, but only when the current data source is an
 * RDMSConnectionDataSource. PAMManager runs the checkout flow using that data source's callbacks.
 * When the flow says to open a session, the brokered username, domain and password are read back
 * through the out parameters.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EntryNextAction;
using Daldevel.Utils;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class CredentialService : ICredentialService
    {
        public string ServiceName => nameof(CredentialService);

        public void Delete(string targetName)
        {
            throw new NotImplementedException();
        }

        public ICredentialEntry[] GetAvailableEntries()
        {
            throw new NotImplementedException();
        }

        public bool Read(string target, out string user, out string password)
        {
            throw new NotImplementedException();
        }

        public IResolvedAuthAnvilResult ResolveAuthAnvil(CredentialsConnection credentialConnection)
        {
            return new ResolvedAuthAnvilResult { Result = false };
        }

        /// <summary>
        /// Returns true only when the checkout ends in OpenSession; every false return leaves the
        /// outputs null and the flags false.
        /// </summary>
        public bool ResolvePamCredentials(Connection connection, out string username, out string password,
            out string domain, out bool canUseInsecure, out bool canUsePassword, out bool canViewPassword)
        {
            // Out parameters must be assigned before any return, and setting them here gives the
            // early exit below defined values.
            username = null;
            domain = null;
            password = null;
            canUseInsecure = false;
            canViewPassword = false;
            canUsePassword = false;

            // The as cast gives null when the data source is not an RDMSConnectionDataSource,
            // which alone brokers PAM credentials: nothing is resolved then.
            var ds = DataSourceManager.DataSource as Business.DataSources.RDMSConnectionDataSource;
            if (ds == null) return false;
            // The stored ID is turned into a Guid, and the data source's next-action and checkout
            // methods are passed as delegates so PAMManager can call back into it. The ?. chain
            // passes a null user ID when the engine or user is missing, instead of throwing.
            var entryNextAction = PAMManager.HandleCheckoutProcess(connection.PamCredentialID.ToGuid(), ds.GetPamNextAction,
                ds.CheckoutPamCredential, ds.Engine?.User?.ID, EngineCurrencyManager.DataSourceEngine.DataSourceSettings);

            // A null result, or any action other than OpenSession, falls through to false with the
            // cleared outputs.
            if (entryNextAction != null && entryNextAction.NextAction == EntryAction.OpenSession)
            {
                // If this lookup returns null, username and domain stay null, the password is not
                // fetched and both read flags end false, yet the method still returns true.
                var pam = ds.GetPamCredentialsForBrokeringById(entryNextAction.CredentialID.ToString(), false);
                username = pam?.Username;
                domain = pam?.Domain;
                // The password is only requested when pam is non-null, and FromSecureString turns
                // it into a plain string.
                password = pam == null ? null : ds.GetPamPassword(entryNextAction.CredentialID.ToString()).FromSecureString();
                // canUseInsecure and canViewPassword both come from the same CanReadSensitiveData
                // flag.
                canUseInsecure = pam?.CanReadSensitiveData ?? false;
                canViewPassword = pam?.CanReadSensitiveData ?? false;
                canUsePassword = pam != null;
                return true;
            }

            return false;
        }

        public bool TargetNameExists(string targetName)
        {
            throw new NotImplementedException();
        }

        public bool Write(string target, string user, string password, string comment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Plain property holder for IResolvedAuthAnvilResult; ResolveAuthAnvil sets only Result,
        /// so the string properties stay null.
        /// </summary>
        private class ResolvedAuthAnvilResult : IResolvedAuthAnvilResult
        {
            public string Domain { get; set; }

            public string Password { get; set; }

            public bool Result { get; set; }

            public string UserName { get; set; }
        }
    }
}
