/*
 * Defines credential storage by target name (read, write, delete, existence check) and a listing
 * of available entries. It also resolves credentials from a CredentialsConnection or a Connection.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EntryNextAction;
using Daldevel.Utils;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered CredentialService.
    /// </summary>
    public interface ICredentialService : IService
    {
        void Delete(string targetName);
        ICredentialEntry[] GetAvailableEntries();
        /// <summary>
        /// Read returns success as a bool and hands back user and password through out parameters,
        /// which the implementation must assign even when it returns false.
        /// </summary>
        bool Read(string target, out string user, out string password);
        IResolvedAuthAnvilResult ResolveAuthAnvil(CredentialsConnection credentialConnection);
        /// <summary>
        /// All six out parameters are assigned on every return path; callers read them after
        /// checking the bool result.
        /// </summary>
        bool ResolvePamCredentials(Connection connection, out string username, out string password, out string domain, out bool canUseInsecure, out bool canUsePassword, out bool canViewPassword);
        bool TargetNameExists(string targetName);
        bool Write(string target, string user, string password, string comment);
    }
}

