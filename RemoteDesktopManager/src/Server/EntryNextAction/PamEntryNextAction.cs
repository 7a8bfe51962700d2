using System;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.Server.EntryNextAction
{
    /// <summary>What a privileged-access server says to do next with a credential: the action, and the credential to use.</summary>
    public class PamEntryNextAction
    {
        public PamEntryNextAction(EntryAction nextAction, Guid credentialID)
        {
            NextAction = nextAction;
            CredentialID = credentialID;
        }

        public EntryAction NextAction { get; }

        public Guid CredentialID { get; }
    }
}
