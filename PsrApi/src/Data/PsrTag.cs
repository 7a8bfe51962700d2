/*
 * Tag keeps only its Guid. The other classes are empty, and the enums declare no named values, so
 * each enum holds only numbers such as its default zero.
 */
using System;

namespace PsrApi.Data
{
    public class PsrTag
    {
        public Guid Id { get; set; }
    }

    public class PsrTagGlobalUsageInfo { }
    public class PsrTemplateGroup { }
    public class PsrPolicy { }
    public class PsrApplication { }
    public class PsrActiveDirectoryProfile { }
    public class PsrNotifyTriggerConfig { }
    public class PsrNotifyTriggerConfigFilterObject { }

    public enum PsrListFilterObjectBindingType { }
    public enum PsrListFilterObjectLogbookDatePeriod { }
    public enum PsrFilterOrganisationUnitType { }
    public enum PsrListFilterObjectSealType { }
    public enum PsrListFilterObjectTriggerReadType { }
}
