using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ContactTypeService.
    /// </summary>
    public interface IContactTypeService : IBaseConnectionTypeService<ContactConnectionType, ContactTypeDescriptor>
    {
        new ContactTypeDescriptor[] Descriptors { get; }

        string GetTypeID(ContactConnectionType connectionType, string connectionSubType);
    }
}

