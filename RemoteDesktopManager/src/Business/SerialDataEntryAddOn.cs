/*
 * Holds only the add-on identifier, a Guid parsed once when the type initializes.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SerialDataEntryAddOn
    {
        #region Constructors

        #endregion

        #region Constants

        public static readonly Guid ADDON_ID = new Guid("{A067CAF6-848A-4f33-9926-D03F9702AAF5}");


        #endregion
    }
}
