namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Builds the diagnostic report added to error reports.
    /// </summary>
    public interface IDiagnosticService
    {
        string CreateDiagnosticReport();
    }

    /// <summary>
    /// Static entry to the registered IDiagnosticService.
    /// </summary>
    public static class DiagnosticService
    {
        private static IDiagnosticService Service => ServiceRegistry.Get<IDiagnosticService>();

        public static string CreateDiagnosticReport()
        {
            return Service.CreateDiagnosticReport();
        }
    }
}
