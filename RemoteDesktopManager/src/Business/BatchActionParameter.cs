using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>What a batch action's setup gathered, handed to each Execute.</summary>
    public class BatchActionParameter
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();
    }
}
