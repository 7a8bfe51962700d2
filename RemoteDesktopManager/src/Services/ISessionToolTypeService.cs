/*
 * Declares the session tool type service on top of the shared connection type service for
 * SessionToolConnectionType. It adds a tool entry's default visibility, quick script support and
 * message, and a type ID built from type and sub-type.
 */
using System.ComponentModel.Design;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered SessionToolConnectionTypeService.
    /// </summary>
    public interface ISessionToolTypeService : IBaseConnectionTypeService<SessionToolConnectionType, SessionToolConnectionTypeDescriptor>
    {
        MacroScriptToolVisibility GetDefaultVisibility(Connection sessionToolConnection);
        QuickScriptMessage GetQuickScriptMessage(Connection connection);
        string GetTypeID(SessionToolConnectionType connectionType, string connectionSubType);
        bool IsQuickScriptSupported(Connection connection);
    }
}

