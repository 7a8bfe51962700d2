/*
 * Represents one named field of a container: a value in one of several typed slots, validation
 * settings such as length bounds, allowed characters and a regex, and links to its container, base
 * item and policy. It reports the container-item entity type, uses Name as its display name and
 * searches only by Name.
 */
using Newtonsoft.Json;
using PsrApi.Data.Enums;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace PsrApi.Data
{
    /// <summary>
    /// a pair of keywords (unique category/name) and the value for that / field
    /// </summary>
    public class PsrContainerItem : PsrData
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public PsrContainerItemDescHighlight ContainerItemDescHighlightType { get; set; }

        public string Value { get; set; }
        public DateTime? ValueDateUtc { get; set; }  //e.g. date value of type datum
        public bool? ValueBool { get; set; }         //e.g. boolean value of type boolean    
        /// <summary>
        /// The container's substring search also matches the string form of ValueInt and
        /// ValueDecimal.
        /// </summary>
        public int? ValueInt { get; set; }           //e.g. int value of type int 
        public decimal? ValueDecimal { get; set; }   //e.g. decimal value of type decimal
        public string ValueHash { get; set; }

        public bool Mandatory { get; set; }
        public int Position { get; set; }
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        public string AllowedChars { get; set; }
        public string Regex { get; set; }
        public int Quality { get; set; } //Qualität des Inhaltes wird separat ausgewertet
        public bool AllowOnlyGeneratedPasswords { get; set; }
        public bool SecretValueRequiredReason { get; set; }
        
        public PsrPolicy Policy { get; set; }
        public Guid? PolicyId { get; set; }

        /// <summary>
        /// Non-nullable id of the owning container, kept alongside the Container reference.
        /// </summary>
        public Guid ContainerId { get; set; }
        public PsrContainer Container { get; set; }

        public Guid? BaseContainerItemId { get; set; }
        public PsrContainerItem BaseContainerItem { get; set; }

        public PsrContainerItemType ContainerItemType { get; set; }

        public bool CheckPolicy { get; set; }

        /// <summary>
        /// True for the password and password memo types, the same two types the container content
        /// search excludes.
        /// </summary>
        public bool IsPasswordItem()
        {
            return ContainerItemType == PsrContainerItemType.ContainerItemPassword ||
                   ContainerItemType == PsrContainerItemType.ContainerItemPasswordMemo;
        }

        public List<string> ListItems { get; set; }

        public bool NoPermission { get; set; }

        /// <summary>
        /// [JsonIgnore] leaves this value out when Newtonsoft serializes the item.
        /// </summary>
        [JsonIgnore]
        public string PlainTextValue { get; set; }

        public string __type { get; set; } = "JalrotorContainerItem";

        public override PsrEntityObjectType DataType() 
        {
            return PsrEntityObjectType.EntityObjectTypeContainerItem;
        }

        public override string DataName()
        {
            return Name;
        }

        /// <summary>
        /// Matches on the item Name only, never its Value; exact mode compares with ==, otherwise
        /// Name must contain the search text.
        /// </summary>
        public override Expression<Func<T, bool>> ContentSearchExpression<T>(string search, bool exactSearch)

        {
            if (exactSearch)
            {
                return d => (d as PsrContainerItem).Name == search;
            }

            return d => (d as PsrContainerItem).Name.Contains(search);
        }
    }
}
