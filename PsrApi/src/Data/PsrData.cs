using PsrApi.Data.Enums;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace PsrApi.Data
{
    public abstract class PsrData
    {

        /// <summary>
        /// Shared base for every stored entity; subclasses supply type, display name and search
        /// filter.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// timestamp last changed, it represent the data under this guid in change order, all bind creations and data changes
        /// </summary>
        public DateTime TimeStampUtc { get; set; }

        /// <summary>
        /// timestamp is the data valid from this data, for a filter based on this data valid guid
        /// </summary>
        public DateTime? ValidTimeStampUtc { get; set; }

        public PsrOrganisationUnit ChangedOrganisationUnit { get; set; }
        public Guid? ChangedOrganisationUnitId { get; set; }

        // if null = not encrypted

        public byte[] PublicKey { get; set; }
        public PsrDataStates DataStates { get; set; }

        public List<PsrDataBinding> ParentDataBindings { get; set; }

        public List<PsrDataBinding> ChildDataBindings { get; set; }

        /// <summary>
        /// the list of granularly granted rights: legitimate, rights and timeframes
        /// </summary>
        public List<PsrDataRight> DataRights { get; set; }

        public List<PsrDataTag> DataTags { get; set; }

        public List<PsrLogbook> LogbookEntries { get; set; }

        public bool IsFavorite { get; set; }

        public bool HasTrigger { get; set; }
        public bool HasTriggerAlert { get; set; }

        public abstract PsrEntityObjectType DataType();
        public abstract string DataName();

        /// <summary>
        /// Currently identical to DataName.
        /// </summary>
        internal string ExtendedDataName()
        {
            return this.DataName();
        }
        /// <summary>
        /// Returned expression casts d to the concrete type; using it on another PsrData type
        /// yields a null reference.
        /// </summary>
        public abstract Expression<Func<T, bool>> ContentSearchExpression<T>(string search, bool exactSearch) where T: PsrData;

    }
}
