using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Registers the add-ons the program ships as session types. Load runs while the connection
    /// types are being registered, before their lookups are built.
    /// </summary>
    public static class AddOnManager
    {
        private static readonly List<ISessionAddOn> sessionAddOns = new List<ISessionAddOn>();

        public static ISessionAddOn[] SessionAddOns => sessionAddOns.ToArray();

        public static void Load()
        {
            if (sessionAddOns.Count > 0)
            {
                return;
            }

            Register(new TextAddOn());
            Register(new WindowsExplorerAddOn());
            Register(new AzureStorageExplorerAddOn());
            Register(new VMwareVmrcAddOn());
        }

        public static ISessionAddOn Find(Guid addOnID)
        {
            return sessionAddOns.Find(addOn => addOn.AddOnID == addOnID);
        }

        private static void Register(ISessionAddOn sessionAddOn)
        {
            if (ConnectionTypeManager.RegisterAddOn(sessionAddOn, false) != null)
            {
                sessionAddOns.Add(sessionAddOn);
            }
        }
    }
}
