using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What every document kind shares: its type and sub type, name and image, the file
    /// extensions it claims (without the dot), the extension a new file gets, and whether the
    /// program can show it itself (embedded) or hands it to the system's application (external).
    /// </summary>
    public abstract class DocumentTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor
    {
        private readonly string name;
        private readonly string svgName;

        protected DocumentTypeDescriptor(DocumentConnectionType connectionType, string name, string svgName, bool supportEmbedded, params string[] filter)
        {
            ConnectionType = connectionType;
            this.name = name;
            this.svgName = svgName;
            SupportEmbedded = supportEmbedded;
            Filter = filter;
        }

        public DocumentConnectionType ConnectionType { get; private set; }

        /// <summary>
        /// The first claimed extension with its dot, e.g. ".docx"; empty for a kind that claims
        /// none.
        /// </summary>
        public string DefaultExtension => Filter.Length == 0 || Filter[0] == "*" ? string.Empty : "." + Filter[0];

        public string[] Filter { get; private set; }

        public Image LargeImage => ImageResources.GetSvgLargeImage(SvgName, ImagePaletteType);

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Document;

        public override string Name => name;

        public Image SmallImage => ImageResources.GetSvgSmallImage(SvgName, ImagePaletteType);

        public bool SupportEmbedded { get; private set; }

        /// <summary>
        /// Every kind can be handed to the system's application for its file.
        /// </summary>
        public bool SupportExternal => true;

        public override string SvgName => svgName;

        public override string TypeID => DocumentTypeManager.GetTypeID(ConnectionType, SubType);
    }
}
