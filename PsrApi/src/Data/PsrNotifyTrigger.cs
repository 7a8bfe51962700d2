/*
 * Notify trigger definition made of a reason, the object types it applies to and a trigger type,
 * with a fixed __type marker.
 */
using PsrApi.Data.Enums;
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrNotifyTrigger
    {
        public PsrNotifyTriggerReasons Reason { get; set; }

        public List<PsrEntityObjectType> ObjectTypes { get; set; }

        public PsrNotifyTriggerType TriggerType { get; set; }

        public string __type { get; set; } = "JalrotorNotifyTrigger";
    }
}
