using System;

namespace Daldevel.Hub.Interoperability.Common
{
    /// <summary>
    /// How the Hub shows and guards a property. The four lowest bits give the kind of the values;
    /// every other member adds a trait, and those bound to one kind include it.
    /// </summary>
    [Flags]
    public enum AssetPropertyType : long
    {
        String = 1,
        Integer = 1 << 1,
        Boolean = 1 << 2,
        Date = 1 << 3,
        Text = String | 1 << 4,
        StringMultiline = String | 1 << 5,
        MultiString = String | 1 << 6,
        MultiInteger = Integer | 1 << 6,
        MultiBoolean = Boolean | 1 << 6,
        Protected = 1 << 7,
        ProtectedString = String | Protected,
        EncryptedString = String | Protected | 1 << 8,
        Password = 1 << 9,
        Masked = 1 << 10,
        MaskedString = String | Masked,
        Port = Integer | 1 << 11,
        Flags = 1 << 12,
        Extended = 1 << 13,
        Enum = 1 << 14,
        Url = String | 1 << 15,
        Subset = 1 << 16,
        Regular = 1 << 17,
        RDPType = Integer | Enum | 1 << 18,
        ProxyType = 1 << 19,
        ProxyDnsLookup = 1 << 20,
        Host = String | 1 << 21,
        Gender = Integer | Enum | 1 << 22,
        Checkbox = Boolean | 1 << 23,
        // Names some records carry for the members above.
        string_value = String,
        @string = String,
        boolean = Boolean,
        integer = Integer,
        port = Port,
        custom4008 = Integer | Enum | 1 << 24,
        custom6003 = Integer | Enum | ProxyType,
        custom6004 = Integer | Enum | ProxyDnsLookup
    }
}
