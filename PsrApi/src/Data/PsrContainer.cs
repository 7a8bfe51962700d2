/*
 * Models a container of typed items, such as a credential, form or document, and derives from it
 * an entity type, a display name and search predicates. DataType and DataName branch on
 * ContainerType, and credentials take their name from their items. ContentSearchExpressionByField
 * builds an expression that, for credentials, matches readable, active, non-password items by
 * value and optional field name, and for other types matches the container Name. The plain
 * ContentSearchExpression override delegates to it.
 */
using Newtonsoft.Json;
using PsrApi.Data.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace PsrApi.Data
{
    /// <summary>
    /// entries (such as a password database file, or rows in a database schema); each entry may be of a specified variety
    /// </summary>
    public class PsrContainer : PsrData
    {
        public string Name { get; set; }
        public string Description { get; set; }

        public Guid? BaseContainerId { get; set; }
        public PsrContainer BaseContainer { get; set; }

        public List<PsrContainerItem> Items { get; set; }

        public Guid? DocumentDataId { get; set; }
        public PsrDocumentData DocumentData { get; set; }
        public string DocumentPath { get; set; }
        public string DocumentType { get; set; }
        public long DocumentSize { get; set; }
        public string DocumentMeta { get; set; }
        public string DocumentParams { get; set; }
        public int DocumentCacheDeleteTime { get; set; }

        public PsrContainerType ContainerType { get; set; }
        public string ContainerInfoConfig { get; set; }
        public PsrContainerInfo Info { get; set; }

        public int ContainerQuality { get; set; }
        public PsrCredentialCheck CredentialCheck { get; set; }

        public string __type { get; set; } = "JalrotorContainer";

        public override PsrEntityObjectType DataType()
        {
            // Form maps to the formular type and Document to the document type; every other
            // container type, credentials included, falls through to the password type.
            if (ContainerType == PsrContainerType.Form)
                return PsrEntityObjectType.EntityObjectTypeFormular;
            if (ContainerType == PsrContainerType.Document)
                return PsrEntityObjectType.EntityObjectTypeDocument;

            return PsrEntityObjectType.EntityObjectTypePassword;
        }

        /// <summary>
        /// Trying to determine the Name of the specific Type
        /// Hardcoded for Formtype and Documenttype
        /// For credentials we use field 'Name' or as fallback the first field with Type Text
        /// </summary>
        /// <returns>the name, as in displayed in tree view</returns>
        public override string DataName()
        {
            switch (ContainerType)
            {
                case PsrContainerType.Form:
                case PsrContainerType.Document:
                    var text = Name;
                    return text;

                case PsrContainerType.Credential:
                    if (Items != null)
                    {
                        // Looks for an item named exactly "Name" (ordinal, case-sensitive
                        // comparison) and takes the first match's Value, or null if there is none.
                        var caption = Items.Where(f => string.Equals(f.Name, "Name")).Select(field => field.Value).FirstOrDefault();

                        //if first field is empty, or even does not exist, find the first text field
                        if (string.IsNullOrEmpty(caption))
                        {
                            // The fallback takes the first text item in list order even if its
                            // value is empty, so an empty text item named "Name" listed first
                            // still yields an empty caption; with no text items the result is
                            // null.
                            caption = Items.Where(field => field.ContainerItemType == PsrContainerItemType.ContainerItemText)
                                .Select(field => field.Value).FirstOrDefault();
                        }

                        return caption;
                    }

                    // Credentials with a null item list, like any type not handled above, end with
                    // an empty string.
                    break;
            }

            return string.Empty;
        }

        public override Expression<Func<T, bool>> ContentSearchExpression<T>(string search, bool exactSearch)

        {
            // Passes an empty field name, Guid.Empty as caller and an empty role list, so the
            // field filter is off and no role can match.
            return this.ContentSearchExpressionByField<T>(search, exactSearch, "", Guid.Empty, new List<Guid>());
        }

        public Expression<Func<T, bool>> ContentSearchExpressionByField<T>(string search, bool exactSearch, string field, Guid legitimateId, List<Guid> roles) 
        {
            Guid? parsedGuid;
            // A field such as "<guid>|A|B" carries an id prefix: if the text before the first '|'
            // parses as a Guid, field becomes "A|B". Otherwise new Guid throws, the catch sets
            // parsedGuid to null, and the split parts are joined back, leaving field unchanged.
            if (field?.Contains("|") == true)
            {
                // invalid guid are also valid forms, which then behave the usual way
                var splitfield = field.Split('|');
                try
                {
                    var id = new System.Guid(splitfield[0]);
                    parsedGuid = id;
                }
                catch
                {
                    parsedGuid = null;
                }
                if (parsedGuid != null)
                    field = string.Join("|", splitfield.Skip(1));
                else
                    field = string.Join("|", splitfield);
            }

            // The branch depends on this instance's ContainerType, not on the objects the
            // predicate is later applied to; each predicate casts its argument to PsrContainer.
            if (ContainerType == PsrContainerType.Credential)
            {
                //container search for every container, credentials have items
                if (exactSearch)
                {
                    // An item matches when at least one of its rights includes the read flag, lies
                    // within its optional validity window (null ends are open), and belongs to the
                    // empty id, the caller or a role; its Value must equal the search, it must be
                    // active, and password or password memo items never match.
                    return d => (d as PsrContainer).Items.Any(i =>
                                ((i.DataRights.Any(r => (r.Rights & PsrRights.RightRead) ==
                                                        PsrRights.RightRead
                                                        && (r.ValidFromUtc == null ||
                                                            r.ValidFromUtc <= DateTime.UtcNow)
                                                        && (r.ValidToUtc == null ||
                                                            r.ValidToUtc >= DateTime.UtcNow)
                                                        && (r.LegitimateId == Guid.Empty ||
                                                            r.LegitimateId == legitimateId ||
                                                            roles.Contains(r.LegitimateId)))))
                                && i.Value == search
                                && (string.IsNullOrEmpty(field) || i.Name == field)
                                && i.DataStates == PsrDataStates.StateActive
                                && i.ContainerItemType != PsrContainerItemType.ContainerItemPassword &&
                                i.ContainerItemType != PsrContainerItemType.ContainerItemPasswordMemo
                                );
                }
                else
                {
                    // Same rights, field, state and type checks as the exact case, but the value
                    // test is a substring match on Value or on the string form of ValueInt or
                    // ValueDecimal, so searching "12" matches an int value of 512.
                    return d => (d as PsrContainer).Items.Any(
                                i => ((i.DataRights.Any(r => (r.Rights & PsrRights.RightRead) ==
                                                             PsrRights.RightRead
                                                             && (r.ValidFromUtc == null ||
                                                                 r.ValidFromUtc <= DateTime.UtcNow)
                                                             && (r.ValidToUtc == null ||
                                                                 r.ValidToUtc >= DateTime.UtcNow)
                                                             && (r.LegitimateId == Guid.Empty ||
                                                                 r.LegitimateId == legitimateId ||
                                                                 roles.Contains(r.LegitimateId)))))

                                     && (i.Value.Contains(search) ||
                                         i.ValueInt.ToString().Contains(search) ||
                                         i.ValueDecimal.ToString().Contains(search))
                                     && (string.IsNullOrEmpty(field) || i.Name == field)
                                     && i.DataStates == PsrDataStates.StateActive
                                     && i.ContainerItemType != PsrContainerItemType.ContainerItemPassword &&
                                     i.ContainerItemType != PsrContainerItemType.ContainerItemPasswordMemo
                                );
                }
            }

            // Non-credential containers are matched only on Name, by equality or substring.
            if (exactSearch)
            {
                return d => (d as PsrContainer).Name == search;
            }

            return d => (d as PsrContainer).Name.Contains(search);
        }
    }
}
