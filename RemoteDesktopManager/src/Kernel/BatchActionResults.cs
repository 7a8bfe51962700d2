using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>The results of one batch action run over several entries, shown once at its end.</summary>
    public class BatchActionResults : List<BatchActionResult>
    {
        public BatchActionResults()
        {
        }

        public BatchActionResults(IEnumerable<BatchActionResult> results)
            : base(results.Where(r => r != null))
        {
        }

        public int SuccessCount => this.Count(r => r.Status == BatchActionResultStatus.Success);

        public int FailedCount => this.Count(r => r.Status != BatchActionResultStatus.Success);
    }
}
