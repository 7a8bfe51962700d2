/*
 * Grants one legitimate a combination of rights flags on one data entry, optionally bounded by a
 * UTC validity window and tied to keys or a seal.
 */
using Newtonsoft.Json;
using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    public class PsrDataRight
    {
        public Guid LegitimateId { get; set; }
        public Guid DataId { get; set; }

        /// <summary>
        /// note this is a data, not the create operation of it
        /// </summary>
        public PsrData Data { get; set; }
        public PsrData Legitimate { get; set; }
        public byte[] LegitimatePublicKey { get; set; }
        /// <summary>
        /// granted this rights
        /// </summary>
        public PsrRights Rights { get; set; }
        public byte[] RightKey { get; set; }
        public bool HasRightKey { get; set; }
        public bool OwnerRight { get; set; }
        /// <summary>
        /// A null bound leaves that end open; the container search admits a right only while
        /// ValidFromUtc &lt;= now &lt;= ValidToUtc.
        /// </summary>
        public DateTime? ValidFromUtc { get; set; }
        public DateTime? ValidToUtc { get; set; }
        public Guid? SealId { get; set; }
        public PsrSeal Seal { get; set; }
        public bool SecuredData { get; set; }

        /// <summary>
        /// [JsonIgnore] keeps this flag out of Newtonsoft serialization.
        /// </summary>
        [JsonIgnore]
        public bool IncludeDataRightKey { get; set; }

        public string __type { get; set; } = "JalrotorDataRight";
    }
}
