/*
 * Identifies the text document session add-on, which supports embedding, and offers IsAddOn to
 * recognize connections that use it by their add-on sub type.
 */
using System;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class TextAddOn : BaseSessionAddOn
    {
        #region Properties

        public const string ADDON_ID = "{A848EF08-3433-439e-BEE3-D63FE6D69456}";

        #endregion

        #region Properties

        public override string AddOnDescription
        {
            get { return "Text AddOn"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override SessionAddOnConnectionCategory ConnectionCategory
        {
            get { return SessionAddOnConnectionCategory.Documents; }
        }

        public override string Name
        {
            get { return "Text"; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        #endregion

        #region Methods

        public static bool IsAddOn(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.AddOn || string.IsNullOrEmpty(connection.ConnectionSubType))
            {
                return false;
            }

            // new Guid(ADDON_ID).ToString() drops the braces and gives hyphenated hex, so after
            // ToUpper a sub type written without braces matches in any letter case, while a braced
            // one does not.
            return connection.ConnectionSubType.ToUpper() == new Guid(TextAddOn.ADDON_ID).ToString().ToUpper();
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            // Callers asking for an editor get PlatformNotSupportedException.
            throw new PlatformNotSupportedException();
        }

        #endregion
    }
}
