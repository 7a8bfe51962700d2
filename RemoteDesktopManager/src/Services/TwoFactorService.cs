/*
 * Exposes two-factor authentication descriptors and checks by forwarding each call to the static
 * TwoFactorManager, with no state of its own. Descriptors can be found by authentication type or
 * by name. A TwoFactorInfo is validated either against a specific data source or in server mode.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class TwoFactorService : ITwoFactorService
    {
        public BaseTwoFactorDescriptor[] Descriptors => TwoFactorManager.Descriptors;

        public string ServiceName => nameof(TwoFactorService);

        public void EditDataSourceMFA()
        {
            TwoFactorManager.EditDataSourceMFA();
        }

        public BaseTwoFactorDescriptor Find(TwoFactorAuthenticationType authenticationType)
        {
            return TwoFactorManager.Find(authenticationType);
        }

        public BaseTwoFactorDescriptor FindByName(string name)
        {
            return TwoFactorManager.FindByName(name);
        }

        /// <summary>
        /// Takes both the info and the data source it is checked against, while ValidateServerMode
        /// needs only the info.
        /// </summary>
        public bool ValidateDataSourceMode(TwoFactorInfo info, BaseConnectionDataSource dataSource)
        {
            return TwoFactorManager.ValidateDataSourceMode(info, dataSource);
        }

        public bool ValidateServerMode(TwoFactorInfo info)
        {
            return TwoFactorManager.ValidateServerMode(info);
        }
    }
}
