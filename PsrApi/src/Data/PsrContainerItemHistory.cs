using System;

namespace PsrApi.Data
{
    /// <summary>
    /// Encapsulates the container item look historically, i.e. without new values added after,
    /// - the item itself, and values as as it was from a previous point in time
    /// - the binding itself
    /// - and a reference to CompareItemId, which can be used to compare from previous to this historic point in time
    /// </summary>
    public class PsrContainerItemHistory
    {
        public PsrContainerItem ContainerItem { get; set; }
        public PsrDataBinding Binding { get;set; }
        /// <summary>
        /// Id of the item version to compare against this historic one.
        /// </summary>
        public Guid CompareItemId { get; set; }

        public string __type { get; set; } = "ContainerItemHistoryBinding";
    }
}
