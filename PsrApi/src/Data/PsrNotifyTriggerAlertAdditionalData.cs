/*
 * Extra data object attached to a notify trigger alert, linked only by NotifyTriggerAlertId with
 * no navigation property, and identified by id, name and type.
 */
using System;
using PsrApi.Data.Enums;

namespace PsrApi.Data
{
    public class PsrNotifyTriggerAlertAdditionalData
    {
        public Guid Id { get; set; }

        public Guid NotifyTriggerAlertId { get; set; }

        public Guid DataId { get; set; }

        public string DataName { get; set; }

        public PsrEntityObjectType DataType { get; set; }

        // Interne Referenzierung 
        public string __type { get; set; } = "PsrNotifyTriggerAlertAdditionalData";
    }
}
