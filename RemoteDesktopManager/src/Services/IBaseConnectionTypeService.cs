using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// A service over the descriptors of one family of entry types.
    /// </summary>
    public interface IBaseConnectionTypeService : IService
    {
        IConnectionTypeDescriptor[] Descriptors { get; }
    }

    /// <summary>
    /// A service over the descriptors of one family of entry types, typed by the family's type
    /// enumeration and descriptor class.
    /// </summary>
    public interface IBaseConnectionTypeService<TConnectionType, TDescriptor> : IBaseConnectionTypeService
    {
        new TDescriptor[] Descriptors { get; }

        TDescriptor Find(TConnectionType connectionType, string connectionSubType);
    }
}
