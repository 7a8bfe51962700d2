using System;

namespace Daldevel.Hub.Interoperability.Attributes
{
    /// <summary>
    /// Key under which an entry type is stored in the Hub.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EntryDefinitionKeyAttribute : Attribute
    {
        public string EntryDefinitionKey { get; set; }
    }
}
