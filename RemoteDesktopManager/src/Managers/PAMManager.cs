using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Server.EntryNextAction;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Checking a privileged credential out of the server that brokers it.</summary>
    public static class PAMManager
    {
        /// <summary>
        /// Asks the server what to do with the credential; when a session cannot be opened yet,
        /// checks the credential out (for the user) and asks again. Null when the server gives no
        /// answer, there is no user, or the check-out is refused.
        /// </summary>
        public static PamEntryNextAction HandleCheckoutProcess(Guid pamCredentialID, Func<Guid, EntryAction?> getNextAction, Func<Guid, bool> checkout, Guid? userID, DataSourceSettings settings)
        {
            if (pamCredentialID == Guid.Empty || getNextAction == null)
                return null;

            var next = getNextAction(pamCredentialID);
            if (next == null)
                return null;

            if (next.Value != EntryAction.OpenSession)
            {
                if (checkout == null || !userID.HasValue || !checkout(pamCredentialID))
                    return null;

                next = getNextAction(pamCredentialID);
                if (next == null)
                    return null;
            }

            return new PamEntryNextAction(next.Value, pamCredentialID);
        }
    }
}
