/*
 * Answers whether a connection type descriptor or sub-type is supported, and whether adding that
 * descriptor is supported, by delegating each check to the static SupportManager; the class is
 * internal and stateless.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
    class SupportService : ISupportService
    {
        public string ServiceName => nameof(SupportService);

        public bool IsAddSupport(IConnectionTypeDescriptor descriptor)
        {
            return SupportManager.IsAddSupport(descriptor);
        }

        public bool IsSubTypeSupported(string subType)
        {
            return SupportManager.IsSubTypeSupported(subType);
        }

        public bool IsSupported(IConnectionTypeDescriptor descriptor)
        {
            return SupportManager.IsSupported(descriptor);
        }
    }
}
