/*
 * Converts an SSH shell connection entry between a flat set of typed C# properties and the generic
 * asset record, which carries its settings as a list of key-tagged values. Loading runs through
 * the AssetEntry constructor. It walks the stored properties and copies the first value of each
 * known key into the matching property. Saving runs through ToAsset, which starts from the base
 * record, rebuilds the credentials from Credential and emits one tagged property per setting. The
 * key strings in the switch and in ToAsset are kept in step by hand. UpdateDescription builds the
 * display text from Host and HostPort, and Encrypt and Decrypt pass straight through to
 * Credential.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;
using Daldevel.Hub.Interoperability.Attributes;

namespace Daldevel.Hub.Interoperability.Entities.Entries;

/// <summary>
/// The parameterless constructor reads this class-level key by reflection. No shown code reads the
/// property-level keys below: the loading switch and ToAsset each repeat the key strings as
/// literals. Changing one of those attributes alone therefore changes nothing that is loaded or
/// saved.
/// </summary>
[EntryDefinitionKey(EntryDefinitionKey = "!SshShell")]
public class SSHShellEntry : HubEntry
{
    /// <summary>
    /// Host is the only setting with an initializer, so a newly built entry has an empty host
    /// rather than null. Every other string setting starts as null, every long as 0 and every bool
    /// as false.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!Host")]
    public string Host { get; set; } = "";

    /// <summary>
    /// HostPort is kept as a long. Its default of 0, which stays in place when no "!HostPort" was
    /// loaded, is treated like 22 by UpdateDescription and adds no port suffix.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!HostPort")]
    public long HostPort { get; set; }

    /// <summary>
    /// AlwaysAskForPassword is only a stored flag. Neither ToAsset nor Encrypt nor Decrypt reads
    /// it, and the credential is copied in ToAsset whether it is set or not.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!AlwaysAskForPas")]
    public bool AlwaysAskForPassword { get; set; }

    /// <summary>
    /// ProxyMode, ProxyType and ProxyDnsLookup get no numeric meaning in this class. They are
    /// copied through unchanged and written back under the custom4008, custom6003 and custom6004
    /// tags respectively.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyMode")]
    public long ProxyMode { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyType")]
    public long ProxyType { get; set; }

    /// <summary>
    /// ProxyHost, ProxyUsername and ProxyExcludedHosts are each held as one string and are never
    /// split or parsed here.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyHost")]
    public string ProxyHost { get; set; }

    /// <summary>
    /// ProxyHostPort goes out with the integer tag, while HostPort uses the port tag, although both
    /// are plain longs in this class.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyHostPort")]
    public long ProxyHostPort { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyUserName")]
    public string ProxyUsername { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyPwd")]
    public string ProxyPassword { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyExcludedHo")]
    public string ProxyExcludedHosts { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyLocalHostC")]
    public bool ProxyIncludeLocaleHostConnection { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyDnsLookupT")]
    public long ProxyDnsLookup { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyTelnetComm")]
    public string ProxyCommand { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!PKData")]
    public string PrivateKeyData { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!PKPP")]
    public string PrivateKeyPassPhrase { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!PKPromptForPP")]
    public bool PrivateKeyPromptForPassPhrase { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!PKType")]
    public long PrivateKeyType { get; set; }
    
    /// <summary>
    /// Every property from here on is named exactly as its key without the leading '!'. Several
    /// earlier ones are not, such as ProxyUsername for "!ProxyUserName" and ProxyDnsLookup for
    /// "!ProxyDnsLookupT". The gateway fields form a second, separate set of host, port, user and
    /// key values.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!SSHGwCredSrc")]
    public long SSHGwCredSrc { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!SSHGwHost")]
    public string SSHGwHost { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!SSHGwPort")]
    public long SSHGwPort { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!SSHGwPKData")]
    public string SSHGwPKData { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!SSHGwPKPP")]
    public string SSHGwPKPP { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!SSHGwPKPromptFo")]
    public bool SSHGwPKPromptFo { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!SSHGwPKType")]
    public long SSHGwPKType { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!SSHGwUsername")]
    public string SSHGwUsername { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!UseSSHGw")]
    public bool UseSSHGw { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!BeforeDcMacroEn")]
    public bool BeforeDcMacroEn { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!AftConMacroEnte")]
    public bool AftConMacroEnte { get; set; }

    /// <summary>
    /// AftConMacroDela and BeforeDcMacroDe are longs with no range check. They are stored apart
    /// from their matching flags, so either one can be set while its flag is false.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!AftConMacroDela")]
    public long AftConMacroDela { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!BeforeDcMacroDe")]
    public long BeforeDcMacroDe { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!BeforeDcMacros")]
    public string BeforeDcMacros { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!AftConMacros")]
    public string AftConMacros { get; set; }

    /// <summary>
    /// OverrideTermina is held and written as a single string, and the class applies no format rule
    /// to it.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!OverrideTermina")]
    public string OverrideTermina { get; set; }

    /// <summary>
    /// Inside this class the simple name Encoding binds to this property, not to
    /// System.Text.Encoding from the using directives. Code here that needs the text encoding type
    /// must write that type fully qualified.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!Encoding")]
    public long Encoding { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!AutoWrap")]
    public long AutoWrap { get; set; }

    /// <summary>
    /// LocalEcho, AutoWrap and the cursor settings are longs rather than bools, so each can hold
    /// more than two values. This class gives no meaning to any particular number.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!LocalEcho")]
    public long LocalEcho { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!DisableKeypadMo")]
    public long DisableKeypadMo { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!CursorBlink")]
    public long CursorBlink { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!CursorKeyMode")]
    public long CursorKeyMode { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!CursorType")]
    public long CursorType { get; set; }

    /// <summary>
    /// These three terminal flags are loaded from BooleanValues and written with the boolean tag.
    /// The neighbouring terminal settings use long and the integer tag instead.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!ForceNonDestruc")]
    public bool ForceNonDestruc { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!ImplicitCRinLF")]
    public bool ImplicitCRinLF { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!ImplicitLFinCR")]
    public bool ImplicitLFinCR { get; set; }

    /// <summary>
    /// MaxScrollbackLi has no range check, so a negative or very large count read from storage is
    /// kept and written back as it is.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!MaxScrollbackLi")]
    public long MaxScrollbackLi { get; set; }

    /// <summary>
    /// DoubleClickDeli is one string copied through unchanged, and nothing is derived from its
    /// characters here.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!DoubleClickDeli")]
    public string DoubleClickDeli { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!FontMode")]
    public long FontMode { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!BellMode")]
    public long BellMode { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!RemoteCommand")]
    public string RemoteCommand { get; set; }

    /// <summary>
    /// The three key-mode settings are longs written with the plain integer tag. Unlike ProxyMode
    /// and ProxyType, they use no custom tag.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!BackspaceKeyMod")]
    public long BackspaceKeyMod { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!HomeEndKeyMode")]
    public long HomeEndKeyMode { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!FunctionKeysMod")]
    public long FunctionKeysMod { get; set; }

    /// <summary>
    /// The X11 group mixes a bool flag, two strings and a long. The two strings are passed through
    /// without any check.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!UseX11Forwardin")]
    public bool UseX11Forwardin { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!X11AuthorityFil")]
    public string X11AuthorityFil { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!X11DisplayLocat")]
    public string X11DisplayLocat { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!X11Protocol")]
    public long X11Protocol { get; set; }

    /// <summary>
    /// InternetProtoco is a long copied as stored, and nothing in this class turns it into anything
    /// else.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!InternetProtoco")]
    public long InternetProtoco { get; set; }

    /// <summary>
    /// EnableLogging, LogPath, LogMode and LogOverwriteMod are stored together, but no rule here
    /// links them. A path can be present while logging is off, and the reverse.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!EnableLogging")]
    public bool EnableLogging { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!LogPath")]
    public string LogPath { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!LogMode")]
    public long LogMode { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!LogOverwriteMod")]
    public long LogOverwriteMod { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!Verbose")]
    public bool Verbose { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!GssApiAuth")]
    public bool GssApiAuth { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!CloseOnDc")]
    public bool CloseOnDc { get; set; }

    /// <summary>
    /// The keepalive flag and its interval are stored apart. Both are kept even when the flag is
    /// false, and the interval is not range-checked.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!EnableTCPKeepal")]
    public bool EnableTCPKeepal { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!TCPKeepaliveInt")]
    public long TCPKeepaliveInt { get; set; }

    /// <summary>
    /// AlwaysAcceptFin is a long, not a bool, and is written with the integer tag, like
    /// MouseClickMode below.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!AlwaysAcceptFin")]
    public long AlwaysAcceptFin { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!MouseClickMode")]
    public long MouseClickMode { get; set; }

    /// <summary>
    /// TryAgent and AllowAgentForwa are separate flags. Neither one sets or clears the other when
    /// loading or saving.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!TryAgent")]
    public bool TryAgent { get; set; }

    [PropertyDefinitionKey(PropertyDefinitionKey = "!AllowAgentForwa")]
    public bool AllowAgentForwa { get; set; }

    /// <summary>
    /// KeypadMode is the last setting. A new setting needs its property here, a case in the loading
    /// switch and an entry in the ToAsset list, because only the repeated key string links those
    /// three places.
    /// </summary>
    [PropertyDefinitionKey(PropertyDefinitionKey = "!KeypadMode")]
    public long KeypadMode { get; set; }


    /// <summary>
    /// This constructor builds a new entry in code. Unlike the other two constructors, it sets
    /// EntryDefinitionKey itself, and it loads no settings, so every property holds its initial
    /// value.
    /// </summary>
    public SSHShellEntry()
    {
        // Records are tagged with the definition key taken from this class's own attribute, so the
        // "!SshShell" literal is kept in one place. If the attribute were removed,
        // GetCustomAttribute would return null and the constructor would throw.
        EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
    }

    /// <summary>
    /// This constructor hands the summary to the base class and does nothing more. It fills no
    /// settings, so Host stays empty, HostPort stays 0, and the rest keep their defaults.
    /// </summary>
    public SSHShellEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary) { }

    /// <summary>
    /// The base constructor runs on the same AssetEntry before this body. Properties are visited in
    /// list order, so when a key appears twice the later value overwrites the earlier one. For
    /// example, two "!HostPort" entries of 22 then 2222 leave HostPort at 2222. A null Properties
    /// list makes All throw.
    /// </summary>
    public SSHShellEntry(AssetEntry assetEntry) : base(assetEntry)
    {
        // All is used only as a loop over every property. The lambda always returns true, so no
        // property stops the walk. Any key not matched below is ignored, and the property keeps
        // its default.
        assetEntry.Properties.All(p =>
        {
            // Each case reads only the first element of the value list that fits its type. First
            // throws on an empty list, so a stored property that carries no value makes the whole
            // constructor fail. A list with several values keeps only the first.
            switch (p.PropertyDefinitionKey)
            {
                // These keys must match the PropertyDefinitionKey attributes above character for
                // character, including the truncated forms such as "!ProxyDnsLookupT". A key that
                // differs is silently skipped and its property stays at its default.
                case "!ProxyMode":
                    // A value stored in a different list from the one a case reads counts as
                    // empty. If "!ProxyMode" held its value only in StringValues,
                    // IntegerValues.First would throw here.
                    ProxyMode = p.IntegerValues.First();
                    break;
                case "!ProxyType":
                    ProxyType = p.IntegerValues.First();
                    break;
                case "!ProxyHostPort":
                    ProxyHostPort = p.IntegerValues.First();
                    break;
                // The key ends in "LookupT" while the property is ProxyDnsLookup. ToAsset writes
                // the same key back, so this pairing of key and name holds across a save and a
                // reload.
                case "!ProxyDnsLookupT":
                    ProxyDnsLookup = p.IntegerValues.First();
                    break;
                // Host starts as "" but is replaced by the stored string here. If that string is
                // null, Host becomes null, and UpdateDescription then yields only the port part.
                case "!Host":
                    Host = p.StringValues.First();
                    break;
                case "!ProxyHost":
                    ProxyHost = p.StringValues.First();
                    break;
                case "!ProxyUserName":
                    ProxyUsername = p.StringValues.First();
                    break;
                // ProxyPwd is read as stored, with no decryption step. Encrypt and Decrypt in this
                // class act only on Credential, not on this value.
                case "!ProxyPwd":
                    ProxyPassword = p.StringValues.First();
                    break;
                case "!ProxyExcludedHo":
                    ProxyExcludedHosts = p.StringValues.First();
                    break;
                case "!ProxyTelnetComm":
                    // ProxyCommand is filled from the "!ProxyTelnetComm" key, one of the cases
                    // where the key and the property name differ.
                    ProxyCommand = p.StringValues.First();
                    break;
                case "!HostPort":
                    // HostPort is taken as a long with no range check. A stored 0 or 22 later
                    // gives a description without a port, and any other value, even a negative
                    // one, is appended after a colon.
                    HostPort = p.IntegerValues.First();
                    break;
                case "!ProxyLocalHostC":
                    // The key "!ProxyLocalHostC" loads ProxyIncludeLocaleHostConnection. ToAsset
                    // maps it back under the same key with the boolean tag.
                    ProxyIncludeLocaleHostConnection = p.BooleanValues.First();
                    break;
                case "!AlwaysAskForPas":
                    AlwaysAskForPassword = p.BooleanValues.First();
                    break;
                // The private key data and passphrase are copied as stored. Nothing in this class
                // transforms them between read and write.
                case "!PKData":
                    PrivateKeyData = p.StringValues.First();
                    break;
                case "!PKPP":
                    PrivateKeyPassPhrase = p.StringValues.First();
                    break;
                case "!PKPromptForPP":
                    // If storage holds no "!PKPromptForPP" entry, this case never runs and
                    // PrivateKeyPromptForPassPhrase stays false.
                    PrivateKeyPromptForPassPhrase = p.BooleanValues.First();
                    break;
                case "!PKType":
                    // PrivateKeyType is a plain long copied as stored. It is not checked against
                    // PrivateKeyData.
                    PrivateKeyType = p.IntegerValues.First();
                    break;
                // The gateway, macro, terminal, X11, logging and keepalive keys below are read
                // here, and ToAsset writes them back as well.
                case "!SSHGwCredSrc":
                    SSHGwCredSrc = p.IntegerValues.First();
                    break;
                case "!SSHGwHost":
                    SSHGwHost = p.StringValues.First();
                    break;
                case "!SSHGwPort":
                    // SSHGwPort is a long read without a range check. Unlike HostPort, it plays no
                    // part in UpdateDescription.
                    SSHGwPort = p.IntegerValues.First();
                    break;
                case "!SSHGwPKData":
                    SSHGwPKData = p.StringValues.First();
                    break;
                case "!SSHGwPKPP":
                    SSHGwPKPP = p.StringValues.First();
                    break;
                case "!SSHGwPKPromptFo":
                    SSHGwPKPromptFo = p.BooleanValues.First();
                    break;
                case "!SSHGwPKType":
                    SSHGwPKType = p.IntegerValues.First();
                    break;
                case "!SSHGwUsername":
                    SSHGwUsername = p.StringValues.First();
                    break;
                case "!UseSSHGw":
                    // UseSSHGw is loaded apart from the gateway fields, so an entry can hold a
                    // gateway host and port while this flag is false. Those values still
                    // round-trip through ToAsset.
                    UseSSHGw = p.BooleanValues.First();
                    break;
                case "!BeforeDcMacroEn":
                    BeforeDcMacroEn = p.BooleanValues.First();
                    break;
                case "!AftConMacroEnte":
                    AftConMacroEnte = p.BooleanValues.First();
                    break;
                case "!AftConMacroDela":
                    AftConMacroDela = p.IntegerValues.First();
                    break;
                case "!BeforeDcMacroDe":
                    BeforeDcMacroDe = p.IntegerValues.First();
                    break;
                case "!BeforeDcMacros":
                    BeforeDcMacros = p.StringValues.First();
                    break;
                case "!AftConMacros":
                    AftConMacros = p.StringValues.First();
                    break;
                case "!OverrideTermina":
                    OverrideTermina = p.StringValues.First();
                    break;
                case "!Encoding":
                    Encoding = p.IntegerValues.First();
                    break;
                case "!AutoWrap":
                    AutoWrap = p.IntegerValues.First();
                    break;
                case "!LocalEcho":
                    LocalEcho = p.IntegerValues.First();
                    break;
                case "!DisableKeypadMo":
                    DisableKeypadMo = p.IntegerValues.First();
                    break;
                case "!CursorBlink":
                    CursorBlink = p.IntegerValues.First();
                    break;
                case "!CursorKeyMode":
                    CursorKeyMode = p.IntegerValues.First();
                    break;
                case "!CursorType":
                    CursorType = p.IntegerValues.First();
                    break;
                case "!ForceNonDestruc":
                    ForceNonDestruc = p.BooleanValues.First();
                    break;
                case "!ImplicitCRinLF":
                    ImplicitCRinLF = p.BooleanValues.First();
                    break;
                case "!ImplicitLFinCR":
                    ImplicitLFinCR = p.BooleanValues.First();
                    break;
                case "!MaxScrollbackLi":
                    MaxScrollbackLi = p.IntegerValues.First();
                    break;
                case "!DoubleClickDeli":
                    DoubleClickDeli = p.StringValues.First();
                    break;
                case "!FontMode":
                    FontMode = p.IntegerValues.First();
                    break;
                case "!BellMode":
                    BellMode = p.IntegerValues.First();
                    break;
                case "!RemoteCommand":
                    // ToAsset writes RemoteCommand back as a one-element array. A stored list with
                    // more strings therefore comes back cut to its first element after a load and
                    // a save.
                    RemoteCommand = p.StringValues.First();
                    break;
                case "!BackspaceKeyMod":
                    BackspaceKeyMod = p.IntegerValues.First();
                    break;
                case "!HomeEndKeyMode":
                    HomeEndKeyMode = p.IntegerValues.First();
                    break;
                case "!FunctionKeysMod":
                    FunctionKeysMod = p.IntegerValues.First();
                    break;
                case "!UseX11Forwardin":
                    UseX11Forwardin = p.BooleanValues.First();
                    break;
                case "!X11AuthorityFil":
                    X11AuthorityFil = p.StringValues.First();
                    break;
                case "!X11DisplayLocat":
                    X11DisplayLocat = p.StringValues.First();
                    break;
                case "!X11Protocol":
                    X11Protocol = p.IntegerValues.First();
                    break;
                case "!InternetProtoco":
                    InternetProtoco = p.IntegerValues.First();
                    break;
                case "!EnableLogging":
                    EnableLogging = p.BooleanValues.First();
                    break;
                case "!LogPath":
                    // LogPath is copied as text and is not opened or checked here.
                    LogPath = p.StringValues.First();
                    break;
                case "!LogMode":
                    LogMode = p.IntegerValues.First();
                    break;
                case "!LogOverwriteMod":
                    LogOverwriteMod = p.IntegerValues.First();
                    break;
                case "!Verbose":
                    Verbose = p.BooleanValues.First();
                    break;
                case "!GssApiAuth":
                    GssApiAuth = p.BooleanValues.First();
                    break;
                case "!CloseOnDc":
                    CloseOnDc = p.BooleanValues.First();
                    break;
                case "!EnableTCPKeepal":
                    // EnableTCPKeepal and TCPKeepaliveInt are loaded by separate cases. An entry
                    // that holds only one of them leaves the other at its default of false or 0.
                    EnableTCPKeepal = p.BooleanValues.First();
                    break;
                case "!TCPKeepaliveInt":
                    TCPKeepaliveInt = p.IntegerValues.First();
                    break;
                case "!AlwaysAcceptFin":
                    AlwaysAcceptFin = p.IntegerValues.First();
                    break;
                case "!MouseClickMode":
                    MouseClickMode = p.IntegerValues.First();
                    break;
                case "!TryAgent":
                    TryAgent = p.BooleanValues.First();
                    break;
                case "!AllowAgentForwa":
                    AllowAgentForwa = p.BooleanValues.First();
                    break;
                case "!KeypadMode":
                    // The switch has no default branch, so an unknown key falls through. ToAsset
                    // writes only the listed keys, so such a property is dropped when the entry is
                    // saved again.
                    KeypadMode = p.IntegerValues.First();
                    break;
            }

            // Returning false would end All early and leave later properties unread, so this must
            // stay true.
            return true;
        });
    }

    /// <summary>
    /// This is the display name for the entry type; it is not a lookup key.
    /// </summary>
    public override string GetEntryTypeName() => "SSH Shell";

    /// <summary>
    /// Nothing in this body encrypts. Credential.Password is copied exactly as it stands once
    /// base.ToAsset returns, so the order of calls to Encrypt and ToAsset decides what is written.
    /// </summary>
    public override AssetEntry ToAsset()
    {
        // The base result comes first so that its common fields are in place. Credentials and
        // Properties are then replaced as whole objects, and any values the base had put in those
        // two members are discarded.
        var asset = base.ToAsset();

        // A fresh credentials object is built from Credential. Credential must be non-null here,
        // or this line throws.
        asset.Credentials = new AssetCredentials()
        {
            Username = Credential.Username,
            Password = Credential.Password,
            Domain = Credential.Domain,
            PasswordQuality = Credential.PasswordQuality
        };

        // A non-empty source ID marks the credential as taken from another entry. Only the ID is
        // filled in on that summary. With Guid.Empty, Source and SourceEntry stay as the
        // AssetCredentials initializer left them.
        if (Credential.SourceCredentialID != Guid.Empty)
        {
            // Username, Password, Domain and PasswordQuality were already copied above, so a
            // linked credential still carries those values next to the source reference.
            asset.Credentials.Source = AssetCredentialsSource.LinkedCredentials;
            asset.Credentials.SourceEntry = new AssetEntrySummary()
            {
                ID = Credential.SourceCredentialID
            };
        }

        // Every setting the loading constructor reads is written. Each value goes out as a
        // one-element array, which matches the First() read in the loading constructor. The
        // property type tags, such as port, custom4008 and @string, differ per key, so a new key
        // needs the tag its reader expects, not just a name.
        asset.Properties = new List<AssetProperty>()
        {
            new AssetProperty("!Host", AssetPropertyType.string_value, new[] { Host }),
            new AssetProperty("!HostPort", AssetPropertyType.port, new[] { HostPort }),
            new AssetProperty("!AlwaysAskForPas", AssetPropertyType.boolean, new[] { AlwaysAskForPassword }),
            new AssetProperty("!ProxyMode", AssetPropertyType.custom4008, new[] { ProxyMode }),
            new AssetProperty("!ProxyType", AssetPropertyType.custom6003, new[] { ProxyType }),
            new AssetProperty("!ProxyHost", AssetPropertyType.string_value, new[] { ProxyHost }),
            new AssetProperty("!ProxyHostPort", AssetPropertyType.integer, new[] { ProxyHostPort }),
            new AssetProperty("!ProxyUserName", AssetPropertyType.string_value, new[] { ProxyUsername }),
            new AssetProperty("!ProxyPwd", AssetPropertyType.@string, new[] { ProxyPassword }),
            new AssetProperty("!ProxyExcludedHo", AssetPropertyType.string_value, new[] { ProxyExcludedHosts }),
            new AssetProperty("!ProxyLocalHostC", AssetPropertyType.boolean, new[] { ProxyIncludeLocaleHostConnection }),
            new AssetProperty("!ProxyDnsLookupT", AssetPropertyType.custom6004, new[] { ProxyDnsLookup }),
            new AssetProperty("!ProxyTelnetComm", AssetPropertyType.string_value, new[] { ProxyCommand }),
            new AssetProperty("!PKData", AssetPropertyType.@string, new[] { PrivateKeyData }),
            new AssetProperty("!PKPP", AssetPropertyType.@string, new[] { PrivateKeyPassPhrase }),
            new AssetProperty("!PKPromptForPP", AssetPropertyType.boolean, new[] { PrivateKeyPromptForPassPhrase }),
            new AssetProperty("!PKType", AssetPropertyType.integer, new[] { PrivateKeyType }),
            new AssetProperty("!SSHGwCredSrc", AssetPropertyType.integer, new[] { SSHGwCredSrc }),
            new AssetProperty("!SSHGwHost", AssetPropertyType.string_value, new[] { SSHGwHost }),
            new AssetProperty("!SSHGwPort", AssetPropertyType.integer, new[] { SSHGwPort }),
            new AssetProperty("!SSHGwPKData", AssetPropertyType.string_value, new[] { SSHGwPKData }),
            new AssetProperty("!SSHGwPKPP", AssetPropertyType.string_value, new[] { SSHGwPKPP }),
            new AssetProperty("!SSHGwPKPromptFo", AssetPropertyType.boolean, new[] { SSHGwPKPromptFo }),
            new AssetProperty("!SSHGwPKType", AssetPropertyType.integer, new[] { SSHGwPKType }),
            new AssetProperty("!SSHGwUsername", AssetPropertyType.string_value, new[] { SSHGwUsername }),
            new AssetProperty("!UseSSHGw", AssetPropertyType.boolean, new[] { UseSSHGw }),
            new AssetProperty("!BeforeDcMacroEn", AssetPropertyType.boolean, new[] { BeforeDcMacroEn }),
            new AssetProperty("!AftConMacroEnte", AssetPropertyType.boolean, new[] { AftConMacroEnte }),
            new AssetProperty("!AftConMacroDela", AssetPropertyType.integer, new[] { AftConMacroDela }),
            new AssetProperty("!BeforeDcMacroDe", AssetPropertyType.integer, new[] { BeforeDcMacroDe }),
            new AssetProperty("!BeforeDcMacros", AssetPropertyType.string_value, new[] { BeforeDcMacros }),
            new AssetProperty("!AftConMacros", AssetPropertyType.string_value, new[] { AftConMacros }),
            new AssetProperty("!OverrideTermina", AssetPropertyType.string_value, new[] { OverrideTermina }),
            new AssetProperty("!Encoding", AssetPropertyType.integer, new[] { Encoding }),
            new AssetProperty("!AutoWrap", AssetPropertyType.integer, new[] { AutoWrap }),
            new AssetProperty("!LocalEcho", AssetPropertyType.integer, new[] { LocalEcho }),
            new AssetProperty("!DisableKeypadMo", AssetPropertyType.integer, new[] { DisableKeypadMo }),
            new AssetProperty("!CursorBlink", AssetPropertyType.integer, new[] { CursorBlink }),
            new AssetProperty("!CursorKeyMode", AssetPropertyType.integer, new[] { CursorKeyMode }),
            new AssetProperty("!CursorType", AssetPropertyType.integer, new[] { CursorType }),
            new AssetProperty("!ForceNonDestruc", AssetPropertyType.boolean, new[] { ForceNonDestruc }),
            new AssetProperty("!ImplicitCRinLF", AssetPropertyType.boolean, new[] { ImplicitCRinLF }),
            new AssetProperty("!ImplicitLFinCR", AssetPropertyType.boolean, new[] { ImplicitLFinCR }),
            new AssetProperty("!MaxScrollbackLi", AssetPropertyType.integer, new[] { MaxScrollbackLi }),
            new AssetProperty("!DoubleClickDeli", AssetPropertyType.string_value, new[] { DoubleClickDeli }),
            new AssetProperty("!FontMode", AssetPropertyType.integer, new[] { FontMode }),
            new AssetProperty("!BellMode", AssetPropertyType.integer, new[] { BellMode }),
            new AssetProperty("!RemoteCommand", AssetPropertyType.string_value, new[] { RemoteCommand }),
            new AssetProperty("!BackspaceKeyMod", AssetPropertyType.integer, new[] { BackspaceKeyMod }),
            new AssetProperty("!HomeEndKeyMode", AssetPropertyType.integer, new[] { HomeEndKeyMode }),
            new AssetProperty("!FunctionKeysMod", AssetPropertyType.integer, new[] { FunctionKeysMod }),
            new AssetProperty("!UseX11Forwardin", AssetPropertyType.boolean, new[] { UseX11Forwardin }),
            new AssetProperty("!X11AuthorityFil", AssetPropertyType.string_value, new[] { X11AuthorityFil }),
            new AssetProperty("!X11DisplayLocat", AssetPropertyType.string_value, new[] { X11DisplayLocat }),
            new AssetProperty("!X11Protocol", AssetPropertyType.integer, new[] { X11Protocol }),
            new AssetProperty("!InternetProtoco", AssetPropertyType.integer, new[] { InternetProtoco }),
            new AssetProperty("!EnableLogging", AssetPropertyType.boolean, new[] { EnableLogging }),
            new AssetProperty("!LogPath", AssetPropertyType.string_value, new[] { LogPath }),
            new AssetProperty("!LogMode", AssetPropertyType.integer, new[] { LogMode }),
            new AssetProperty("!LogOverwriteMod", AssetPropertyType.integer, new[] { LogOverwriteMod }),
            new AssetProperty("!Verbose", AssetPropertyType.boolean, new[] { Verbose }),
            new AssetProperty("!GssApiAuth", AssetPropertyType.boolean, new[] { GssApiAuth }),
            new AssetProperty("!CloseOnDc", AssetPropertyType.boolean, new[] { CloseOnDc }),
            new AssetProperty("!EnableTCPKeepal", AssetPropertyType.boolean, new[] { EnableTCPKeepal }),
            new AssetProperty("!TCPKeepaliveInt", AssetPropertyType.integer, new[] { TCPKeepaliveInt }),
            new AssetProperty("!AlwaysAcceptFin", AssetPropertyType.integer, new[] { AlwaysAcceptFin }),
            new AssetProperty("!MouseClickMode", AssetPropertyType.integer, new[] { MouseClickMode }),
            new AssetProperty("!TryAgent", AssetPropertyType.boolean, new[] { TryAgent }),
            new AssetProperty("!AllowAgentForwa", AssetPropertyType.boolean, new[] { AllowAgentForwa }),
            new AssetProperty("!KeypadMode", AssetPropertyType.integer, new[] { KeypadMode })
        }.ToArray();

        // The returned asset holds a new Properties array in the fixed order of the list above,
        // whatever order the settings were loaded in.
        return asset;
    }

    /// <summary>
    /// The description is the host, with ":port" added only when the port is neither 22 nor 0. For
    /// example, Host "srv" with port 22 or 0 gives "srv", and with port 2222 gives "srv:2222". The
    /// method assigns Description and also returns the same string.
    /// </summary>
    public override string UpdateDescription() => Description = Host + (HostPort != 22 && HostPort != 0 ? $":{HostPort}" : "");

    /// <summary>
    /// Only the Credential is encrypted. The proxy password and key passphrases held as plain
    /// properties are left as they are.
    /// </summary>
    public override void Encrypt(HubInstance instance) => Credential.Encrypt(instance);

    /// <summary>
    /// This mirrors Encrypt and touches only the Credential, using the same instance for the key
    /// context.
    /// </summary>
    public override void Decrypt(HubInstance instance) => Credential.Decrypt(instance);
}
