using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    /// <summary>
    /// One operation of a BatchUpdateRights call; ItemType says which fields count.
    /// </summary>
    public class PsrBatchRightItem
    {
        public PsrBatchRightItemType ItemType { get; set; }
        public Guid DataId { get; set; }
        public Guid LegitimateId { get; set; }
        public PsrRights Rights { get; set; }
        public byte[] RightKey { get; set; }
        public bool OwnerRight { get; set; }
        public bool SecuredData { get; set; }
        public Guid? SealId { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
    }
}
