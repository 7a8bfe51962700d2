/*
 * Links a child data entry to its parent, each given by id, entity type and optional loaded
 * object; PsrData keeps these in parent and child binding lists.
 */
using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    /// <summary>
    /// represents possible data hierarchy an entity can have
    /// </summary>
    public class PsrDataBinding
    {
        public Guid DataId { get; set; }
        public PsrEntityObjectType DataType { get; set; }
        public PsrData Data { get; set; }

        public Guid ParentDataId { get; set; }
        public PsrEntityObjectType ParentDataType { get; set; }
        public PsrData ParentData { get; set; }

        public string __type { get; set; } = "JalrotorDataBinding";

    }
}
