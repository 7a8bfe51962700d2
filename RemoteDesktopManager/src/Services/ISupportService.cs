using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered SupportService.
    /// </summary>
    public interface ISupportService : IService
    {
        bool IsAddSupport(IConnectionTypeDescriptor descriptor);
        bool IsSubTypeSupported(string subType);
        bool IsSupported(IConnectionTypeDescriptor descriptor);
    }
}

