/*
 * Links one data object to one tag by id, with each id paired with its navigation property, and
 * optionally scopes the link to an organisation unit.
 */
using System;

namespace PsrApi.Data
{
    public class PsrDataTag
    {
        public Guid Id { get; set; }

        public Guid DataId { get; set; }

        public PsrData Data { get; set; }

        public Guid TagId { get; set; }

        public PsrTag Tag { get; set; }

        /// <summary>
        /// Nullable, so a tag link need not belong to any organisation unit.
        /// </summary>
        public Guid? OrganisationUnitId { get; set; }

        public PsrOrganisationUnit OrganisationUnit { get; set; }

        public string __type { get; set; } = "JalrotorDataTag";
    }
}
