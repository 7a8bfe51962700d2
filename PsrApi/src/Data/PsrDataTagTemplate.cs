/*
 * Describes tags to apply to a target: the target and its data type, the template group the
 * template belongs to, and the tags themselves.
 */
using PsrApi.Data.Enums;
using System;
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrDataTagTemplate
    {
        public Guid DataId { get; set; }
        public PsrData Data { get; set; }

        /// <summary>
        /// Holds tag ids only; unlike the other references here, there is no paired navigation
        /// property.
        /// </summary>
        public List<Guid> TagIds { get; set; }

        public Guid TargetId { get; set; }
        public PsrData Target { get; set; }

        public PsrEntityObjectType? DataType { get; set; }

        public Guid TemplateGroupId { get; set; }
        public PsrTemplateGroup TemplateGroup { get; set; }
    }
}
