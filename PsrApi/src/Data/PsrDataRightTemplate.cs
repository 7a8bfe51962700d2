using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    /// <summary>
    /// Template for one right that is applied to a target. Each Id property is paired with the
    /// object of the same name.
    /// </summary>
    public class PsrDataRightTemplate
    {
        public Guid DataId { get; set; }

        public PsrData Data { get; set; }

        public Guid LegitimateId { get; set; }

        public PsrData Legitimate { get; set; }

        public PsrEntityObjectType? DataType { get; set; }

        public PsrRights Rights { get; set; }

        /// <summary>
        /// Gibt an ob das Recht die Rechte des Besitzerts oder anderer einstellt
        /// false = WorldRight
        /// </summary>
        public bool OwnerRight { get; set; }

        /// <summary>
        /// Id of the data the template applies to; Target holds the loaded object.
        /// </summary>
        public Guid TargetId { get; set; }

        public PsrData Target { get; set; }

        public Guid TemplateGroupId { get; set; }

        public PsrTemplateGroup TemplateGroup { get; set; }
    }
}
