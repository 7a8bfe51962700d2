using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Serials kept by data sources. Licences are issued by the vendor's licence service, which
    /// this build cannot reach, and none is made here: no data source holds a serial, so the
    /// registration checks that follow run unregistered.
    /// </summary>
    public static class LicenseManager
    {
        /// <summary>No data source of this build carries a licence.</summary>
        public static bool IsDataSourceLicensed => false;

        /// <summary>The serial the data source keeps for the product: none.</summary>
        public static string GetSerial(ConnectionEngine engine, string product)
        {
            LogManager.LogInfo($"No licence is kept in the data source for {product}.");
            return null;
        }

        /// <summary>The serial assigned to the user for the product: none.</summary>
        public static string GetUserSerial(object user, string product)
        {
            LogManager.LogInfo($"No licence is assigned to the user for {product}.");
            return null;
        }
    }
}
