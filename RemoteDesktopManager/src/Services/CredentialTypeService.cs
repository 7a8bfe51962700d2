/*
 * Exposes credential-resolver connection types through the generic type-service interface by
 * forwarding to the static CredentialTypeManager. Find resolves a descriptor from a connection or
 * from a type and subtype pair. The explicit Descriptors implementation casts the manager's array
 * to the resolver descriptor array type, which succeeds only when the array's runtime type
 * matches.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class CredentialTypeService : IBaseConnectionTypeService<CredentialResolverConnectionType, CredentialResolverConnectionTypeDescriptor>
    {
        public IConnectionTypeDescriptor[] Descriptors => CredentialTypeManager.Descriptors;

        public string ServiceName => nameof(CredentialTypeService);

        CredentialResolverConnectionTypeDescriptor[] IBaseConnectionTypeService<CredentialResolverConnectionType, CredentialResolverConnectionTypeDescriptor>.Descriptors => (CredentialResolverConnectionTypeDescriptor[])this.Descriptors;

        public CredentialResolverConnectionTypeDescriptor Find(Business.Connection connection)
        {
            return CredentialTypeManager.Find(connection);
        }

        public CredentialResolverConnectionTypeDescriptor Find(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            return CredentialTypeManager.Find(connectionType, connectionSubType);
        }
    }
}
