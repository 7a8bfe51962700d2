// Stand-in for a Hub that Daldevel.Hub.Core (008) talks to through HubClient: health, pre-login and login,
// vaults, groups, entries and their keys, the current user; the sign-in authority's token endpoint (with its
// discovery document); and the cloud API's user services on its fixed hosts, reached through a proxy here.
// Everything is kept in memory and answers are computed from what the server is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HubServer
{
    /// <summary>
    /// What a cloud sign-in hands the client for one user: its tokens, the authority that refreshes them,
    /// the client's key pair (PKCS#8) and the user's private key wrapped for it (Base64Url).
    /// </summary>
    public class HubStandInSignIn
    {
        public Guid UserId { get; set; }
        public string Email { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string ClientId { get; set; }
        public string Authority { get; set; }
        public byte[] PrivateKey { get; set; }
        public string EncryptedUserPrivateKey { get; set; }
        public Guid PersonalVaultId { get; set; }
    }

    /// <summary>
    /// The Hub listens with http on 127.0.0.1 (free port), at <see cref="Address"/>, which is also the token
    /// authority. The cloud API answers on https for the hosts cloud.staging.example and cloud.production.example
    /// through <see cref="CloudProxy"/>, an https proxy that reaches only those two: a run points at it with
    /// HTTPS_PROXY (or HttpClient.DefaultProxy). Its certificate's CA is trusted through the user's root store
    /// while the server runs.
    /// </summary>
    public sealed class HubStandInServer : IAsyncDisposable
    {
        public static readonly string[] CloudHosts = { "cloud.staging.example", "cloud.production.example" };

        // Enum values as the client numbers them: vault type Company 0 / Personal 1, vault state Active 0.
        private const int Company = 0, Personal = 1, Active = 0, Inactive = 1;

        private class User
        {
            public Guid Id, VaultId; public string Email; public bool Enabled = true; public byte[] PublicKey;
            public readonly List<JObject> Services = new List<JObject>();
        }

        private class Permission
        {
            public bool ViewPassword, ExecuteEntries;
            public JObject ToJson() => new JObject { ["viewPassword"] = ViewPassword, ["executeEntries"] = ExecuteEntries };
        }

        private class Vault
        {
            public Guid Id; public int Type, State; public Guid? Owner;
            public readonly Dictionary<Guid, Permission> Users = new Dictionary<Guid, Permission>(), Groups = new Dictionary<Guid, Permission>();
            public readonly Dictionary<Guid, JObject> Entries = new Dictionary<Guid, JObject>();
        }

        private class Grant
        {
            public bool? ViewPassword, ExecuteEntries;
        }

        private class Tokens
        {
            public Guid UserId; public string ClientId, AccessToken;
        }

        private readonly object _lock = new object();
        private readonly byte[] _hubKey = RandomNumberGenerator.GetBytes(32);
        private readonly RSA _signingKey = RSA.Create(2048);
        private readonly Dictionary<Guid, User> _users = new Dictionary<Guid, User>();
        private readonly Dictionary<Guid, Vault> _vaults = new Dictionary<Guid, Vault>();
        private readonly Dictionary<Guid, HashSet<Guid>> _groups = new Dictionary<Guid, HashSet<Guid>>();
        private readonly Dictionary<(Guid Entry, Guid User), Grant> _grants = new Dictionary<(Guid, Guid), Grant>();
        private readonly Dictionary<string, Guid> _accessTokens = new Dictionary<string, Guid>();
        private readonly Dictionary<string, Tokens> _refreshTokens = new Dictionary<string, Tokens>();
        private readonly Dictionary<string, Guid> _cloudTokenIds = new Dictionary<string, Guid>();
        private readonly HashSet<int> _blockedPlatforms = new HashSet<int>();
        private WebApplication _app;
        private TcpListener _proxy;
        private X509Certificate2 _trusted;
        private int _hubPort, _cloudPort;

        /// <summary>The Hub's base address, http://127.0.0.1:port; also the token authority.</summary>
        public string Address { get; private set; }

        /// <summary>The proxy that reaches the cloud hosts here (http://127.0.0.1:port).</summary>
        public Uri CloudProxy { get; private set; }

        /// <summary>The version the health check reports.</summary>
        public string Version { get; set; } = "2024.3.12.0";

        /// <summary>cloudProxyPort 0 takes a free port.</summary>
        public static async Task<HubStandInServer> Start(int cloudProxyPort = 0)
        {
            var server = new HubStandInServer();
            var certificate = CreateCertificate(out server._trusted);
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(server._trusted);
            }
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                for (var i = 0; i < 40 && !chain.Build(certificate); i++) await Task.Delay(250);
            }
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(k =>
            {
                k.Listen(IPAddress.Loopback, 0);
                k.Listen(IPAddress.Loopback, 0, l => l.UseHttps(certificate));
            });
            server._app = builder.Build();
            server._app.Run(server.Handle);
            await server._app.StartAsync();
            foreach (var url in server._app.Urls.Select(u => new Uri(u)))
            {
                if (url.Scheme == "https") server._cloudPort = url.Port; else server._hubPort = url.Port;
            }
            server.Address = $"http://127.0.0.1:{server._hubPort}";
            server._proxy = new TcpListener(IPAddress.Loopback, cloudProxyPort);
            server._proxy.Start();
            server.CloudProxy = new Uri($"http://127.0.0.1:{((IPEndPoint)server._proxy.LocalEndpoint).Port}");
            _ = server.AcceptTunnels();
            return server;
        }

        public async ValueTask DisposeAsync()
        {
            _proxy.Stop();
            await _app.StopAsync();
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Remove(_trusted);
            }
        }

        /// <summary>
        /// Adds a user with a personal vault and signs them in: the user's key pair (the hub key is wrapped for
        /// its public key), the client's key pair that the user's private key is wrapped for, and tokens.
        /// </summary>
        public HubStandInSignIn AddUser(string email)
        {
            var user = new User { Id = Guid.NewGuid(), Email = email };
            using (var userKey = RSA.Create(2048))
            using (var clientKey = RSA.Create(2048))
            {
                user.PublicKey = userKey.ExportSubjectPublicKeyInfo();
                var signIn = new HubStandInSignIn
                {
                    UserId = user.Id,
                    Email = email,
                    ClientId = "hub-client",
                    PrivateKey = clientKey.ExportPkcs8PrivateKey(),
                    EncryptedUserPrivateKey = Base64Url(Wrap(userKey.ExportPkcs8PrivateKey(), clientKey.ExportSubjectPublicKeyInfo()))
                };
                lock (_lock)
                {
                    var vault = new Vault { Id = Guid.NewGuid(), Type = Personal, State = Active, Owner = user.Id };
                    user.VaultId = signIn.PersonalVaultId = vault.Id;
                    _vaults[vault.Id] = vault;
                    _users[user.Id] = user;
                    (signIn.AccessToken, signIn.RefreshToken) = IssueTokens(user.Id, signIn.ClientId);
                }
                signIn.Authority = Address;
                return signIn;
            }
        }

        public void SetUserEnabled(Guid userId, bool enabled)
        {
            lock (_lock) _users[userId].Enabled = enabled;
        }

        public void AddUserService(Guid userId, string name, string url)
        {
            lock (_lock) _users[userId].Services.Add(new JObject { ["Name"] = name, ["Url"] = url });
        }

        public Guid AddVault(bool active = true)
        {
            var vault = new Vault { Id = Guid.NewGuid(), Type = Company, State = active ? Active : Inactive };
            lock (_lock) _vaults[vault.Id] = vault;
            return vault.Id;
        }

        public Guid AddGroup(params Guid[] userIds)
        {
            var id = Guid.NewGuid();
            lock (_lock) _groups[id] = new HashSet<Guid>(userIds);
            return id;
        }

        public void SetUserPermission(Guid vaultId, Guid userId, bool viewPassword, bool executeEntries)
        {
            lock (_lock) _vaults[vaultId].Users[userId] = new Permission { ViewPassword = viewPassword, ExecuteEntries = executeEntries };
        }

        public void SetGroupPermission(Guid vaultId, Guid groupId, bool viewPassword, bool executeEntries)
        {
            lock (_lock) _vaults[vaultId].Groups[groupId] = new Permission { ViewPassword = viewPassword, ExecuteEntries = executeEntries };
        }

        /// <summary>
        /// Stores an entry as the client sends it (JSON: id, data, metadata), replacing one with the same id.
        /// </summary>
        public void PutEntry(Guid vaultId, string entryJson)
        {
            var entry = JObject.Parse(entryJson);
            var stored = new JObject
            {
                ["id"] = Field(entry, "id"),
                ["data"] = Field(entry, "data"),
                ["metadata"] = Field(entry, "metadata")?.DeepClone() ?? new JObject()
            };
            lock (_lock) _vaults[vaultId].Entries[(Guid)stored["id"]] = stored;
        }

        /// <summary>A right granted to a user on one entry for a time; null leaves that right ungranted.</summary>
        public void GrantTemporary(Guid entryId, Guid userId, bool? viewPassword, bool? executeEntries)
        {
            lock (_lock) _grants[(entryId, userId)] = new Grant { ViewPassword = viewPassword, ExecuteEntries = executeEntries };
        }

        /// <summary>Ends an access token's life: requests with it are answered 401 from now on.</summary>
        public void ExpireAccessToken(string accessToken)
        {
            lock (_lock) _accessTokens.Remove(accessToken);
        }

        /// <summary>Logins from this platform (the hub-platform header) are refused.</summary>
        public void BlockPlatform(int platform)
        {
            lock (_lock) _blockedPlatforms.Add(platform);
        }

        private static string Base64Url(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        private static JToken Field(JObject o, string name) => o.GetValue(name, StringComparison.OrdinalIgnoreCase);

        private (string, string) IssueTokens(Guid userId, string clientId)
        {
            string access = Convert.ToHexString(RandomNumberGenerator.GetBytes(24)), refresh = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
            _accessTokens[access] = userId;
            _refreshTokens[refresh] = new Tokens { UserId = userId, ClientId = clientId, AccessToken = access };
            return (access, refresh);
        }

        // RSA-OAEP-SHA256 of a fresh AES key, then nonce | tag | AES-256-GCM of the data: the layout
        // Daldevel.Cryptography.Managed.DecryptAsymmetric reads.
        private static byte[] Wrap(byte[] data, byte[] publicKey)
        {
            using (var rsa = RSA.Create())
            {
                rsa.ImportSubjectPublicKeyInfo(publicKey, out _);
                byte[] key = RandomNumberGenerator.GetBytes(32), nonce = RandomNumberGenerator.GetBytes(12), tag = new byte[16], cipher = new byte[data.Length];
                using (var gcm = new AesGcm(key, 16)) gcm.Encrypt(nonce, data, cipher, tag);
                return rsa.Encrypt(key, RSAEncryptionPadding.OaepSHA256).Concat(nonce).Concat(tag).Concat(cipher).ToArray();
            }
        }

        private class Failure : Exception
        {
            public readonly int Status;
            public Failure(int status, string message) : base(message) { Status = status; }
        }

        private async Task Handle(HttpContext context)
        {
            var request = context.Request;
            var path = request.Path.Value.Trim('/');
            var form = request.HasFormContentType ? (await request.ReadFormAsync()).ToDictionary(f => f.Key, f => f.Value.ToString()) : new Dictionary<string, string>();
            int status = 200;
            string answer;
            try
            {
                JToken result;
                lock (_lock)
                {
                    result = context.Connection.LocalPort == _cloudPort
                        ? Cloud(request.Method + " " + path, request.Headers.Authorization.ToString(), request.Headers["tokenId"].ToString())
                        : Hub(request.Method + " " + path, request.Headers.Authorization.ToString(), request.Headers["hub-platform"].ToString(), form);
                }
                answer = result.ToString(Formatting.None);
            }
            catch (Failure f)
            {
                status = f.Status;
                answer = path == "connect/token" ? new JObject { ["error"] = f.Message }.ToString(Formatting.None) : new JObject { ["message"] = f.Message }.ToString(Formatting.None);
            }
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            await context.Response.WriteAsync(answer);
        }

        private User Bearer(string authorization)
        {
            var token = authorization.StartsWith("Bearer ") ? authorization.Substring(7) : "";
            if (!_accessTokens.TryGetValue(token, out var userId)) throw new Failure(401, "Unknown or expired token");
            return _users[userId];
        }

        private JToken Hub(string call, string authorization, string platformHeader, Dictionary<string, string> form)
        {
            switch (call)
            {
                case "GET api/healthz":
                    return new JObject { ["version"] = Version };
                case "GET .well-known/openid-configuration":
                    // This discovery document gives only the issuer, the token endpoint and the
                    // key set. An OpenID provider's discovery document also lists fields such as
                    // its authorization endpoint and the response types it supports, so a client
                    // that reads those finds them missing here.
                    return new JObject { ["issuer"] = Address, ["token_endpoint"] = Address + "/connect/token", ["jwks_uri"] = Address + "/.well-known/jwks" };
                case "GET .well-known/jwks":
                    // The key published here signs nothing: IssueTokens hands out random hex
                    // strings, not JWTs, so a client has no token signature to check against this
                    // key set, whereas an OpenID provider serves in its JWKS the keys that verify
                    // the tokens it signs.
                    var key = _signingKey.ExportParameters(false);
                    return new JObject { ["keys"] = new JArray(new JObject { ["kty"] = "RSA", ["use"] = "sig", ["kid"] = "hub-stand-in", ["n"] = Base64Url(key.Modulus), ["e"] = Base64Url(key.Exponent) }) };
                case "POST connect/token":
                    return Refresh(form);
            }
            var me = Bearer(authorization);
            if (!int.TryParse(platformHeader, out var platform)) throw new Failure(400, "hub-platform header missing");
            switch (call)
            {
                case "POST api/prelogin":
                    return new JObject
                    {
                        ["authenticatedUser"] = CurrentUser(me),
                        ["encryptedHubKey"] = me.Enabled ? Convert.ToBase64String(Wrap(_hubKey, me.PublicKey)) : null
                    };
                case "POST api/login":
                    if (!me.Enabled) throw new Failure(403, "User disabled");
                    if (_blockedPlatforms.Contains(platform)) throw new Failure(403, "Platform not allowed");
                    return new JObject();
            }
            if (!me.Enabled) throw new Failure(403, "User disabled");
            if (call == "GET api/users/current") return CurrentUser(me);
            if (call == "GET api/groups") return new JArray(_groups.Select(g => new JObject { ["id"] = g.Key, ["userIds"] = new JArray(g.Value) }));
            if (call == "GET api/vaults") return new JArray(_vaults.Values.Where(v => PermissionOf(me, v) != null).Select(VaultJson));
            var parts = call.Split(' ', '/');
            if (parts.Length < 4 || parts[0] != "GET" || parts[1] != "api" || parts[2] != "vaults" || !Guid.TryParse(parts[3], out var vaultId)) throw new Failure(404, "Unknown call " + call);
            if (!_vaults.TryGetValue(vaultId, out var vault)) throw new Failure(404, "Unknown vault");
            var permission = PermissionOf(me, vault) ?? throw new Failure(403, "No access to the vault");
            if (parts.Length == 4) return VaultJson(vault);
            if (parts[4] != "entries") throw new Failure(404, "Unknown call " + call);
            if (parts.Length == 5) return new JArray(vault.Entries.Values.Select(e => EntryJson(e, me, permission)));
            if (parts.Length != 7 || !Guid.TryParse(parts[5], out var entryId)) throw new Failure(404, "Unknown call " + call);
            if (!vault.Entries.TryGetValue(entryId, out var entry)) throw new Failure(404, "Unknown entry");
            var metadata = (JObject)entry["metadata"];
            switch (parts[6])
            {
                case "password-key":
                    _grants.TryGetValue((entryId, me.Id), out var grant);
                    // The password opens the session too: a user who may only execute gets it, the client hides it.
                    if (!permission.ViewPassword && !permission.ExecuteEntries && grant?.ViewPassword != true && grant?.ExecuteEntries != true)
                        throw new Failure(403, "No right to view passwords or execute entries");
                    return new JObject { ["passwordKey"] = Field(metadata, "passwordKey"), ["sensitiveKey"] = Field(metadata, "sensitiveKey") };
                case "sensitive-key":
                    return new JObject { ["sensitiveKey"] = Field(metadata, "sensitiveKey") };
            }
            throw new Failure(404, "Unknown call " + call);
        }

        private JToken Refresh(Dictionary<string, string> form)
        {
            form.TryGetValue("grant_type", out var grantType);
            form.TryGetValue("refresh_token", out var refreshToken);
            form.TryGetValue("client_id", out var clientId);
            if (grantType != "refresh_token") throw new Failure(400, "unsupported_grant_type");
            if (refreshToken == null || !_refreshTokens.TryGetValue(refreshToken, out var tokens) || tokens.ClientId != clientId) throw new Failure(400, "invalid_grant");
            // Refresh tokens are used once; the access token they went with ends too.
            _refreshTokens.Remove(refreshToken);
            _accessTokens.Remove(tokens.AccessToken);
            var (access, refresh) = IssueTokens(tokens.UserId, clientId);
            // expires_in is always 3600, but nothing here expires a token over time. An access
            // token keeps working until a refresh replaces it or ExpireAccessToken removes it. In
            // OAuth 2.0, expires_in is the access token's lifetime in seconds.
            return new JObject { ["access_token"] = access, ["refresh_token"] = refresh, ["token_type"] = "Bearer", ["expires_in"] = 3600 };
        }

        private static JObject CurrentUser(User me) => new JObject { ["id"] = me.Id, ["isEnabled"] = me.Enabled, ["vaultId"] = me.VaultId };

        // The user's own permission merged with those of the groups they are in; the owner of a personal
        // vault has every right; null when the user has no access.
        private Permission PermissionOf(User me, Vault vault)
        {
            if (vault.Owner == me.Id) return new Permission { ViewPassword = true, ExecuteEntries = true };
            var found = vault.Users.TryGetValue(me.Id, out var own) ? new List<Permission> { own } : new List<Permission>();
            found.AddRange(vault.Groups.Where(g => _groups.TryGetValue(g.Key, out var members) && members.Contains(me.Id)).Select(g => g.Value));
            return found.Count == 0 ? null : new Permission { ViewPassword = found.Any(p => p.ViewPassword), ExecuteEntries = found.Any(p => p.ExecuteEntries) };
        }

        private static JObject VaultJson(Vault vault) => new JObject
        {
            ["id"] = vault.Id,
            ["type"] = vault.Type,
            ["state"] = vault.State,
            ["vaultPermissions"] = new JObject
            {
                ["users"] = new JObject(vault.Users.Select(u => new JProperty(u.Key.ToString(), u.Value.ToJson()))),
                ["groups"] = new JObject(vault.Groups.Select(g => new JProperty(g.Key.ToString(), g.Value.ToJson())))
            }
        };

        private JObject EntryJson(JObject entry, User me, Permission permission)
        {
            _grants.TryGetValue(((Guid)entry["id"], me.Id), out var grant);
            var result = (JObject)entry.DeepClone();
            result["aggregatedUserPermissions"] = permission.ToJson();
            result["aggregatedUserTemporaryPermissions"] = new JObject { ["viewPassword"] = grant?.ViewPassword, ["executeEntries"] = grant?.ExecuteEntries };
            return result;
        }

        private JToken Cloud(string call, string authorization, string tokenId)
        {
            switch (call)
            {
                case "POST api/login/jwt":
                    var me = Bearer(authorization);
                    var id = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
                    _cloudTokenIds[id] = me.Id;
                    return new JValue(id);
                case "GET api/user-services":
                    if (!_cloudTokenIds.TryGetValue(tokenId, out var userId)) throw new Failure(401, "Unknown token id");
                    return new JObject { ["Data"] = new JArray(_users[userId].Services.Select(s => s.DeepClone())) };
            }
            throw new Failure(404, "Unknown call " + call);
        }

        private async Task AcceptTunnels()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _proxy.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                _ = Tunnel(client);
            }
        }

        // An https proxy for the cloud hosts only: "CONNECT host:443" is tunnelled to the https listener here.
        private async Task Tunnel(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var head = new List<byte>();
                    var one = new byte[1];
                    while (!(head.Count >= 4 && head[^4] == '\r' && head[^3] == '\n' && head[^2] == '\r' && head[^1] == '\n') && head.Count < 8192)
                    {
                        if (await stream.ReadAsync(one, 0, 1) == 0) return;
                        head.Add(one[0]);
                    }
                    var line = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n")[0].Split(' ');
                    var target = line.Length == 3 && line[0] == "CONNECT" ? line[1].Split(':')[0] : null;
                    if (!CloudHosts.Contains(target))
                    {
                        await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\n\r\n"));
                        return;
                    }
                    using (var server = new TcpClient())
                    {
                        await server.ConnectAsync(IPAddress.Loopback, _cloudPort);
                        await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection Established\r\n\r\n"));
                        var upstream = server.GetStream();
                        await Task.WhenAny(stream.CopyToAsync(upstream), upstream.CopyToAsync(stream));
                    }
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        // A CA made for this run (the one to trust) and a certificate for the cloud hosts signed by it.
        private static X509Certificate2 CreateCertificate(out X509Certificate2 authority)
        {
            using (var caKey = RSA.Create(2048))
            using (var key = RSA.Create(2048))
            {
                var now = DateTimeOffset.UtcNow;
                var caRequest = new CertificateRequest("CN=Hub stand-in CA " + Guid.NewGuid(), caKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
                caRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign, true));
                caRequest.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(caRequest.PublicKey, false));
                var ca = caRequest.CreateSelfSigned(now.AddDays(-1), now.AddDays(1));
                authority = X509CertificateLoader.LoadCertificate(ca.Export(X509ContentType.Cert));

                var request = new CertificateRequest("CN=" + CloudHosts[1], key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var names = new SubjectAlternativeNameBuilder();
                foreach (var host in CloudHosts) names.AddDnsName(host);
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                var certificate = request.Create(ca, now.AddDays(-1), now.AddHours(23), RandomNumberGenerator.GetBytes(8)).CopyWithPrivateKey(key);
                return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
            }
        }
    }
}
