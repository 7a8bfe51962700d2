/*
 * Exposes session-tool connection types to callers of ISessionToolTypeService by forwarding every
 * member to the static SessionToolTypeManager. The class holds no state of its own, so any
 * instance gives the same results. Descriptor and type ID lookups, default macro-script
 * visibility, quick-script messages and quick-script support are all answered by the manager.
 */
using System.ComponentModel.Design;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class SessionToolConnectionTypeService : ISessionToolTypeService
    {
        public string ServiceName => nameof(SessionToolConnectionTypeService);

        SessionToolConnectionTypeDescriptor[] IBaseConnectionTypeService<SessionToolConnectionType, SessionToolConnectionTypeDescriptor>.Descriptors => SessionToolTypeManager.Descriptors;

        /// <summary>
        /// The base-interface view returns the same manager array typed as
        /// IConnectionTypeDescriptor[] through array covariance; the conversion itself makes no
        /// copy.
        /// </summary>
        IConnectionTypeDescriptor[] IBaseConnectionTypeService.Descriptors => SessionToolTypeManager.Descriptors;

        public SessionToolConnectionTypeDescriptor Find(SessionToolConnectionType sessionToolType, string toolSubType)
        {
            return SessionToolTypeManager.Find(sessionToolType, toolSubType);
        }

        public MacroScriptToolVisibility GetDefaultVisibility(Connection sessionToolConnection)
        {
            return SessionToolTypeManager.GetDefaultVisibility(sessionToolConnection);
        }

        public QuickScriptMessage GetQuickScriptMessage(Connection connection)
        {
            return SessionToolTypeManager.GetQuickScriptMessage(connection);
        }

        public string GetTypeID(SessionToolConnectionType connectionType, string connectionSubType)
        {
            return SessionToolTypeManager.GetTypeID(connectionType, connectionSubType);
        }

        public bool IsQuickScriptSupported(Connection connection)
        {
            return SessionToolTypeManager.IsQuickScriptSupported(connection);
        }

    }
}
