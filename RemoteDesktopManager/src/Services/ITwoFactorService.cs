/*
 * Declares the two-factor service: its descriptors, lookup by authentication type or by name,
 * editing the data source's second-factor settings, and a bool check of a TwoFactorInfo against a
 * data source or in server mode.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered TwoFactorService.
    /// </summary>
    public interface ITwoFactorService : IService
    {
        BaseTwoFactorDescriptor[] Descriptors { get; }
        void EditDataSourceMFA();
        BaseTwoFactorDescriptor Find(TwoFactorAuthenticationType authenticationType);
        BaseTwoFactorDescriptor FindByName(string name);
        bool ValidateDataSourceMode(TwoFactorInfo info, BaseConnectionDataSource dataSource);
        bool ValidateServerMode(TwoFactorInfo info);
    }
}

