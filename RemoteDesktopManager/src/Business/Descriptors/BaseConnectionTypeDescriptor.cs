using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The part every entry-type descriptor shares: its name, subtype, identifier and image.
    /// </summary>
    public abstract class BaseConnectionTypeDescriptor : IConnectionTypeDescriptor
    {
        public abstract string Name { get; }

        public virtual string SubType => string.Empty;

        /// <summary>
        /// The type's name followed by its subtype, as ConnectionTypeManager.GetTypeID builds it.
        /// </summary>
        public abstract string TypeID { get; }

        public virtual string SvgName => TypeID;

        public virtual ImagePaletteType ImagePaletteType => ImagePaletteType.Session;

        public bool IsAddOn { get; set; }

        public virtual string TypeName(Connection connection)
        {
            return Name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
