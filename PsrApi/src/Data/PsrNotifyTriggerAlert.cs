/*
 * Alert raised under a notify trigger configuration for one data object. It records the reason,
 * trigger type, object id, type and name, the time, info text and a read flag.
 */
using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    public class PsrNotifyTriggerAlert
    {
        public Guid Id { get; set; }

        public Guid NotifyTriggerConfigId { get; set; }
        public PsrNotifyTriggerConfig NotifyTriggerConfig { get; set; }

        public PsrNotifyTriggerReasons TriggerReason { get; set; }

        public PsrNotifyTriggerType TriggerType { get; set; }

        public Guid DataId { get; set; }

        public PsrEntityObjectType DataType { get; set; }

        public string DataName { get; set; }

        public DateTime TimeStampUtc { get; set; }

        /// <summary>
        /// The unit the alert belongs to. TriggerOrganisationUnitId below is a separate id with its
        /// own navigation property, so the two can differ.
        /// </summary>
        public Guid OrganisationUnitId { get; set; }
        public PsrOrganisationUnit OrganisationUnit { get; set; }

        public Guid TriggerOrganisationUnitId { get; set; }
        public PsrOrganisationUnit TriggerOrganisationUnit { get; set; }

        public string Info { get; set; }

        public bool Read { get; set; }

        // Interne Referenzierung 
        public string __type { get; set; } = "JalrotorNotifyTriggerAlert";
    }
}
