/*
 * Converts between a typed set of remote desktop settings and a generic asset record, whose
 * properties are key strings paired with typed value arrays. Loading goes through the AssetEntry
 * constructor: it walks the record and copies the first value of each known key into a property.
 * Saving goes through ToAsset: it starts from the base record, copies the credential, and rebuilds
 * one property per key from the current values. UpdateDescription builds the visible text from
 * HostName and Port. Encrypt and Decrypt only forward to Credential, so ToAsset copies the
 * credential fields in whatever state those calls left them.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// The parameterless constructor reads this key back by reflection. Removing or renaming the
    /// attribute makes GetCustomAttribute return null, and construction then throws.
    /// </summary>
    [EntryDefinitionKey(EntryDefinitionKey = "!RDPConnection")]
    public class RDPEntry : HubEntry
    {
        /// <summary>
        /// Builds a new, empty entry. Only the definition key is set here, and it is taken from the
        /// class attribute so the two stay in step.
        /// </summary>
        public RDPEntry()
        {
            // GetType() returns the runtime type. A subclass without its own attribute would still
            // inherit this one, because GetCustomAttribute searches inherited attributes by
            // default.
            EntryDefinitionKey = this.GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        /// <summary>
        /// Builds the entry from a summary record. No RDP settings are read here, so every setting
        /// keeps its default value.
        /// </summary>
        public RDPEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        /// <summary>
        /// Fills the settings from a full asset record. Keys that are not listed below are ignored.
        /// If a key appears twice, the later one wins, because every property is visited in order.
        /// </summary>
        public RDPEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // All() is used only to walk the sequence. The lambda always returns true, so it never
            // stops early. A null Properties array throws here.
            assetEntry.Properties.All(p => {
                // Adding a setting takes three matching edits: a property with its key attribute,
                // a case here, and an entry in the list that ToAsset builds. A key that ToAsset
                // writes but that has no case here is dropped on the next load, so the value does
                // not survive a round trip.
                switch (p.PropertyDefinitionKey)
                {
                    // Each case picks the value array by the C# type of its property. Boolean
                    // properties read BooleanValues, String properties read StringValues, and
                    // Int64 properties read IntegerValues. Only the key is compared; the record's
                    // declared property type is never checked.
                    case "!AdminMode":
                        // Each First() throws InvalidOperationException when the matching value
                        // array is empty. A key stored with the wrong value type fails the same
                        // way.
                        this.AdminMode = p.BooleanValues.First();
                        break;
                    case "!Hostname":
                        // A null first element is stored as it is. UpdateDescription then shows an
                        // empty host, because string interpolation renders null as nothing.
                        this.HostName = p.StringValues.First();
                        break;
                    case "!Port":
                        // ToAsset writes this key with the Port property type, but loading takes
                        // the value from the integer array, as it does for any plain integer
                        // setting.
                        this.Port = p.IntegerValues.First();
                        break;
                    case "!RdpType":
                        // This follows the same pattern as Port: it is written with the RDPType
                        // property type and read back from the integer array. Any Int64 value is
                        // accepted, since no range check is made.
                        this.RDPType = p.IntegerValues.First();
                        break;
                    case "!AzureRoleName":
                        this.AzureRoleName = p.StringValues.First();
                        break;
                    case "!AzureInstID":
                        // The key and the property name differ here, so a text search for the
                        // property name will not find this case. The link exists only through this
                        // case, the attribute and the matching ToAsset entry.
                        this.AzureInstanceID = p.IntegerValues.First();
                        break;
                    case "!Animations":
                        this.Animations = p.BooleanValues.First();
                        break;
                    case "!CustomHeight":
                        this.CustomHeight = p.IntegerValues.First();
                        break;
                    case "!CustomWidth":
                        this.CustomWidth = p.IntegerValues.First();
                        break;
                    case "!DesktopBackgrou":
                        // The property names in this group copy the key strings exactly. If the
                        // key string changed here, records that still carry the old key would stop
                        // loading this setting.
                        this.DesktopBackgrou = p.BooleanValues.First();
                        break;
                    case "!DesktopComposit":
                        this.DesktopComposit = p.BooleanValues.First();
                        break;
                    case "!EnableCredSSPSu":
                        this.EnableCredSSPSu = p.BooleanValues.First();
                        break;
                    case "!FontSmoothing":
                        this.FontSmoothing = p.BooleanValues.First();
                        break;
                    case "!GwAccessTo":
                        this.GwAccessTo = p.StringValues.First();
                        break;
                    case "!GwCredSource":
                        // Gateway settings are loaded one key at a time and do not depend on each
                        // other. Nothing in this class requires GwHostname to be set when
                        // GwUsageMethod or GwCredSource is.
                        this.GwCredSource = p.IntegerValues.First();
                        break;
                    case "!GwHostname":
                        this.GwHostname = p.StringValues.First();
                        break;
                    case "!KeybrdHook":
                        this.KeybrdHook = p.IntegerValues.First();
                        break;
                    // Both properties carry this key; ToAsset writes it from EnableNetworkLevelAuthentication.
                    case "!NwLvlAuth":
                        // The chained assignment runs right to left: the first Boolean goes to
                        // EnableNetworkLevelAuthentication, then the same value goes to NwLvlAuth.
                        // The two therefore agree right after loading, but a later change to
                        // NwLvlAuth alone does not change what ToAsset sends.
                        this.NwLvlAuth = this.EnableNetworkLevelAuthentication = p.BooleanValues.First();
                        break;
                    case "!PersBitmapCache":
                        this.PersBitmapCache = p.BooleanValues.First();
                        break;
                    case "!PromptCredOnce":
                        this.PromptCredOnce = p.BooleanValues.First();
                        break;
                    case "!ScreenColor":
                        this.ScreenColor = p.IntegerValues.First();
                        break;
                    case "!ScrSize":
                        this.ScrSize = p.IntegerValues.First();
                        break;
                    case "!ScrSizingMode":
                        this.ScrSizingMode = p.IntegerValues.First();
                        break;
                    case "!ShowContentDrag":
                        this.ShowContentDrag = p.BooleanValues.First();
                        break;
                    case "!SoundHook":
                        this.SoundHook = p.IntegerValues.First();
                        break;
                    case "!UsesClipboard":
                        this.UsesClipboard = p.BooleanValues.First();
                        break;
                    case "!UsesDevices":
                        this.UsesDevices = p.BooleanValues.First();
                        break;
                    case "!UsesHardDrives":
                        this.UsesHardDrives = p.BooleanValues.First();
                        break;
                    case "!UsesPrinters":
                        this.UsesPrinters = p.BooleanValues.First();
                        break;
                    case "!UsesSerialPorts":
                        this.UsesSerialPorts = p.BooleanValues.First();
                        break;
                    case "!UsesSmartDvcs":
                        this.UsesSmartDvcs = p.BooleanValues.First();
                        break;
                    case "!VisualStyles":
                        this.VisualStyles = p.BooleanValues.First();
                        break;
                    case "!AuthLevel":
                        // Integer settings like this one are copied without validation. Whatever
                        // Int64 the record holds, including negative values, becomes the property
                        // value.
                        this.AuthLevel = p.IntegerValues.First();
                        break;
                    case "!AllowBGInpt":
                        this.AllowBGInpt = p.BooleanValues.First();
                        break;
                    case "!AutoRecon":
                        this.AutoRecon = p.BooleanValues.First();
                        break;
                    case "!BandWidthAutoDe":
                        this.BandWidthAutoDe = p.BooleanValues.First();
                        break;
                    case "!BarPinned":
                        this.BarPinned = p.BooleanValues.First();
                        break;
                    case "!Compression":
                        this.Compression = p.BooleanValues.First();
                        break;
                    case "!DisplayConnecti":
                        this.DisplayConnecti = p.BooleanValues.First();
                        break;
                    case "!EnableSuperPan":
                        this.EnableSuperPan = p.BooleanValues.First();
                        break;
                    case "!GwBypassLocal":
                        this.GwBypassLocal = p.BooleanValues.First();
                        break;
                    case "!KeepAliveIntern":
                        this.KeepAliveIntern = p.IntegerValues.First();
                        break;
                    case "!LoadBalanceInfo":
                        // Every string setting except HostName starts as null. An entry loaded
                        // from a record without this key keeps null, and ToAsset then writes a
                        // one-element array that holds null.
                        this.LoadBalanceInfo = p.StringValues.First();
                        break;
                    case "!MinInputSendInt":
                        this.MinInputSendInt = p.IntegerValues.First();
                        break;
                    case "!PublicMode":
                        this.PublicMode = p.BooleanValues.First();
                        break;
                    case "!RestrAdminMode":
                        this.RestrAdminMode = p.BooleanValues.First();
                        break;
                    case "!GwProfileUsage":
                        this.GwProfileUsage = p.IntegerValues.First();
                        break;
                    case "!GwUsageMethod":
                        this.GwUsageMethod = p.IntegerValues.First();
                        break;
                }
                // If this returned false, All would stop at the current property and skip every
                // later one. Each branch must therefore reach this line.
                return true;
            });
        }

        /// <summary>
        /// The attribute key on each property must match the string used in the constructor switch
        /// and in ToAsset. The keys are compared by exact, case-sensitive string equality.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Hostname")]
        public String HostName { get; set; } = "";
        /// <summary>
        /// Port stays 0 when the record has no such key or when the entry was built from a summary.
        /// UpdateDescription treats 0 the same as 3389 and leaves the port out.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Port")]
        public Int64 Port { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!RdpType")]
        public Int64 RDPType { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AzureRoleName")]
        public String AzureRoleName { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AzureInstID")]
        public Int64 AzureInstanceID { get; set; }
        /// <summary>
        /// AdminMode and RestrAdminMode use separate keys and properties. Nothing in this class
        /// changes one when the other is set.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AdminMode")]
        public Boolean AdminMode { get; set; }
        /// <summary>
        /// This property shares the "!NwLvlAuth" key with NwLvlAuth further down. Anything that
        /// maps keys to properties by attribute will find two matches.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!NwLvlAuth")]
        public Boolean EnableNetworkLevelAuthentication { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Animations")]
        public Boolean Animations { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!CustomHeight")]
        public Int64 CustomHeight { get; set; }
        /// <summary>
        /// CustomHeight and CustomWidth are loaded and saved on their own. No code here ties them
        /// to ScrSize or ScrSizingMode.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!CustomWidth")]
        public Int64 CustomWidth { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!DesktopBackgrou")]
        public Boolean DesktopBackgrou { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!DesktopComposit")]
        public Boolean DesktopComposit { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!EnableCredSSPSu")]
        public Boolean EnableCredSSPSu { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!FontSmoothing")]
        public Boolean FontSmoothing { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!GwAccessTo")]
        public String GwAccessTo { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!GwCredSource")]
        public Int64 GwCredSource { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!GwHostname")]
        public String GwHostname { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!KeybrdHook")]
        public Int64 KeybrdHook { get; set; }
        /// <summary>
        /// Only the AssetEntry constructor sets this property from the record, and ToAsset never
        /// reads it. The value saved under this key always comes from
        /// EnableNetworkLevelAuthentication.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!NwLvlAuth")]
        public Boolean NwLvlAuth { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PersBitmapCache")]
        public Boolean PersBitmapCache { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PromptCredOnce")]
        public Boolean PromptCredOnce { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ScreenColor")]
        public Int64 ScreenColor { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ScrSize")]
        public Int64 ScrSize { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ScrSizingMode")]
        public Int64 ScrSizingMode { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ShowContentDrag")]
        public Boolean ShowContentDrag { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!SoundHook")]
        public Int64 SoundHook { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!UsesClipboard")]
        public Boolean UsesClipboard { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!UsesDevices")]
        public Boolean UsesDevices { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!UsesHardDrives")]
        public Boolean UsesHardDrives { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!UsesPrinters")]
        public Boolean UsesPrinters { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!UsesSerialPorts")]
        public Boolean UsesSerialPorts { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!UsesSmartDvcs")]
        public Boolean UsesSmartDvcs { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!VisualStyles")]
        public Boolean VisualStyles { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AuthLevel")]
        public Int64 AuthLevel { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AllowBGInpt")]
        public Boolean AllowBGInpt { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AutoRecon")]
        public Boolean AutoRecon { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!BandWidthAutoDe")]
        public Boolean BandWidthAutoDe { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!BarPinned")]
        public Boolean BarPinned { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Compression")]
        public Boolean Compression { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!DisplayConnecti")]
        public Boolean DisplayConnecti { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!EnableSuperPan")]
        public Boolean EnableSuperPan { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!GwBypassLocal")]
        public Boolean GwBypassLocal { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!KeepAliveIntern")]
        public Int64 KeepAliveIntern { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!LoadBalanceInfo")]
        public String LoadBalanceInfo { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!MinInputSendInt")]
        public Int64 MinInputSendInt { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PublicMode")]
        public Boolean PublicMode { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!RestrAdminMode")]
        public Boolean RestrAdminMode { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!GwProfileUsage")]
        public Int64 GwProfileUsage { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!GwUsageMethod")]
        public Int64 GwUsageMethod { get; set; }

        /// <summary>
        /// This display name is fixed per entry type and does not depend on any field.
        /// </summary>
        public override String GetEntryTypeName()
        {
            // This value is returned even for an entry built by the parameterless constructor,
            // because no field is read.
            return "Microsoft Remote Desktop";
        }

        /// <summary>
        /// Builds the generic record from this entry. The base record is built first, then its
        /// credentials and properties are overwritten here.
        /// </summary>
        public override AssetEntry ToAsset()
        {
            // Every field of the returned record other than Credentials and Properties stays
            // exactly as the base class produced it.
            AssetEntry assetEntry = base.ToAsset();

            // This assumes Credential is not null. Fields are copied as they stand, so they are
            // still encrypted if Encrypt has run.
            assetEntry.Credentials = new AssetCredentials()
            {
                Username = this.Credential.Username,
                Password = this.Credential.Password,
                Domain = this.Credential.Domain,
                PasswordQuality = this.Credential.PasswordQuality
            };

            // An empty Guid means the credential belongs to this entry itself. Any other value
            // points to another entry, and only that entry's ID is sent in the summary.
            if (this.Credential.SourceCredentialID != Guid.Empty)
            {
                // Username, Password, Domain and PasswordQuality were already copied above. A
                // linked credential therefore sends both its own fields and the link to the other
                // entry.
                assetEntry.Credentials.Source = AssetCredentialsSource.Entry;
                // Only ID is set on this summary. Every other field keeps the value the
                // AssetEntrySummary initializer leaves it with.
                assetEntry.Credentials.SourceEntry = new AssetEntrySummary()
                {
                    ID = this.Credential.SourceCredentialID
                };
            }

            // Every key the constructor reads is written back. The Port and RDPType keys use their
            // own property types rather than plain Integer.
            List<AssetProperty> properties = new List<AssetProperty>
            {
                new AssetProperty("!Hostname", AssetPropertyType.String, new String[] { HostName }),
                new AssetProperty("!Port", AssetPropertyType.Port, new Int64[] { Port}),
                new AssetProperty("!RdpType", AssetPropertyType.RDPType, new Int64[] { RDPType }),
                new AssetProperty("!AzureRoleName", AssetPropertyType.String, new String[] { AzureRoleName }),
                new AssetProperty("!AzureInstID", AssetPropertyType.Integer, new Int64[] { AzureInstanceID }),
                new AssetProperty("!AdminMode", AssetPropertyType.Boolean, new Boolean[] { AdminMode }),
                new AssetProperty("!NwLvlAuth", AssetPropertyType.Boolean, new Boolean[] { EnableNetworkLevelAuthentication }),
                new AssetProperty("!Animations", AssetPropertyType.Boolean, new Boolean[] { Animations }),
                new AssetProperty("!CustomHeight", AssetPropertyType.Integer, new Int64[] { CustomHeight }),
                new AssetProperty("!CustomWidth", AssetPropertyType.Integer, new Int64[] { CustomWidth }),
                new AssetProperty("!DesktopBackgrou", AssetPropertyType.Boolean, new Boolean[] { DesktopBackgrou }),
                new AssetProperty("!DesktopComposit", AssetPropertyType.Boolean, new Boolean[] { DesktopComposit }),
                new AssetProperty("!EnableCredSSPSu", AssetPropertyType.Boolean, new Boolean[] { EnableCredSSPSu }),
                new AssetProperty("!FontSmoothing", AssetPropertyType.Boolean, new Boolean[] { FontSmoothing }),
                new AssetProperty("!GwAccessTo", AssetPropertyType.String, new String[] { GwAccessTo }),
                new AssetProperty("!GwCredSource", AssetPropertyType.Integer, new Int64[] { GwCredSource }),
                new AssetProperty("!GwHostname", AssetPropertyType.String, new String[] { GwHostname }),
                new AssetProperty("!KeybrdHook", AssetPropertyType.Integer, new Int64[] { KeybrdHook }),
                new AssetProperty("!PersBitmapCache", AssetPropertyType.Boolean, new Boolean[] { PersBitmapCache }),
                new AssetProperty("!PromptCredOnce", AssetPropertyType.Boolean, new Boolean[] { PromptCredOnce }),
                new AssetProperty("!ScreenColor", AssetPropertyType.Integer, new Int64[] { ScreenColor }),
                new AssetProperty("!ScrSize", AssetPropertyType.Integer, new Int64[] { ScrSize }),
                new AssetProperty("!ScrSizingMode", AssetPropertyType.Integer, new Int64[] { ScrSizingMode }),
                new AssetProperty("!ShowContentDrag", AssetPropertyType.Boolean, new Boolean[] { ShowContentDrag }),
                new AssetProperty("!SoundHook", AssetPropertyType.Integer, new Int64[] { SoundHook }),
                new AssetProperty("!UsesClipboard", AssetPropertyType.Boolean, new Boolean[] { UsesClipboard }),
                new AssetProperty("!UsesDevices", AssetPropertyType.Boolean, new Boolean[] { UsesDevices }),
                new AssetProperty("!UsesHardDrives", AssetPropertyType.Boolean, new Boolean[] { UsesHardDrives }),
                new AssetProperty("!UsesPrinters", AssetPropertyType.Boolean, new Boolean[] { UsesPrinters }),
                new AssetProperty("!UsesSerialPorts", AssetPropertyType.Boolean, new Boolean[] { UsesSerialPorts }),
                new AssetProperty("!UsesSmartDvcs", AssetPropertyType.Boolean, new Boolean[] { UsesSmartDvcs }),
                new AssetProperty("!VisualStyles", AssetPropertyType.Boolean, new Boolean[] { VisualStyles }),
                new AssetProperty("!AuthLevel", AssetPropertyType.Integer, new Int64[] { AuthLevel }),
                new AssetProperty("!AllowBGInpt", AssetPropertyType.Boolean, new Boolean[] { AllowBGInpt }),
                new AssetProperty("!AutoRecon", AssetPropertyType.Boolean, new Boolean[] { AutoRecon }),
                new AssetProperty("!BandWidthAutoDe", AssetPropertyType.Boolean, new Boolean[] { BandWidthAutoDe }),
                new AssetProperty("!BarPinned", AssetPropertyType.Boolean, new Boolean[] { BarPinned }),
                new AssetProperty("!Compression", AssetPropertyType.Boolean, new Boolean[] { Compression }),
                new AssetProperty("!DisplayConnecti", AssetPropertyType.Boolean, new Boolean[] { DisplayConnecti }),
                new AssetProperty("!EnableSuperPan", AssetPropertyType.Boolean, new Boolean[] { EnableSuperPan }),
                new AssetProperty("!GwBypassLocal", AssetPropertyType.Boolean, new Boolean[] { GwBypassLocal }),
                new AssetProperty("!KeepAliveIntern", AssetPropertyType.Integer, new Int64[] { KeepAliveIntern }),
                new AssetProperty("!LoadBalanceInfo", AssetPropertyType.String, new String[] { LoadBalanceInfo }),
                new AssetProperty("!MinInputSendInt", AssetPropertyType.Integer, new Int64[] { MinInputSendInt }),
                new AssetProperty("!PublicMode", AssetPropertyType.Boolean, new Boolean[] { PublicMode }),
                new AssetProperty("!RestrAdminMode", AssetPropertyType.Boolean, new Boolean[] { RestrAdminMode }),
                new AssetProperty("!GwProfileUsage", AssetPropertyType.Integer, new Int64[] { GwProfileUsage }),
                new AssetProperty("!GwUsageMethod", AssetPropertyType.Integer, new Int64[] { GwUsageMethod })
            };
            // This replaces whatever properties the base record had, rather than appending to
            // them.
            assetEntry.Properties = properties.ToArray();

            // The setting values were copied into new arrays above, and Int64, Boolean and String
            // values cannot change in place. Later edits to this entry's settings therefore do not
            // alter the Properties of the returned record.
            return assetEntry;
        }

        /// <summary>
        /// Stores and returns "host[:port]". The port is shown only when it is neither 3389 nor 0.
        /// For example, host "srv" with port 3390 gives "srv:3390", while port 3389 or 0 gives just
        /// "srv".
        /// </summary>
        public override String UpdateDescription()
        {
            // The assignment expression yields the stored value, so the same string is kept in
            // Description and also returned. Traces: HostName "" with Port 0 gives "". HostName
            // "srv" with Port -1 gives "srv:-1", because only 3389 and 0 are left out. HostName
            // "srv" with Port 22 gives "srv:22".
            return this.Description = $"{this.HostName}{(this.Port != 3389 && this.Port != 0 ? String.Format(":{0}", this.Port) : "")}";
        }

        /// <summary>
        /// Only the credential is protected. HostName and the other settings stay in plain form.
        /// </summary>
        public override void Encrypt(HubInstance instance)
        {
            // Nothing is checked first: the call assumes Credential is set. The instance is passed
            // straight to the credential, which does the work.
            this.Credential.Encrypt(instance);
        }

        /// <summary>
        /// This mirrors Encrypt: only the credential is touched, and HostName and the other
        /// settings are left as they are.
        /// </summary>
        public override void Decrypt(HubInstance instance)
        {
            // The same instance object is passed through unchanged. ToAsset copies whatever state
            // the credential is in after this call.
            this.Credential.Decrypt(instance);
        }
    }
}
