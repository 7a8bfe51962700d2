using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Private keys kept in entries.</summary>
    public static class PrivateKeyManager
    {
        /// <summary>The private key the entry holds (a credential entry's, or the key of another kind of entry), its secrets resolved.</summary>
        public static DataPrivateKey ResolvePrivateKey(Connection connection)
        {
            if (connection == null)
                return null;

            Kernel.ActionService.ResolvePasswords(connection);
            return ConnectionTypeManager.GetPrivateKey(connection, true);
        }
    }
}
