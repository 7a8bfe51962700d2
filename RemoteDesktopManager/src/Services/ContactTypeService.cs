/*
 * Provides contact-type descriptors and lookups by forwarding to the static ContactTypeManager.
 * The public Descriptors returns the manager's array as IConnectionTypeDescriptor[], and both
 * explicit interface versions cast that same array to ContactTypeDescriptor[].
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class ContactTypeService : IBaseConnectionTypeService<ContactConnectionType, ContactTypeDescriptor>, IContactTypeService
    {
        public IConnectionTypeDescriptor[] Descriptors => ContactTypeManager.Descriptors;

        public string ServiceName => nameof(ContactTypeService);

        /// <summary>
        /// Array casts check the runtime array type, so this works only when the manager's array
        /// really is a ContactTypeDescriptor[] or a more derived array; otherwise
        /// InvalidCastException is thrown.
        /// </summary>
        ContactTypeDescriptor[] IBaseConnectionTypeService<ContactConnectionType, ContactTypeDescriptor>.Descriptors => (ContactTypeDescriptor[])this.Descriptors;

        ContactTypeDescriptor[] IContactTypeService.Descriptors => (ContactTypeDescriptor[])this.Descriptors;

        public ContactTypeDescriptor Find(ContactConnectionType connectionType, string connectionSubType)
        {
            return ContactTypeManager.Find(connectionType, connectionSubType);
        }

        public string GetTypeID(ContactConnectionType connectionType, string connectionSubType)
        {
            return ContactTypeManager.GetTypeID(connectionType, connectionSubType);
        }
    }
}
