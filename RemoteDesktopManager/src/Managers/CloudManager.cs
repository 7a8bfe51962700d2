/*
 * Builds the login authentication context and the web client for the cloud data source.
 * GetLoginParameters picks staging settings only on a development computer whose configured
 * RDMOUrl points at the staging host or localhost. In every other case it picks production
 * settings. Both context factories fall back to it when no parameters are passed.
 */
using System;
using Daldevel.IdentityModel;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class CloudManager
    {
        /// <summary>
        /// Uses the authentication window from LucidService and, unlike the windowless variant,
        /// sets no WebProxy.
        /// </summary>
        public static DaldevelAuthenticationContext CreateAuthenticationContext(DaldevelLoginAuthenticationParameters parameters = null)
        {
            var browser = LucidService.GetLucidAuthenticationWindow();
            var loginParameters = parameters ?? GetLoginParameters();

            return new DaldevelAuthenticationContext(browser, loginParameters.Authority, loginParameters.RedirectUri, loginParameters.ClientID, loginParameters.Scope);
        }

        /// <summary>
        /// Passes no window and takes its proxy from ProxyManager.
        /// </summary>
        public static DaldevelAuthenticationContext CreateAuthenticationContextWindowless(DaldevelLoginAuthenticationParameters parameters = null)
        {
            var loginParameters = parameters ?? GetLoginParameters();

            return new DaldevelAuthenticationContext(null, loginParameters.Authority, loginParameters.RedirectUri, loginParameters.ClientID, loginParameters.Scope) { WebProxy = ProxyManager.GetWebProxy() };
        }

        public static DaldevelLoginAuthenticationParameters GetLoginParameters()
        {
            if (SystemManager.IsDevelopmentComputer && (OptionManager.Options.RDMOUrl.Contains("cloud.staging.vendor.example") || OptionManager.Options.RDMOUrl.Contains("localhost")))
                return CreateDaldevelLoginStagingParameters();

            return CreateDaldevelLoginProductionParameters();
        }

        /// <summary>
        /// Ignores the development-computer check: false always gives staging settings.
        /// </summary>
        public static DaldevelLoginAuthenticationParameters GetLoginParameters(bool forProduction)
        {
            if (!forProduction)
                return CreateDaldevelLoginStagingParameters();

            return CreateDaldevelLoginProductionParameters();
        }

        /// <summary>
        /// The client starts with InitialUserName set to the given user name.
        /// </summary>
        public static RDMOWebApiClient CreateWebClient(ICloudDataSource dataSource, string userName)
        {
            return new RDMOWebApiClient(dataSource) { InitialUserName = userName };
        }

        #region Private members
        private static DaldevelLoginAuthenticationParameters CreateDaldevelLoginProductionParameters()
        {
            return new DaldevelLoginAuthenticationParameters
            {
                Authority = "https://login.vendor.example",
                ClientID = "YOUR_PRODUCTION_CLIENT_ID",
                RedirectUri = "https://login.vendor.example/op/success",
                Scope = new[] { "openid", "profile", "email", "hub", "offline_access", "account_read" }
            };
        }

        /// <summary>
        /// Differs from the production settings only in Authority and ClientID; RedirectUri and
        /// Scope are the same.
        /// </summary>
        private static DaldevelLoginAuthenticationParameters CreateDaldevelLoginStagingParameters()
        {

            return new DaldevelLoginAuthenticationParameters
            {
                Authority = "https://login.staging.vendor.example",
                ClientID = "YOUR_STAGING_CLIENT_ID",
                RedirectUri = "https://login.vendor.example/op/success",
                Scope = new[] { "openid", "profile", "email", "hub", "offline_access", "account_read" }
            };

        }
        #endregion
    }
}
