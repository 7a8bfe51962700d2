/*
 * Carries a file as a hub entry and converts it to and from two asset shapes: AssetDocument, whose
 * content is a base64 string, and AssetDocumentWithContent, whose content is raw bytes. Reading
 * prefers AssetDocument when both are present, while writing picks the shape from the server's
 * major version, using raw bytes below 2. ToAsset also fills MediaType from the extension when
 * empty and overwrites Filename from the entry name, so calling it changes this entry.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;
using System;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!Document")]
    public class DocumentEntry : HubEntry
    {
        // Properties

        public string Extension
        {
            get; set;
        }

        public byte[] File
        {
            get; set;
        }

        public string Filename
        {
            get; set;
        }

        internal string MediaType
        {
            get; set;
        }

        public AssetServerInformation ServerInformation
        {
            get; set;
        } = new AssetServerInformation()
        {
            IsEnabled = false,
            Version = "2.0.0.0"
        };

        // Constructors

        public DocumentEntry()
        {
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public DocumentEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
            
        }

        public DocumentEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            if (assetEntry.Document != null)
            {
                MediaType = assetEntry.Document.MediaType;
                Filename = assetEntry.Document.Filename;
                Extension = assetEntry.Document.Extension;

                if (assetEntry.Document.Content != null)
                {
                    // Convert.FromBase64String throws FormatException on malformed base64. When
                    // the asset has no content, File stays null rather than becoming an empty
                    // array.
                    File = Convert.FromBase64String(assetEntry.Document.Content);
                }
            }
            else if (assetEntry.DocumentWithContent != null)
            {
                MediaType = assetEntry.DocumentWithContent.MediaType;
                Filename = assetEntry.DocumentWithContent.Filename;
                File = assetEntry.DocumentWithContent.Content;
                // Path.GetExtension keeps the leading dot, so "scan.PDF" gives ".PDF"; ToAsset
                // trims that dot when rebuilding the filename.
                Extension = System.IO.Path.GetExtension(Filename);
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor so the entry key is set from the class attribute
        /// before the document fields are copied.
        /// </summary>
        public DocumentEntry(AssetDocument assetDocument, AssetServerInformation serverInformation) : this()
        {
            MediaType = assetDocument.MediaType;
            Filename = assetDocument.Filename;
            Extension = assetDocument.Extension;
            File = assetDocument.Content != null ? Convert.FromBase64String(assetDocument.Content) : null;
            ServerInformation = serverInformation;
        }

        // Methods

        public override void Encrypt(HubInstance instance)
        {
            File = instance.EncryptFile(File);
        }

        public override void Decrypt(HubInstance instance)
        {
            // A null File stays null rather than being passed to DecryptFile.
            File = File != null ? instance.DecryptFile(File) : null;
        }

        public override string GetEntryTypeName()
        {
            return "Document";
        }

        public override AssetEntry ToAsset()
        {
            var assetEntry = base.ToAsset();

            if (string.IsNullOrEmpty(MediaType))
            {
                // MediaType is derived only when empty, and the result is stored on the entry, so
                // later calls keep it.
                MediaType = DocumentHelper.GetMimeType(Extension);
            }
            
            assetEntry.ImageKey = DocumentHelper.GetDocumentImageKey(Extension);
            // The filename is rebuilt from the entry name: Name "Report" with Extension ".pdf"
            // gives "Report.pdf", and with no Extension just "Report".
            Filename = string.IsNullOrEmpty(Extension) ? Name : $"{Name}.{Extension.TrimStart('.')}";

            if (ServerInformation.GetMajorServerVersion() < 2)
            {
                assetEntry.DocumentWithContent = new AssetDocumentWithContent()
                {
                    Content = File,
                    MediaType = MediaType,
                    Filename = Filename
                };
            }
            else
            {
                assetEntry.Document = new AssetDocument()
                {
                    Filename = Filename,
                    MediaType = MediaType,
                    Extension = Extension
                };

                // Content and Size are set only when there is a file. Size is the raw byte count,
                // not the base64 length: 3 bytes become 4 base64 characters, but Size is 3.
                if (File != null)
                {
                    assetEntry.Document.Content = Convert.ToBase64String(File);
                    assetEntry.Document.Size = File.Length;
                }
            }

            return assetEntry;
        }
    }
}
