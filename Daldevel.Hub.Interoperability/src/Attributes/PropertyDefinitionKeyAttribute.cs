using System;

namespace Daldevel.Hub.Interoperability.Attributes
{
    /// <summary>
    /// Key under which a setting is stored in an entry's properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyDefinitionKeyAttribute : Attribute
    {
        public string PropertyDefinitionKey { get; set; }
    }
}
