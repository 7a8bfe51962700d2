/*
 * Configures which events an organisation unit forwards and how. It filters on event source, trace
 * categories and minimum escalation level, and on notify trigger data types and reasons. The
 * forwarding type's settings travel as one string.
 */
using PsrApi.Data.Enums;
using System;
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrForwardingRule
    {
        public Guid Id { get; set; }

        public string DescriptiveName { get; set; }

        public Guid OrganisationUnitId { get; set; }

        public PsrEventSources Source { get; set; }

        public DateTime TimeStampUtc { get; set; }

        public PsrTraceCategories PsrTraceCategories { get; set; }

        public PsrEscalationLevels PsrTraceMinimumEscalationLevel { get; set; }

        public List<PsrEntityObjectType> NotifyTriggerDataTypes { get; set; }

        public PsrNotifyTriggerReasons NotifyTriggerReasons { get; set; }

        /// <summary>
        /// Typed as PsrNotifyTriggerType, the same enum that PsrNotifyTrigger.TriggerType uses.
        /// </summary>
        public PsrNotifyTriggerType NotifyTriggerMinimumEscalationLevel { get; set; }

        public PsrForwardingTypes ForwardingType { get; set; }

        public string ForwardingParameters { get; set; }
    }
}
