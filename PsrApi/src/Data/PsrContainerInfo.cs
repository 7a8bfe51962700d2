using PsrApi.Data.Enums;
using System;
using System.Collections.Generic;

namespace PsrApi.Data
{

    public class PsrContainerInfo
    {
        /// <summary>
        /// Display-only summary built for an overview; ContainerInfoFields is rendered row by row.
        /// </summary>
        public string BaseContainerName { get; set; }
        public string ContainerName { get; set; }
        public string ContainerInfo { get; set; }
        public List<PsrContainerInfoField> ContainerInfoFields { get; set; }
        public string __type { get; set; } = "JalrotorContainerInfo";
    }

    /// <summary>
    /// One displayed field in a container info overview
    /// </summary>
    public class PsrContainerInfoField
    {
        public PsrContainerInfoFieldType FieldType { get; set; }
        /// <summary>
        /// Description text for the row/field.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// actual content for the field, will be formatted accordingly
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// would be null, if not filled
        /// </summary>
        public DateTime? ValueDateUtc { get; set; }
        /// <summary>
        /// Container the field row belongs to.
        /// </summary>
        public Guid ContainerId { get; set; }

        public string __type { get; set; } = "JalrotorContainerInfoField";
    }

}
