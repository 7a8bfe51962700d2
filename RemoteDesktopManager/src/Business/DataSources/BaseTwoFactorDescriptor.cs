using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A multi-factor method: its type and name, and how it checks a second factor when a data
    /// source is opened (data-source mode) or the application is unlocked (application mode).
    /// A method that needs a device or a vendor service refuses: none can be reached here.
    /// </summary>
    public abstract class BaseTwoFactorDescriptor
    {
        protected BaseTwoFactorDescriptor(TwoFactorAuthenticationType authenticationType, string name)
        {
            AuthenticationType = authenticationType;
            Name = name;
        }

        public TwoFactorAuthenticationType AuthenticationType { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The application lock's own second factor; true when none of this kind is set up.
        /// </summary>
        public virtual bool ValidateApplicationMode()
        {
            return true;
        }

        public virtual bool ValidateDataSourceMode(TwoFactorInfo info)
        {
            return Refuse();
        }

        protected bool Refuse()
        {
            UIService.ShowErrorMessage(string.Format("{0} multi-factor authentication is not available here.", Name));
            return false;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
