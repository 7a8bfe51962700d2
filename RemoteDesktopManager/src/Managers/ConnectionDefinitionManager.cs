using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>What kind of item an entry is.</summary>
    public static class ConnectionDefinitionManager
    {
        public static bool IsDocumentType(Connection connection)
        {
            return connection != null && connection.ConnectionType == ConnectionType.Document;
        }

        /// <summary>A folder; includeVirtual also counts the folders that only exist as a path of other entries.</summary>
        public static bool IsGroupType(Connection connection, bool includeVirtual = true)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group)
                return false;

            return includeVirtual || !(bool)connection.GroupDetails.IsVirtual;
        }

        /// <summary>A credential entry; includeData also counts the data entries that hold credentials.</summary>
        public static bool IsCredentialType(Connection connection, bool includeData = true)
        {
            if (connection == null)
                return false;

            return connection.ConnectionType == ConnectionType.Credential
                || connection.ConnectionType == ConnectionType.IndependentCredential
                || (includeData && connection.ConnectionType == ConnectionType.DataEntry);
        }
    }
}
