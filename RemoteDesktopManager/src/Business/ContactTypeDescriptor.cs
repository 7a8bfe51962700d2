/*
 * Describes a contact kind: one of the four ContactConnectionType values, paired with a display
 * name and an SVG name from which the Contact-palette images are made.
 */
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ContactConnectionType
    {
        Contact,
        Company,
        Customer,
        Employee
    }

    /// <summary>
    /// A contact kind: its type and sub type, name and image.
    /// </summary>
    public class ContactTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor
    {
        private readonly string name;
        private readonly string svgName;

        public ContactTypeDescriptor(ContactConnectionType connectionType, string name, string svgName)
        {
            ConnectionType = connectionType;
            this.name = name;
            this.svgName = svgName;
        }

        public ContactConnectionType ConnectionType { get; private set; }

        /// <summary>
        /// Images are requested from ImageResources on every read, from SvgName and the Contact
        /// palette.
        /// </summary>
        public Image LargeImage => ImageResources.GetSvgLargeImage(SvgName, ImagePaletteType);

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Contact;

        public override string Name => name;

        public Image SmallImage => ImageResources.GetSvgSmallImage(SvgName, ImagePaletteType);

        public override string SvgName => svgName;

        /// <summary>
        /// The ID depends on both the kind and the base's SubType, combined by ContactTypeManager.
        /// </summary>
        public override string TypeID => ContactTypeManager.GetTypeID(ConnectionType, SubType);
    }
}
