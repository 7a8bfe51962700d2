using System.Collections.Generic;

namespace PsrApi.Data
{
    /// <summary>
    /// Encapsulates the container history state as at specific point of time
    /// </summary>
    public class PsrContainerHistory
    {
        /// <summary>
        /// Snapshot of the container at one point in time, with item bindings from the same moment.
        /// </summary>
        public PsrContainer Container { get;set; }
        public List<PsrContainerItemHistory> ItemHistoryBindings { get; set; }
        public string __type { get; set; } = "ContainerHistory";
    }
}
