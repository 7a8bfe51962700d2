/*
 * Keeps a static registry of application tool add-ons, each wrapped as an ApplicationToolAddOn and
 * tagged with whether it came in as an add-on.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;
using System;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ApplicationToolManager
    {
        private static readonly List<ApplicationToolAddOn> applicationToolAddOns = new List<ApplicationToolAddOn>();

        public static void AddDefaultApplicationTools()
        {
        }

        /// <summary>
        /// Null add-ons and those with an empty AddOnID are ignored; there is no duplicate check,
        /// so registering twice adds two entries.
        /// </summary>
        public static void RegisterAddOn(IApplicationToolAddOn applicationToolAddOn, bool isAddOn)
        {
            if (applicationToolAddOn == null || applicationToolAddOn.AddOnID == Guid.Empty) return;

            applicationToolAddOns.Add(new ApplicationToolAddOn(applicationToolAddOn) { IsAddOn = isAddOn });
        }
    }
}
