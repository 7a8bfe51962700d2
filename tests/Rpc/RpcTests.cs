/*
 * Tests exercise a two-way RPC library in which a server and a client connect over plain TCP,
 * named pipes or TLS. Each side registers an object whose interface the other side calls through
 * generated proxies, and errors reach the caller through the client's OnError event. Pair builds
 * one such connection per test: it gives pipes a unique name and TCP a system-chosen port, and for
 * TLS it makes a throwaway CA, trusts it in the user's root store and removes it again on
 * disposal. Further tests check refused or dropped connections and the static Logger's sinks,
 * whose global settings are restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Rpc;
using Daldevel.Rpc.Utils;
using Xunit;

namespace Tests.Rpc
{
    /// <summary>
    /// The methods cover a ref argument, a void method that throws, an out and ref pair, and
    /// generic collections with an enum argument, so proxies must marshal each of these shapes.
    /// </summary>
    public interface IHost
    {
        int Add(int a, int b, ref string note);

        string Echo(string text);

        void Fail(string reason);

        bool Split(int value, out int half, ref long rest);

        List<string> Describe(Dictionary<string, int> counts, Environment.SpecialFolder folder);
    }

    public interface IGuest
    {
        string Join(string left, string right, ref string note);
    }

    /// <summary>
    /// Host is the server's callee, and each result follows directly from the arguments so the
    /// tests can predict it.
    /// </summary>
    public class Host : IHost
    {
        public int Add(int a, int b, ref string note)
        {
            // Appending the sum to note shows on the caller's side whether ref arguments come
            // back: "n" with 2 and 3 becomes "n+5".
            note += "+" + (a + b);
            return a + b;
        }

        public string Echo(string text) => text;

        public void Fail(string reason) => throw new InvalidOperationException(reason);

        public bool Split(int value, out int half, ref long rest)
        {
            // For 7, half is 3, 1 is added to rest, and the method returns true because 7 is
            // positive.
            half = value / 2;
            rest += value % 2;
            return value > 0;
        }

        public List<string> Describe(Dictionary<string, int> counts, Environment.SpecialFolder folder) =>
            new List<string> { folder.ToString(), counts["a"].ToString() };
    }

    /// <summary>
    /// Guest is the client's callee and the target of the calls the server makes back.
    /// </summary>
    public class Guest : IGuest
    {
        public string Join(string left, string right, ref string note)
        {
            note += "!";
            return left + "-" + right;
        }
    }

    public class RpcTests
    {
        // A connected pair: the server serves IHost, the client serves IGuest.
        private sealed class Pair : IDisposable
        {
            public readonly Server Server;
            public readonly Client Client;
            public readonly List<string> ClientErrors = new List<string>();
            /// <summary>
            /// Set only for TLS; Dispose removes this CA from the user's root store when it is
            /// non-null.
            /// </summary>
            private readonly X509Certificate2 authority;

            public Pair(string transport)
            {
                // A unique pipe name for each pair keeps repeated or parallel runs from colliding.
                string pipe = "rpc-test-" + Guid.NewGuid().ToString("N");
                X509Certificate2 certificate = null;
                try
                {
                    if (transport == "tls")
                    {
                        // The CA goes into the current user's root store so that the client's
                        // chain validation of the server certificate succeeds.
                        certificate = MakeCertificate(out authority);
                        using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
                        {
                            store.Open(OpenFlags.ReadWrite);
                            store.Add(authority);
                        }

                        // Chain building rereads the user's roots only some time after an earlier load in this process.
                        using (var chain = new X509Chain())
                        {
                            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                            // The loop makes at most 40 attempts 250 ms apart, about ten seconds;
                            // if the chain never builds, the loop simply ends and setup carries
                            // on.
                            for (int i = 0; i < 40 && !chain.Build(certificate); i++)
                            {
                                Thread.Sleep(250);
                            }
                        }
                    }

                    // Port 0 lets the operating system choose a free port, which is read back from
                    // Server.Port for the client; the pipe variant has no port.
                    Server = new Server(transport == "pipe"
                        ? new PipeServerSettings(pipe)
                        : new TcpServerSettings(IPAddress.Loopback, 0, certificate));
                    Server.RegisterCallee(new Host());
                    int port = transport == "pipe" ? 0 : Server.Port;
                    // The TLS client names localhost, which matches the certificate's DNS name,
                    // while plain TCP connects to the literal loopback address.
                    Client = new Client(transport == "pipe" ? new PipeClientSettings(pipe)
                        : transport == "tls" ? new TcpClientSettings("localhost", "localhost", port)
                        : new TcpClientSettings("127.0.0.1", port));
                    // Errors reported to the client are collected so tests can assert there were
                    // none, or exactly one of a given kind.
                    Client.OnError += (peer, message) => ClientErrors.Add(message);
                    Client.RegisterCallee(new Guest());
                }
                catch
                {
                    // If any step fails, Dispose closes whatever was already created and takes the
                    // CA back out of the root store before the exception propagates; it tolerates
                    // fields that are still null.
                    Dispose();
                    throw;
                }
            }

            public void Dispose()
            {
                Server?.Close();
                Client?.Close();
                if (authority != null)
                {
                    using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
                    {
                        store.Open(OpenFlags.ReadWrite);
                        store.Remove(authority);
                    }
                }
            }

            // A test CA, trusted through the user's root store, and a "localhost" server certificate from it.
            private static X509Certificate2 MakeCertificate(out X509Certificate2 authority)
            {
                using (RSA caKey = RSA.Create(2048))
                using (RSA key = RSA.Create(2048))
                {
                    // The GUID makes each CA's subject distinct, so the removal in Dispose touches
                    // only this run's CA. The extensions mark it as a CA with no path length limit
                    // that may sign certificates.
                    var caRequest = new CertificateRequest("CN=Rpc Test CA " + Guid.NewGuid(), caKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                    caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
                    caRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign, true));
                    caRequest.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(caRequest.PublicKey, false));
                    DateTimeOffset now = DateTimeOffset.UtcNow;
                    // Validity starts five minutes in the past, so the certificate is already
                    // valid despite small clock differences, and it lasts one hour.
                    X509Certificate2 ca = caRequest.CreateSelfSigned(now.AddMinutes(-5), now.AddHours(1));
                    // Exporting and reloading the public part gives a copy without the private
                    // key, and that copy is what goes into the root store.
                    authority = X509CertificateLoader.LoadCertificate(ca.Export(X509ContentType.Cert));

                    // The leaf has the common name and DNS name localhost, an extended key usage
                    // limited to the single OID given, and it expires within the CA's one-hour
                    // window.
                    var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                    var names = new SubjectAlternativeNameBuilder();
                    names.AddDnsName("localhost");
                    request.CertificateExtensions.Add(names.Build());
                    request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
                        new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                    // CopyWithPrivateKey attaches the leaf's key so the server can use the
                    // certificate for TLS; the serial number is fixed.
                    return request.Create(ca, now.AddMinutes(-5), now.AddMinutes(30), new byte[] { 1, 2, 3, 4 })
                        .CopyWithPrivateKey(key);
                }
            }
        }

        [Theory]
        [InlineData("tcp")]
        [InlineData("pipe")]
        [InlineData("tls")]
        public void BothSidesCallEachOtherThroughGeneratedProxies(string transport)
        {
            using (var pair = new Pair(transport))
            {
                // Both calls check note on return: the server appends "+5", the client's Guest
                // appends "!", and the server-to-client call shows the link also works in reverse.
                string note = "n";
                Assert.Equal(5, pair.Client.InstanciateProxy<IHost>().Add(2, 3, ref note));
                Assert.Equal("n+5", note);

                note = "m";
                Assert.Equal("a-b", pair.Server.InstanciateProxy<IGuest>().Join("a", "b", ref note));
                Assert.Equal("m!", note);
                Assert.Empty(pair.ClientErrors);
            }
        }

        [Theory]
        [InlineData("tcp")]
        [InlineData("pipe")]
        public void MessageLargerThan32KbArrivesWhole(string transport)
        {
            using (var pair = new Pair(transport))
            {
                // At 40003 characters the text exceeds 32 KB (32768), so it cannot fit in a single
                // chunk of that size, and the "end" suffix makes any truncation visible.
                string text = new string('x', 40000) + "end";
                Assert.Equal(text, pair.Client.InstanciateProxy<IHost>().Echo(text));
            }
        }

        [Fact]
        public void ProxiesPassOutParametersAndGenericOrNestedTypes()
        {
            using (var pair = new Pair("tcp"))
            {
                IHost host = pair.Client.InstanciateProxy<IHost>();
                long rest = 10;
                // Split(7) gives half 3 and raises rest from 10 to 11; Describe returns the
                // folder's enum name and the count stored under "a".
                Assert.True(host.Split(7, out int half, ref rest));
                Assert.Equal(3, half);
                Assert.Equal(11, rest);
                Assert.Equal(new List<string> { "Desktop", "2" },
                    host.Describe(new Dictionary<string, int> { { "a", 2 } }, Environment.SpecialFolder.Desktop));
                Assert.Empty(pair.ClientErrors);
            }
        }

        [Fact]
        public void FailuresReachTheCallerAsErrors()
        {
            using (var pair = new Pair("tcp"))
            {
                // The server registered no IGuest callee.
                string note = "n";
                // The proxy returns null instead of throwing, and the failure surfaces as one
                // client error naming InvalidInterface.
                Assert.Null(pair.Client.InstanciateProxy<IGuest>().Join("a", "b", ref note));
                Assert.Contains("InvalidInterface", Assert.Single(pair.ClientErrors));

                pair.ClientErrors.Clear();
                // An exception thrown by the remote method does not propagate either; it produces
                // one client error naming InvocationFailed.
                pair.Client.InstanciateProxy<IHost>().Fail("boom");
                Assert.Contains("InvocationFailed", Assert.Single(pair.ClientErrors));
            }
        }

        [Fact]
        public void ClientFailsAtOnceWhenNothingListens()
        {
            // Binding port 0 and stopping at once yields a port on which nothing listens, so the
            // connection is refused, and the five-second bound checks that the constructor throws
            // without retrying for long.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var watch = Stopwatch.StartNew();
            Assert.ThrowsAny<Exception>(() => new Client(new TcpClientSettings("127.0.0.1", port)));
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(5));

            // A peer that closes before the handshake leaves the client disconnected.
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The listener accepts one connection and closes it straight away; the continuation is
            // not awaited.
            listener.AcceptTcpClientAsync().ContinueWith(accepted => accepted.Result.Close());
            try
            {
                var client = new Client(new TcpClientSettings("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                Assert.Equal(ClientState.Disconnected, client.State);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void LoggerWritesEnabledTypesToEverySink()
        {
            string id = Guid.NewGuid().ToString("N");
            string file = Path.Combine(Path.GetTempPath(), id + ".log");
            // Logger settings are static, so the original console writer and every changed setting
            // are restored in finally to keep them from affecting other tests.
            TextWriter original = Console.Out;
            var console = new StringWriter();
            var memory = new StringWriter();
            Console.SetOut(console);
            Logger.Settings.LogToConsole = true;
            Logger.Settings.LogToMemory = true;
            Logger.Settings.LogFilePath = file;
            // With Debug disabled, only the warning should reach the console, memory and file
            // sinks.
            Logger.DisableLogType(LogType.Debug);
            try
            {
                Logger.Warning("shown " + id);
                Logger.Debug("hidden " + id);
                // All sinks are switched off before printing, so the memory writer receives only
                // the stored log written by PrintLogsToConsole and no new entries.
                Logger.Settings.LogToConsole = Logger.Settings.LogToMemory = false;
                Logger.Settings.LogFilePath = null;
                Console.SetOut(memory);
                Logger.PrintLogsToConsole();
            }
            finally
            {
                Console.SetOut(original);
                Logger.Settings.LogToConsole = Logger.Settings.LogToMemory = false;
                Logger.Settings.LogFilePath = null;
                Logger.EnableLogType(LogType.Debug);
            }

            // Each of the three sinks must contain the warning with its type marker and none of
            // the debug message.
            foreach (string text in new[] { console.ToString(), memory.ToString(), File.ReadAllText(file) })
            {
                Assert.Contains("[Warning]", text);
                Assert.Contains("shown " + id, text);
                Assert.DoesNotContain("hidden " + id, text);
            }
            File.Delete(file);
        }
    }
}
