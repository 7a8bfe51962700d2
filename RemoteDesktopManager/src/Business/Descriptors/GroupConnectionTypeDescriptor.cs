/*
 * Describes one folder kind as a GroupConnectionType, a display name, a virtual flag and an
 * optional subtype, all fixed at construction. TypeID, SubType and SvgName are derived from the
 * enum value and the subtype. IsOfType finds a descriptor by that same pair.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// One kind of folder (company, customer, server, universal, ...) registered in GroupConnectionTypeManager.
    /// </summary>
    public class GroupConnectionTypeDescriptor : BaseConnectionTypeDescriptor
    {
        private readonly string name;

        public GroupConnectionTypeDescriptor(GroupConnectionType groupType, string name, bool isVirtual = false, string subType = "")
        {
            ConnectionType = groupType;
            this.name = name;
            IsVirtual = isVirtual;
            // A null subtype is stored as empty, so null and "" describe the same folder kind in
            // TypeID and IsOfType.
            GroupSubType = subType ?? string.Empty;
        }

        public GroupConnectionType ConnectionType { get; }

        public bool IsVirtual { get; }

        private string GroupSubType { get; }

        public override string Name => name;

        public override string SubType => GroupSubType;

        /// <summary>
        /// This is the enum name followed by the subtype, so an empty subtype yields just the enum
        /// name.
        /// </summary>
        public override string TypeID => ConnectionType + GroupSubType;

        public override string SvgName => "Group" + ConnectionType;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Folder;

        public bool IsOfType(GroupConnectionType groupType, string subType)
        {
            // The enum value must match exactly, while the subtype is compared ignoring case and
            // null counts as empty. For example, a descriptor built with "Abc" matches "ABC", and
            // one built with "" matches null.
            return groupType == ConnectionType && string.Equals(GroupSubType, subType ?? string.Empty, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
