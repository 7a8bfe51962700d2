/*
 * Holds one login session against the server. Three web clients share the token that Login builds,
 * and the managers, which reach the server through ServiceClient, are wired together once in the
 * constructor. Login opens a session, names the user and proves the password with a PBKDF2-derived
 * hash sealed for the server's public key. It then runs any multi-factor rounds and unlocks the
 * user's private key into the key manager so items can be decrypted. Logout closes the session and
 * drops the token, the keys and the current user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using PsrApi.Data;
using PsrApi.Data.Enums;
using PsrApi.Internals;
using PsrApi.Internals.EncryptionHelpers;
using PsrApi.Internals.InternalObjects;
using PsrApi.Internals.ServiceClients;
using PsrApi.Managers;

namespace PsrApi
{
    /// <summary>
    /// A session with a Password Safe server: login, the user's keys and the managers.
    /// </summary>
    public class PsrApi
    {
        private readonly PsrWebMaintenanceServiceClient _maintenanceClient;
        private readonly PsrWebMultiFactorAuthServiceClient _multiFactorClient;
        private readonly UserKeyManager _userKeyManager;

        internal PsrWebServiceClient ServiceClient { get; }

        /// <summary>
        /// Null until Login succeeds, and null again after Logout.
        /// </summary>
        public PsrOrganisationUnitUser CurrentUser { get; private set; }

        public ContainerManager ContainerManager { get; }
        public DataBindingManager DataBindingManager { get; }
        public ExternalLinkManager ExternalLinkManager { get; }
        public ForwardingRuleManager ForwardingRuleManager { get; }
        public GenericRightManager GenericRightManager { get; }

        /// <param name="server">host[:port] of the server; https is always used.</param>
        public PsrApi(string server)
        {
            // All three clients get the same server. They share no token until SetToken hands them
            // one.
            ServiceClient = new PsrWebServiceClient(server);
            _maintenanceClient = new PsrWebMaintenanceServiceClient(server);
            _multiFactorClient = new PsrWebMultiFactorAuthServiceClient(server);

            // The right manager is made first because the key manager and several others take it.
            // SealManager, TemplateManager and PasswordManager are reachable only through the
            // managers given them.
            var rightManager = new RightManager(this);
            var ouManager = new OrganisationUnitManager(this);
            _userKeyManager = new UserKeyManager(this, rightManager);
            GenericRightManager = new GenericRightManager(this, rightManager, ouManager, new SealManager(this), _userKeyManager);
            var inheritanceManager = new InheritanceManager(this, rightManager, new TemplateManager(this));
            ContainerManager = new ContainerManager(this, new PasswordManager(this), inheritanceManager, rightManager, _userKeyManager, GenericRightManager);
            DataBindingManager = new DataBindingManager(this);
            ExternalLinkManager = new ExternalLinkManager(this);
            ForwardingRuleManager = new ForwardingRuleManager(this);
        }

        /// <summary>
        /// Logs in; the server may ask for multi-factor steps, which <paramref name="multiFactorAuthentication"/>
        /// answers by filling the request's fields. Throws PsrApiException(Unauthorized) when refused.
        /// </summary>
        public async Task Login(string userName, string password, Action<PsrMultiFactorAuthenticationRequest> multiFactorAuthentication = null)
        {
            // Each SetToken after a step gives the clients the fields known so far for the next
            // call. The session key is set before the user lookup, and the user id before the salt
            // request, which names no user itself.
            var token = new AuthenticationToken { SessionKey = await ServiceClient.OpenSession() };
            SetToken(token);
            token.UserId = await _maintenanceClient.GetOrganisationUnitUserGuid(userName);
            SetToken(token);
            var salt = Convert.FromBase64String(await _maintenanceClient.GetOrganisationUnitUserSalt());
            // The 64 bytes from PBKDF2 (SHA-256, 10000 rounds) serve twice. The first 32,
            // encrypted for the server, become PasswordHash, and the last 32 later decrypt the
            // user's private key.
            var derived = Rfc2898DeriveBytes.Pbkdf2(password, salt, 10000, HashAlgorithmName.SHA256, 64);
            using (var rsa = RSA.Create())
            {
                rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(await _maintenanceClient.GetOrganisationUnitServerPublicKey()), out _);
                token.PasswordHash = Convert.ToBase64String(rsa.Encrypt(derived.Take(32).ToArray(), RSAEncryptionPadding.OaepSHA256));
            }
            SetToken(token);

            // The first check sends empty text, carrying no multi-factor data.
            var result = await _multiFactorClient.CheckAuthentication(string.Empty);
            // Loops while the server asks for more data. With no callback the loop is skipped, and
            // the non-success result leads to the throw below.
            while (result == PsrAuthenticationResult.MoreClientDataRequired && multiFactorAuthentication != null)
            {
                // Only the first offered option is used, and LogonAction fields are left out of
                // the request the callback sees.
                var option = (await _multiFactorClient.GetClientAuthOptions()).First();
                var fields = new List<PsrMultiFactorAuthenticationField>();
                foreach (var field in option)
                {
                    if (field != PsrMultiFactorField.LogonAction) fields.Add(new PsrMultiFactorAuthenticationField(field));
                }
                var request = new PsrMultiFactorAuthenticationRequest
                {
                    Id = option.GuId,
                    AuthenticatorType = option.AuthType,
                    Mandatory = option.IsMandatory,
                    DisplayName = option.DisplayName,
                    RequiredFields = fields
                };
                multiFactorAuthentication(request);
                foreach (var field in request.RequiredFields)
                {
                    // Values the callback leaves null are sent as empty text.
                    option[field.Type] = field.Value ?? string.Empty;
                }
                result = await _multiFactorClient.CheckAuthentication(option.ToSerializationString());
            }
            // On any non-success result the token is cleared on all three clients before the
            // exception is thrown.
            if (result != PsrAuthenticationResult.Success)
            {
                SetToken(null);
                throw new PsrApiException(PsrApiExceptionCode.Unauthorized);
            }

            // The user's private key, encrypted with the second half of the derived bytes: IV, then cipher.
            var encryptedKey = Convert.FromBase64String(await _multiFactorClient.GetCurrentUserRightKey());
            var privateKey = new PsrAes(derived.Skip(32).ToArray(), encryptedKey.Take(16).ToArray()).Decrypt(encryptedKey.Skip(16).ToArray());
            // Keys is emptied first, so afterwards it holds exactly this user's key and none from
            // an earlier login.
            _userKeyManager.Keys.Clear();
            _userKeyManager.Keys.Add(new UserKeyManager.UserKey { Id = token.UserId, PrivateKey = privateKey });
            // CurrentUser is set last, after the keys are in place.
            CurrentUser = await ServiceClient.GetOrganisationUnitUser(token.UserId);
        }

        public async Task Logout()
        {
            // The session is closed while the token is still set, and local state is cleared only
            // after that call returns.
            await ServiceClient.CloseSession();
            SetToken(null);
            _userKeyManager.Keys.Clear();
            CurrentUser = null;
        }

        /// <summary>
        /// The same token object goes to all three clients, and null clears it on each.
        /// </summary>
        private void SetToken(AuthenticationToken token)
        {
            ServiceClient.Token = token;
            _maintenanceClient.Token = token;
            _multiFactorClient.Token = token;
        }
    }
}
