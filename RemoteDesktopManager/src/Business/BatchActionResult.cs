namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The outcome of a batch action on one entry.</summary>
    public class BatchActionResult
    {
        public System.Guid ConnectionId { get; set; }

        public BatchActionResultStatus Status { get; set; }

        public string Message { get; set; }
    }
}
