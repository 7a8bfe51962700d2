using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What every registry (connection, group, credential, document, VPN, ...) knows of one of its types.
    /// </summary>
    public interface IConnectionTypeDescriptor
    {
        string Name { get; }

        string SubType { get; }

        string TypeID { get; }

        string SvgName { get; }

        ImagePaletteType ImagePaletteType { get; }

        bool IsAddOn { get; set; }
    }
}
