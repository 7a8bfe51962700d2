// Stand-in for the Password Safe web service (WebService, WebMaintenanceService, WebServiceMultiFactorAuth)
// that PsrApi (005) talks to. Only the endpoints its jobs call; everything is kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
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

namespace PsrServer
{
    /// <summary>
    /// Listens with https on 127.0.0.1 (free port). Its certificate and the CA that signs it are made
    /// at start; the CA is trusted for as long as the server runs through the user's root certificate store.
    /// </summary>
    public sealed class PsrStandInServer : IAsyncDisposable
    {
        private const int Read = 1, Write = 2, Delete = 4, RightRight = 8, All = 0x7f;

        private class User
        {
            public Guid Id; public string Name; public byte[] Salt, Hash, PublicKey; public string EncryptedPrivateKey, OneTimeToken;
        }

        private class Session
        {
            public Guid UserId; public bool MultiFactorDone, Authenticated;
        }

        private class Right
        {
            public Guid DataId, LegitimateId; public int Rights; public string RightKey; public bool OwnerRight, SecuredData;
            public Guid? SealId; public DateTime? ValidFrom, ValidTo;
        }

        private static readonly Guid OneTimeTokenOption = new Guid("5d1b3a4e-0c39-4c1e-9a55-2f4b7f0e6a11");
        private readonly object _lock = new object();
        private readonly RSA _serverKey = RSA.Create(2048);
        private readonly Dictionary<Guid, User> _users = new Dictionary<Guid, User>();
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private readonly Dictionary<Guid, JObject> _containers = new Dictionary<Guid, JObject>();
        private readonly List<Right> _rights = new List<Right>();
        private readonly List<JObject> _bindings = new List<JObject>();
        private readonly Dictionary<Guid, JObject> _rules = new Dictionary<Guid, JObject>();
        private readonly List<(Guid Id, Guid? Parent)> _groups = new List<(Guid Id, Guid? Parent)>();
        private WebApplication _app;
        private X509Certificate2 _trusted;

        /// <summary>host:port to give PsrApi.</summary>
        public string Address { get; private set; }

        public static async Task<PsrStandInServer> Start()
        {
            var server = new PsrStandInServer();
            var certificate = CreateCertificate(out server._trusted);
            // Trusted through the user's root store; chain building rereads it only some time after an earlier load.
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
            builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0, l => l.UseHttps(certificate)));
            server._app = builder.Build();
            server._app.Run(server.Handle);
            await server._app.StartAsync();
            var port = new Uri(server._app.Urls.First()).Port;
            server.Address = $"localhost:{port}";
            return server;
        }

        public async ValueTask DisposeAsync()
        {
            await _app.StopAsync();
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Remove(_trusted);
            }
        }

        /// <summary>
        /// Adds a user as the server's user administration would: salt, login hash and an RSA key pair
        /// whose private key is encrypted with a key derived from the password. A one-time token, when
        /// given, is asked for as a second factor.
        /// </summary>
        public Guid AddUser(string name, string password, string oneTimeToken = null)
        {
            var user = new User { Id = Guid.NewGuid(), Name = name, Salt = RandomNumberGenerator.GetBytes(16), OneTimeToken = oneTimeToken };
            var derived = Rfc2898DeriveBytes.Pbkdf2(password, user.Salt, 10000, HashAlgorithmName.SHA256, 64);
            user.Hash = derived.Take(32).ToArray();
            using (var rsa = RSA.Create(2048))
            using (var aes = Aes.Create())
            {
                user.PublicKey = rsa.ExportSubjectPublicKeyInfo();
                aes.Key = derived.Skip(32).ToArray();
                aes.Padding = PaddingMode.ISO10126;
                user.EncryptedPrivateKey = Convert.ToBase64String(aes.IV.Concat(aes.EncryptCbc(rsa.ExportPkcs8PrivateKey(), aes.IV, PaddingMode.ISO10126)).ToArray());
            }
            lock (_lock) _users[user.Id] = user;
            return user.Id;
        }

        /// <summary>Adds an organisation unit group below parent (none: at the top); owner holds every right on it.</summary>
        public Guid AddGroup(Guid owner, Guid? parent = null)
        {
            var id = Guid.NewGuid();
            lock (_lock)
            {
                _groups.Add((id, parent));
                Grant(id, owner, All, true);
            }
            return id;
        }

        public byte[] PublicKeyOf(Guid userId)
        {
            lock (_lock) return _users[userId].PublicKey;
        }

        // A CA made for this run (the one to trust) and a "localhost" server certificate signed by it.
        private static X509Certificate2 CreateCertificate(out X509Certificate2 authority)
        {
            using (var caKey = RSA.Create(2048))
            using (var key = RSA.Create(2048))
            {
                var now = DateTimeOffset.UtcNow;
                var caRequest = new CertificateRequest("CN=Password Safe stand-in CA " + Guid.NewGuid(), caKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
                caRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign, true));
                caRequest.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(caRequest.PublicKey, false));
                var ca = caRequest.CreateSelfSigned(now.AddDays(-1), now.AddDays(1));
                authority = X509CertificateLoader.LoadCertificate(ca.Export(X509ContentType.Cert));

                var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var names = new SubjectAlternativeNameBuilder();
                names.AddDnsName("localhost");
                names.AddIpAddress(IPAddress.Loopback);
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                var certificate = request.Create(ca, now.AddDays(-1), now.AddHours(23), RandomNumberGenerator.GetBytes(8)).CopyWithPrivateKey(key);
                return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
            }
        }

        private class Failure : Exception
        {
            public readonly int Status;
            public Failure(int status, string message) : base(message) { Status = status; }
        }

        private async Task Handle(HttpContext context)
        {
            // The client joins base and method with extra slashes: "/WebService//Method".
            var path = context.Request.Path.Value.Split('/', StringSplitOptions.RemoveEmptyEntries);
            var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
            int status = 200;
            string answer;
            try
            {
                var request = body.Length > 0 ? JObject.Parse(body) : new JObject();
                JToken result;
                lock (_lock) result = Dispatch(path.Length == 2 ? path[0] + "/" + path[1] : "", request, context.Request.Headers["Token"].ToString());
                answer = result == null ? "" : Out(result).ToString(Formatting.None);
            }
            catch (Failure f)
            {
                status = f.Status;
                answer = new JObject { ["Message"] = f.Message, ["ExceptionCode"] = f.Status, ["AdditionalData"] = "", ["FaultCode"] = "", ["FaultNameSpace"] = "" }.ToString(Formatting.None);
            }
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            await context.Response.WriteAsync(answer);
        }

        private JToken Dispatch(string call, JObject q, string tokenHeader)
        {
            var token = tokenHeader.Length == 0 ? null : JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(tokenHeader)));
            _sessions.TryGetValue((string)token?["SessionKey"] ?? "", out var session);
            if (call == "WebService/OpenSession")
            {
                var key = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24));
                _sessions[key] = new Session();
                return key;
            }
            if (session == null) throw new Failure(401, "No session");
            if (call.StartsWith("WebMaintenanceService/") || call.StartsWith("WebServiceMultiFactorAuth/"))
            {
                return Login(call.Substring(call.IndexOf('/') + 1), q, token, session);
            }
            if (!session.Authenticated) throw new Failure(401, "Not logged in");
            var me = session.UserId;
            switch (call.Substring("WebService/".Length))
            {
                case "CloseSession":
                    _sessions.Remove((string)token["SessionKey"]);
                    return null;
                case "GetOrganisationUnitUser":
                    return UserJson((Guid)q["userId"]);
                case "GetOrganisationUnitStructure":
                    {
                        JObject Group(Guid id) => new JObject { ["$type"] = "JalrotorOrganisationUnitGroup", ["Id"] = id, ["DataStates"] = 1 };
                        return new JArray(_groups.Select(g => new JObject
                        {
                            ["$type"] = "OrganisationUnitStructure", ["OrganisationUnit"] = Group(g.Id),
                            ["ChildrenOrganisationUnits"] = new JArray(_groups.Where(c => c.Parent == g.Id).Select(c => Group(c.Id)))
                        }));
                    }

                case "GetContainerListFilter":
                    return new JObject
                    {
                        ["$type"] = "ContainerListFilter", ["ContainerType"] = q["containerType"], ["DataStates"] = 1,
                        ["FilterGroups"] = new JArray(new JObject { ["$type"] = "ListFilterGroupContent", ["SearchList"] = new JArray() })
                    };
                case "GetContainerList":
                    return new JArray(Filter(me, q));
                case "GetContainerCount":
                    return Filter(me, q).Count();
                case "GetContainer":
                    return Container((Guid)q["id"], me, Read);
                case "GetContainerItem":
                case "GetContainerItemWithSecretValue":
                    {
                        var item = Item((Guid)q["itemId"], me, Read);
                        item = (JObject)item.DeepClone();
                        if (!call.EndsWith("WithSecretValue") && IsPassword(item)) item["Value"] = null;
                        return item;
                    }
                case "AddContainer":
                    {
                        var container = (JObject)q["container"];
                        var id = Guid.NewGuid();
                        container["Id"] = id;
                        container["OrganisationUnitId"] = q["organisationUnitId"];
                        foreach (JObject item in container["Items"] ?? new JArray())
                        {
                            NewItem(item, id, me);
                        }
                        _containers[id] = container;
                        Grant(id, me, All, true);
                        return container;
                    }
                case "UpdateContainer":
                    {
                        var container = (JObject)q["container"];
                        var id = (Guid)container["Id"];
                        var stored = Container(id, me, Write);
                        var old = stored["Items"].Children<JObject>().ToDictionary(i => (Guid)i["Id"]);
                        foreach (JObject item in container["Items"] ?? new JArray())
                        {
                            if (old.TryGetValue((Guid)item["Id"], out var before))
                            {
                                if ((string)item["Value"] == null && IsPassword(item))
                                {
                                    item["Value"] = before["Value"];
                                    item["PublicKey"] = before["PublicKey"];
                                }
                                old.Remove((Guid)item["Id"]);
                            }
                            else
                            {
                                NewItem(item, id, me);
                            }
                        }
                        container["OrganisationUnitId"] = stored["OrganisationUnitId"];
                        _containers[id] = container;
                        _rights.RemoveAll(r => old.ContainsKey(r.DataId));
                        return container;
                    }
                case "DeleteContainer":
                    {
                        var id = (Guid)q["container"]["Id"];
                        var stored = Container(id, me, Delete);
                        var ids = stored["Items"].Select(i => (Guid)i["Id"]).Append(id).ToList();
                        _containers.Remove(id);
                        _rights.RemoveAll(r => ids.Contains(r.DataId));
                        _bindings.RemoveAll(b => ids.Contains((Guid)b["DataId"]) || ids.Contains((Guid)b["ParentDataId"]));
                        return null;
                    }

                case "GetLegitimateDataRights":
                    return new JArray(_rights.Where(r => r.DataId == (Guid)q["dataId"] && Valid(r)).Select(RightJson));
                case "GetLegitimateDataRightsWithTemporalRights":
                    return new JArray(_rights.Where(r => r.DataId == (Guid)q["dataId"] && (r.ValidFrom ?? DateTime.MinValue) <= (DateTime)q["validTo"]
                                                         && (r.ValidTo ?? DateTime.MaxValue) >= (DateTime)q["validFrom"]).Select(RightJson));
                case "GetLegitimateDataRight":
                    {
                        var right = Find((Guid)q["dataId"], (Guid)q["legitimateId"]);
                        return right != null && Valid(right) && (right.Rights & (int)q["rights"]) == (int)q["rights"] ? RightJson(right) : JValue.CreateNull();
                    }
                case "RemoveAllLegitimateDataRights":
                    {
                        // Without allRights the caller's own right stays, so it can rebuild the rights.
                        var dataId = (Guid)q["dataId"];
                        Demand(dataId, me, RightRight);
                        _rights.RemoveAll(r => r.DataId == dataId && ((bool)q["allRights"] || r.LegitimateId != me));
                        return Find(dataId, me) != null ? (JToken)me : JValue.CreateNull();
                    }
                case "BatchUpdateRights":
                    foreach (JObject item in q["items"])
                    {
                        Batch(item, me);
                    }
                    return null;

                case "AddDataBinding":
                    _bindings.Add(new JObject
                    {
                        ["$type"] = "JalrotorDataBinding", ["DataId"] = q["dataId"], ["DataType"] = q["dataType"],
                        ["ParentDataId"] = q["parentId"], ["ParentDataType"] = q["parentType"]
                    });
                    return null;
                case "RemoveAllDataBinding":
                    _bindings.RemoveAll(b => (Guid)b["DataId"] == (Guid)q["id"] && Matches(b["ParentDataType"], q["parentType"]));
                    return null;
                case "GetDataBindingByData":
                    return new JArray(_bindings.Where(b => (Guid)b["DataId"] == (Guid)q["dataId"] && Matches(b["ParentDataType"], q["parentType"])));
                case "GetDataBindingsByParent":
                    return new JArray(_bindings.Where(b => (Guid)b["ParentDataId"] == (Guid)q["parentId"] && Matches(b["DataType"], q["dataType"])));
                case "RemoveDataBinding":
                    _bindings.RemoveAll(b => (Guid)b["DataId"] == (Guid)q["id"] && (Guid)b["ParentDataId"] == (Guid)q["parentId"]);
                    return null;

                case "AddForwardingRule":
                    {
                        var rule = (JObject)q["rule"];
                        rule["Id"] = Guid.NewGuid();
                        rule["TimeStampUtc"] = DateTime.UtcNow;
                        _rules[(Guid)rule["Id"]] = rule;
                        return rule;
                    }
                case "UpdateForwardingRule":
                    {
                        var rule = (JObject)q["rule"];
                        if (!_rules.ContainsKey((Guid)rule["Id"])) throw new Failure(404, "Unknown forwarding rule");
                        rule["TimeStampUtc"] = DateTime.UtcNow;
                        return _rules[(Guid)rule["Id"]] = rule;
                    }
                case "DeleteForwardingRule":
                    if (!_rules.Remove((Guid)q["rule"]["Id"])) throw new Failure(404, "Unknown forwarding rule");
                    return null;
                case "GetForwardingRuleList":
                    return new JArray(_rules.Values);
            }
            throw new Failure(404, "Unknown call " + call);
        }

        private JToken Login(string call, JObject q, JObject token, Session session)
        {
            if (call == "GetOrganisationUnitUserGuid")
            {
                var user = _users.Values.FirstOrDefault(u => u.Name == (string)q["Value"]) ?? throw new Failure(401, "Unknown user");
                session.UserId = user.Id;
                return user.Id;
            }
            if (call == "GetOrganisationUnitServerPublicKey") return Convert.ToBase64String(_serverKey.ExportSubjectPublicKeyInfo());
            if (!_users.TryGetValue(session.UserId, out var me) || (Guid?)token["UserId"] != me.Id) throw new Failure(401, "Unknown user");
            switch (call)
            {
                case "GetOrganisationUnitUserSalt":
                    return Convert.ToBase64String(me.Salt);
                case "CheckAuthentication":
                    {
                        byte[] hash;
                        try
                        {
                            hash = _serverKey.Decrypt(Convert.FromBase64String((string)token["PasswordHash"] ?? ""), RSAEncryptionPadding.OaepSHA256);
                        }
                        catch (CryptographicException)
                        {
                            return 0;
                        }
                        if (!CryptographicOperations.FixedTimeEquals(hash, me.Hash)) return 0;
                        var answer = (string)q["Value"];
                        if (!string.IsNullOrEmpty(answer))
                        {
                            // "|" b64(option guid) ";" b64(session) ";" field,b64(value),field,b64(value)...
                            var parts = Encoding.UTF8.GetString(Convert.FromBase64String(answer)).TrimStart('|').Split(';');
                            var fields = parts[2].Split(',');
                            var values = new Dictionary<string, string>();
                            for (var i = 0; i + 1 < fields.Length; i += 2)
                            {
                                values[fields[i]] = Encoding.UTF8.GetString(Convert.FromBase64String(fields[i + 1]));
                            }
                            if (new Guid(Convert.FromBase64String(parts[0])) != OneTimeTokenOption || me.OneTimeToken == null
                                || !values.TryGetValue("1", out var oneTimeToken) || oneTimeToken != me.OneTimeToken) return 0;
                            session.MultiFactorDone = true;
                        }
                        if (me.OneTimeToken != null && !session.MultiFactorDone) return 2;
                        session.Authenticated = true;
                        return 1;
                    }
                case "GetClientAuthOptions":
                    return new JArray(new JObject
                    {
                        ["$type"] = "JalrotorAuthOptionsLib.AuthOption, JalrotorAuthOptionsLib", ["_guId"] = OneTimeTokenOption,
                        ["_displayName"] = "One-time token", ["_isMandatory"] = true, ["_authType"] = 1, ["_tokenSessionId"] = "",
                        ["_objectCreationUtcTime"] = DateTime.UtcNow, ["_resultValues"] = new JObject { ["OneTimeToken"] = "" }
                    });
                case "GetCurrentUserRightKey":
                    if (!session.Authenticated) throw new Failure(401, "Not logged in");
                    return me.EncryptedPrivateKey;
            }
            throw new Failure(404, "Unknown call " + call);
        }

        private void Batch(JObject item, Guid me)
        {
            var dataId = (Guid)item["DataId"];
            var legitimateId = (Guid)item["LegitimateId"];
            var rights = (int?)item["Rights"] ?? 0;
            Demand(dataId, me, RightRight);
            var right = Find(dataId, legitimateId);
            switch ((int)item["ItemType"])
            {
                case 0: // AddLegitimateDataRight
                    if (right == null) Grant(dataId, legitimateId, rights, false);
                    else right.Rights |= rights;
                    return;
                case 2: // RemoveLegitimateDataRight
                    if (right == null) return;
                    right.Rights &= ~rights;
                    if (right.Rights == 0) _rights.Remove(right);
                    return;
                case 7: // RemoveCurrentOrganisationUnitFromRights: the creator's own right, once others hold rights
                    if (_rights.Any(r => r.DataId == dataId && r.LegitimateId != me)) _rights.RemoveAll(r => r.DataId == dataId && r.LegitimateId == me);
                    return;
            }
            if (right == null) return;
            switch ((int)item["ItemType"])
            {
                case 1: right.RightKey = (string)item["RightKey"]; break;
                case 3: right.SealId = (Guid?)item["SealId"]; break;
                case 4: right.SecuredData = (bool)item["SecuredData"]; break;
                case 5: right.OwnerRight = (bool)item["OwnerRight"]; break;
                case 6: right.ValidFrom = (DateTime?)item["ValidFrom"]; right.ValidTo = (DateTime?)item["ValidTo"]; break;
                case 8: right.Rights = rights; break;
            }
        }

        private IEnumerable<JObject> Filter(Guid me, JObject q)
        {
            var filter = q["filter"] ?? q["containerListFilter"];
            var searches = (filter?["FilterGroups"] ?? new JArray()).SelectMany(g => g["SearchList"] ?? new JArray())
                .Where(s => (bool?)s["FilterActive"] == true && !string.IsNullOrEmpty((string)s["Search"])).ToList();
            return _containers.Values.Where(c => (int)c["ContainerType"] == (int)q["containerType"] && Has(me, (Guid)c["Id"], Read)
                && searches.All(s => Texts(c).Any(t => (bool?)s["ExactSearch"] == true ? t == (string)s["Search"] : t.Contains((string)s["Search"]))));
        }

        private static IEnumerable<string> Texts(JObject container)
        {
            return container["Items"].Where(i => !IsPassword(i)).Select(i => (string)i["Value"]).Append((string)container["Name"]).Where(t => t != null);
        }

        private void NewItem(JObject item, Guid containerId, Guid me)
        {
            item["Id"] = Guid.NewGuid();
            item["ContainerId"] = containerId;
            Grant((Guid)item["Id"], me, All, true);
        }

        private JObject Container(Guid id, Guid me, int rights)
        {
            if (!_containers.TryGetValue(id, out var container)) throw new Failure(404, "Unknown container");
            Demand(id, me, rights);
            return container;
        }

        private JObject Item(Guid id, Guid me, int rights)
        {
            var item = _containers.Values.SelectMany(c => c["Items"].Children<JObject>()).FirstOrDefault(i => (Guid)i["Id"] == id)
                       ?? throw new Failure(404, "Unknown container item");
            Demand(id, me, rights);
            return item;
        }

        private static bool IsPassword(JToken item) => (int)item["ContainerItemType"] == 1 || (int)item["ContainerItemType"] == 10;

        private static bool Matches(JToken value, JToken wanted) => wanted == null || wanted.Type == JTokenType.Null || (int)value == (int)wanted;

        private Right Find(Guid dataId, Guid legitimateId) => _rights.FirstOrDefault(r => r.DataId == dataId && r.LegitimateId == legitimateId);

        private static bool Valid(Right r) => (r.ValidFrom ?? DateTime.MinValue) <= DateTime.UtcNow && (r.ValidTo ?? DateTime.MaxValue) >= DateTime.UtcNow;

        private bool Has(Guid me, Guid dataId, int rights) => _rights.Any(r => r.DataId == dataId && r.LegitimateId == me && Valid(r) && (r.Rights & rights) == rights);

        private void Demand(Guid dataId, Guid me, int rights)
        {
            if (!Has(me, dataId, rights)) throw new Failure(403, "Insufficient rights");
        }

        private void Grant(Guid dataId, Guid legitimateId, int rights, bool owner)
        {
            _rights.Add(new Right { DataId = dataId, LegitimateId = legitimateId, Rights = rights, OwnerRight = owner });
        }

        private JObject UserJson(Guid id)
        {
            if (!_users.TryGetValue(id, out var user)) throw new Failure(404, "Unknown user");
            return new JObject { ["$type"] = "JalrotorOrganisationUnitUser", ["Id"] = user.Id, ["Name"] = user.Name, ["PublicKey"] = user.PublicKey, ["DataStates"] = 1 };
        }

        private JObject RightJson(Right r)
        {
            var legitimate = _users.ContainsKey(r.LegitimateId) ? UserJson(r.LegitimateId) : null;
            return new JObject
            {
                ["$type"] = "JalrotorDataRight", ["DataId"] = r.DataId, ["LegitimateId"] = r.LegitimateId, ["Legitimate"] = legitimate,
                ["LegitimatePublicKey"] = legitimate?["PublicKey"], ["Rights"] = r.Rights, ["RightKey"] = r.RightKey, ["HasRightKey"] = r.RightKey != null,
                ["OwnerRight"] = r.OwnerRight, ["SecuredData"] = r.SecuredData, ["SealId"] = r.SealId, ["ValidFromUtc"] = r.ValidFrom, ["ValidToUtc"] = r.ValidTo
            };
        }

        /// <summary>
        /// A copy with the client's short type tags turned into the server's full names, "$type" first.
        /// </summary>
        private static JToken Out(JToken token)
        {
            if (token is JArray array) return new JArray(array.Select(Out));
            if (!(token is JObject o)) return token.DeepClone();
            var result = new JObject();
            var type = (string)o["$type"];
            if (type != null)
            {
                result["$type"] = type.Contains(",") ? type
                    : type.StartsWith("Jalrotor") ? $"PsrDataLayer.Structure.{type}, PsrDataLayer"
                    : type.Contains("ListFilter") ? $"PsrDataLayer.FilterObjects.{type}, PsrDataLayer"
                    : $"PsrBusinessLayer.DataObjects.{type}, PsrBusinessLayer";
            }
            foreach (var property in o.Properties().Where(p => p.Name != "$type"))
            {
                result[property.Name] = Out(property.Value);
            }
            return result;
        }
    }
}
