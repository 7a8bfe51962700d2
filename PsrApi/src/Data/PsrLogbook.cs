/*
 * Logbook entry recording an event on a data object: the object's id, type and name, an optional
 * organisation unit, a UTC timestamp, free info text and client details such as address, user,
 * computer name and client type.
 */
using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    public class PsrLogbook
    {
        public Guid Id { get; set; }

        public string Info { get; set; }

        public Guid DataId { get; set; }

        /// <summary>
        /// Nullable, unlike the non-nullable DataType on PsrNotifyTriggerAlert, so an entry may
        /// have no data type.
        /// </summary>
        public PsrEntityObjectType? DataType { get; set; }

        public Guid? DataActiveDirectoryProfileId { get; set; }

        public string DataName { get; set; }

        public PsrLogbookEvent LogbookEvent { get; set; }

        public DateTime TimeStampUtc { get; set; }

        public Guid? OrganisationUnitId { get; set; }
        public PsrOrganisationUnit OrganisationUnit { get; set; }

        public string ClientIpAdress { get; set; }

        public string ClientMacAdress { get; set; }

        public string ClientUser { get; set; }

        public string ClientComputerName { get; set; }

        public string ClientType { get; set; }

        // interne Behandlung
        public string __type { get; set; } = "JalrotorLogbook";
    }
}
