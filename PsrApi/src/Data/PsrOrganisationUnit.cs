/*
 * Organisation-tree entries inherit Name and its search from PsrOrganisationUnit. Each subclass
 * differs only by the entity type that DataType reports, so users, groups, roles and server keys
 * can be told apart by that value. PsrOrganisationUnitStructure pairs one unit with the list of
 * its children.
 */
using PsrApi.Data.Enums;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace PsrApi.Data
{
    /// <summary>
    /// A node of the organisation tree: users and groups.
    /// </summary>
    public class PsrOrganisationUnit : PsrData
    {
        public string Name { get; set; }

        /// <summary>
        /// The base reports Unknown. Each subclass in this file overrides it with its own entity
        /// type.
        /// </summary>
        public override PsrEntityObjectType DataType()
        {
            return PsrEntityObjectType.EntityObjectTypeUnknown;
        }

        public override string DataName()
        {
            return Name;
        }

        /// <summary>
        /// Returns an expression tree, so a query provider can translate it, with search captured
        /// as given. Exact mode compares Name with ==. Otherwise Contains matches any substring, so
        /// "adm" matches "Sysadmin".
        /// </summary>
        public override Expression<Func<T, bool>> ContentSearchExpression<T>(string search, bool exactSearch)
        {
            if (exactSearch)
            {
                return d => (d as PsrOrganisationUnit).Name == search;
            }

            return d => (d as PsrOrganisationUnit).Name.Contains(search);
        }
    }

    public class PsrOrganisationUnitUser : PsrOrganisationUnit
    {
        public override PsrEntityObjectType DataType()
        {
            return PsrEntityObjectType.EntityObjectTypeUser;
        }
    }

    public class PsrOrganisationUnitGroup : PsrOrganisationUnit
    {
        public Guid? ActiveDirectoryProfileId { get; set; }

        public override PsrEntityObjectType DataType()
        {
            return PsrEntityObjectType.EntityObjectTypeGroup;
        }
    }

    public class PsrRole : PsrOrganisationUnit
    {
        public override PsrEntityObjectType DataType()
        {
            return PsrEntityObjectType.EntityObjectTypeRole;
        }
    }

    public class PsrServerKey : PsrOrganisationUnit
    {
        public override PsrEntityObjectType DataType()
        {
            return PsrEntityObjectType.EntityObjectTypeServerKey;
        }
    }

    public class PsrOrganisationUnitStructure
    {
        public PsrOrganisationUnit OrganisationUnit { get; set; }
        public List<PsrOrganisationUnit> ChildrenOrganisationUnits { get; set; }
    }
}
