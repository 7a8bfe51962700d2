/*
 * Groups right templates and tag templates under one target object and data type. Parent points to
 * the same type, so targets can chain into a hierarchy.
 */
using PsrApi.Data.Enums;
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrDataRightTemplateTarget
    {
        public PsrData Target { get; set; }

        public PsrEntityObjectType? DataType { get; set; }

        public PsrDataRightTemplateTarget Parent { get; set; }

        public IEnumerable<PsrDataRightTemplate> Templates { get; set; }

        public IEnumerable<PsrDataTagTemplate> TagTemplates { get; set; }
    }
}
