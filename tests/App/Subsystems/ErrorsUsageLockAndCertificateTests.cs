/*
 * Mixes the program's own process with in-process calls: ProgramRunner starts the program so that
 * it writes a user folder, then InUserFolder runs manager code against that folder through
 * runner.InProcess after loading the sensitive options. Said swaps Console.In and Console.Error
 * while an action runs and returns what it wrote to the error stream. FreePort picks a loopback
 * port for the MySQL connection and the HTTP listener. The Program collection keeps these tests
 * from running in parallel with others in it, since they change process-wide console streams and
 * static manager state such as ConnectionManager.DataSource.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using Microsoft.Data.Sqlite;
using MySqlConnector;
using OtpNet;
using Tests.App.Start;
using Xunit;

namespace Tests.App.Subsystems
{
    /// <summary>
    /// Error handling, usage analytics, the authenticator lock and certificates, run through the
    /// program (its own process) where its start reaches them, else through its managers here.
    /// </summary>
    [Collection("Program")]
    public class ErrorsUsageLockAndCertificateTests
    {
        [Fact]
        public void ErrorsAreIgnoredLoggedShownOrOfferedAsConnectionFailures()
        {
            using (var runner = new ProgramRunner())
            {
                StartUser.Start(runner);
                InUserFolder(runner, () =>
                {
                    // The default data source from the user folder is made current for the
                    // handlers below, and set back to null at the end of the action.
                    ConnectionManager.DataSource = DataSourceManager.GetDefaultDataSource();
                    string said = Said(string.Empty, () =>
                    {
                        // Ignored and logged: nothing said.
                        Assert.True(ErrorManager.HandleError(new InvalidComObjectException("COM object that has been separated from its underlying RCW cannot be used.")));
                        Assert.True(ErrorManager.HandleError(new ObjectDisposedException("gone")));
                    });
                    Assert.Equal(string.Empty, said);

                    // An AggregateException whose inner message names FIPS is handled and shows
                    // the resource message about FIPS.
                    Assert.Contains(MsgResources.FIPSMustBeEnabled, Said(string.Empty, () => Assert.True(ErrorManager.HandleError(new AggregateException(new Exception("Windows Platform FIPS validated only"))))));

                    // A MySQL server that does not answer: the unable-to-connect message.
                    var mysql = Assert.ThrowsAny<MySqlException>(() =>
                    {
                        // The port was just found free, so nothing listens and Open fails within
                        // the five second connection timeout.
                        using (var connection = new MySqlConnection($"Server=127.0.0.1;Port={FreePort()};Connection Timeout=5"))
                        {
                            connection.Open();
                        }
                    });
                    // IsSQLException does not take this fault as error 1042, yet HandleError still
                    // shows the unable-to-connect message.
                    Assert.False(ErrorManager.IsSQLException(mysql, 1042));
                    Assert.Contains("Unable to connect to the data source", Said(string.Empty, () => Assert.True(ErrorManager.HandleError(mysql))));

                    // A SQLite fault is no SQL Server error; the schema message shows it.
                    var sqlite = Assert.Throws<SqliteException>(() =>
                    {
                        // An in-memory SQLite database has no tables, so the query fails with a no
                        // such table error.
                        using (var connection = new SqliteConnection("Data Source=:memory:"))
                        {
                            connection.Open();
                            using (var command = connection.CreateCommand())
                            {
                                command.CommandText = "SELECT * FROM Missing";
                                command.ExecuteScalar();
                            }
                        }
                    });
                    var wrapped = new InvalidOperationException("load failed", sqlite);
                    // IsSQLException does not match the wrapped SQLite fault, while IsException on
                    // DbException and the message text finds it even inside an AggregateException
                    // around the wrapper; a text the message lacks gives false.
                    Assert.False(ErrorManager.IsSQLException(wrapped, "no such table"));
                    Assert.True(ErrorManager.IsException<System.Data.Common.DbException>(new AggregateException(wrapped), "no such table"));
                    Assert.False(ErrorManager.IsException<System.Data.Common.DbException>(wrapped, "syntax error"));
                    // ProcessSchemaException writes the SQLite message itself to standard error.
                    Assert.Contains("no such table: Missing", Said(string.Empty, () => ErrorManager.ProcessSchemaException(ConnectionManager.DataSource, sqlite)));

                    // An unknown fault: the caller's when the application's code raised it, else logged.
                    var ours = Assert.ThrowsAny<ArgumentException>(() => CertificateManager.FindCertificate(null, StoreName.My, StoreLocation.CurrentUser));
                    Assert.False(ErrorManager.HandleError(ours));
                    Assert.True(ErrorManager.HandleError(new ArgumentException("not ours")));
                    ConnectionManager.DataSource = null;
                });
            }
        }

        [Fact]
        public void UsageIsSentToTheLoopbackEndpointOnceEveryFourDaysWhenShared()
        {
            using (var runner = new ProgramRunner())
            using (var listener = new HttpListener())
            {
                int port = FreePort();
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                var posts = new List<string>();
                // Receive stores each request body under the lock, answers, and re-arms itself, so
                // the listener keeps taking posts one at a time.
                listener.BeginGetContext(Receive, null);
                void Receive(IAsyncResult ar)
                {
                    HttpListenerContext context;
                    try { context = listener.EndGetContext(ar); } catch (Exception) { return; }
                    using (var reader = new StreamReader(context.Request.InputStream)) lock (posts) posts.Add(reader.ReadToEnd());
                    context.Response.Close();
                    listener.BeginGetContext(Receive, null);
                }

                string[] Kinds()
                {
                    lock (posts)
                    {
                        // Each post's Kind is the text after the first "Kind":" up to the next
                        // quote; the list is cleared so each call sees only the posts since the
                        // last call.
                        var kinds = posts.Select(p => p.Split("\"Kind\":\"")[1].Split('"')[0]).ToArray();
                        posts.Clear();
                        return kinds;
                    }
                }

                // Points the program's usage posts at this listener.
                runner.Environment["DALDEVEL_ANALYTICS_ENDPOINT"] = $"http://127.0.0.1:{port}/events";
                StartUser.Start(runner);
                // The first start sends a general event and the data source events.
                Assert.Equal(new[] { "GeneralEvent", "DataSourceEvents" }, Kinds());

                // Within 4 days only the start is sent; the data source event waits, stored once.
                StartUser.Start(runner);
                StartUser.Start(runner);
                Assert.Equal(new[] { "GeneralEvent", "GeneralEvent" }, Kinds());

                InUserFolder(runner, () =>
                {
                    Assert.Single(OptionManager.OptionExtension.AnalyticsDataSourceEvents);
                    var ssh = ConnectionManager.CreateConnectionInstance(ConnectionType.SSHShell, false);
                    // Each feature and opened-connection event is added twice, yet after reloading
                    // the options only one of each is stored, the SSH shell with the Putty
                    // subtype.
                    AnalyticsManager.AddFeatureEvent("Gateway", "RDP");
                    AnalyticsManager.AddFeatureEvent("Gateway", "RDP");
                    AnalyticsManager.AddOpenedConnectionEvent(ssh);
                    AnalyticsManager.AddOpenedConnectionEvent(ssh);
                    // Reloading reads what the Add calls saved, so the checks below see the stored
                    // options, not only memory.
                    OptionManager.LoadOptions();
                    Assert.Single(OptionManager.OptionExtension.AnalyticsFeatureEvents);
                    Assert.Equal(ConnectionType.SSHShell + "/Putty", OptionManager.OptionExtension.AnalyticsOpenedConnectionEvents.Select(e => e.ConnectionType + "/" + e.ConnectionSubType).Single());

                    // Moving the last send date five days back, past the four-day interval, makes
                    // the next start send the stored data source events again; it is written with
                    // the invariant culture.
                    OptionManager.OptionExtension.AnalyticsLastSendDate = DateTime.UtcNow.AddDays(-5).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    OptionManager.SaveOptionExtension();
                });
                StartUser.Start(runner);
                Assert.Equal(new[] { "GeneralEvent", "DataSourceEvents" }, Kinds());

                // Not shared: nothing is sent.
                InUserFolder(runner, () =>
                {
                    // The send date is cleared so that sending would be due, and only
                    // ShareUsageData set to false can explain an empty result.
                    OptionManager.OptionExtension.AnalyticsLastSendDate = string.Empty;
                    OptionManager.SaveOptionExtension();
                    OptionManager.Options.ShareUsageData = false;
                    OptionManager.SaveOptions(true);
                });
                StartUser.Start(runner);
                Assert.Empty(Kinds());
                // Stopping makes the pending EndGetContext throw, so Receive returns without
                // re-arming.
                listener.Stop();
            }
        }

        [Fact]
        public void AuthenticatorCodeUnlocksTheProgramAndOtherFactorsRefuse()
        {
            const string key = "JBSWY3DPEHPK3PXP";
            using (var runner = new ProgramRunner())
            {
                StartUser.Start(runner);
                InUserFolder(runner, () =>
                {
                    // The key is set through the lock service and saved with the options, so later
                    // starts of the program ask for a code.
                    ServiceRegistry.Get<ILockService>().GoogleAuthenticatorKey = key;
                    OptionManager.SaveOptions(true);

                    var duo = new TwoFactorInfo { AuthenticationType = TwoFactorAuthenticationType.Duo };
                    // The other factor type is refused with a message on standard error, and
                    // server-mode validation refuses the authenticator type.
                    Assert.Contains("Duo multi-factor authentication is not available here.", Said(string.Empty, () => Assert.False(TwoFactorManager.Validate(duo))));
                    Assert.False(TwoFactorManager.ValidateServerMode(new TwoFactorInfo { AuthenticationType = TwoFactorAuthenticationType.GoogleAuthenticator }));
                });

                // The first input line is empty and the second holds the code; a wrong code ends
                // the run with exit code 2.
                var refused = runner.Run("\n000000\n", "/filter:x");
                Assert.Equal(2, refused.ExitCode);
                Assert.Contains("The authenticator code is not valid.", refused.Error);

                // A current TOTP code is computed from the same key, so the run is unlocked and
                // lists no entry matching x.
                string code = new Totp(Base32Encoding.ToBytes(key)).ComputeTotp(DateTime.UtcNow);
                var unlocked = runner.Run("\n" + code + "\n", "/filter:x");
                Assert.True(unlocked.ExitCode == 0, unlocked.Error);
                Assert.Contains("Entries matching \"x\" (0):", unlocked.Output);
            }
        }

        [Fact]
        public void CertificateIsStoredUsedSavedRemovedAndServerTrustFollowsTheRules()
        {
            using (var runner = new ProgramRunner())
            using (var rsa = RSA.Create(2048))
            {
                // A unique subject keeps this certificate apart from others in the user's store;
                // it is valid from a day before now to a day after.
                var request = new CertificateRequest("CN=certificate-test-" + Guid.NewGuid().ToString("N"), rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                using (var made = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1)))
                {
                    string thumbprint = made.Thumbprint;
                    // The finally block deletes the certificate even when an assertion fails, and
                    // the store is then checked to hold no certificate with that thumbprint.
                    try
                    {
                        CertificateManager.InstallCertificate(made, StoreName.My, StoreLocation.CurrentUser);
                        Assert.True(CertificateManager.IsCertificateHasPrivateKey(thumbprint));
                        var found = CertificateManager.FindCertificate(thumbprint, StoreName.My, StoreLocation.CurrentUser);
                        byte[] secret = { 1, 2, 3, 4 };
                        // Data encrypted with the test's RSA public key using OAEP SHA-1 must come
                        // back from DecryptData with the stored certificate's private key.
                        Assert.Equal(secret, CertificateManager.DecryptData(rsa.Encrypt(secret, RSAEncryptionPadding.OaepSHA1), found));

                        string pfx = Path.Combine(runner.Home, "saved.pfx");
                        // The saved PFX is loaded again with the same password to show the private
                        // key was exported with it.
                        CertificateManager.SaveToPfx(found, pfx, "pw");
                        using (var loaded = X509CertificateLoader.LoadPkcs12FromFile(pfx, "pw"))
                        {
                            Assert.True(loaded.HasPrivateKey);
                        }
                    }
                    finally
                    {
                        CertificateManager.DeleteCertificate(thumbprint, StoreName.My, StoreLocation.CurrentUser);
                    }

                    using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
                    {
                        store.Open(OpenFlags.ReadOnly);
                        Assert.Empty(store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false));
                    }

                    InUserFolder(runner, () =>
                    {
                        var options = OptionManager.Options;
                        // ValidateCertificate accepts the self-signed certificate when certificate
                        // errors are ignored, and again when its thumbprint is in the known list;
                        // each setting is reverted before the next check.
                        options.IgnoreApplicationCertificateErrors = true;
                        Assert.True(ApplicationManager.ValidateCertificate(made, new X509Chain()));
                        options.IgnoreApplicationCertificateErrors = false;
                        options.ApplicationKnownCertificates.Add(thumbprint);
                        Assert.True(ApplicationManager.ValidateCertificate(made, new X509Chain()));
                        options.ApplicationKnownCertificates.Remove(thumbprint);
                        // Self-signed, not trusted: its chain does not build.
                        Assert.False(ApplicationManager.ValidateCertificate(made, new X509Chain(), false));
                    });
                }
            }
        }

        /// <summary>
        /// Binds port 0 so the system picks a free loopback port, then releases it and returns its
        /// number.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>What the program says on standard error while the action runs with that input.</summary>
        private static string Said(string input, Action action)
        {
            // The input reader answers any console read with the given text; once it runs out,
            // reads see end of input.
            TextReader inBefore = Console.In;
            TextWriter errorBefore = Console.Error;
            var said = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(input));
                Console.SetError(said);
                action();
            }
            finally
            {
                Console.SetIn(inBefore);
                Console.SetError(errorBefore);
            }

            return said.ToString();
        }
        /// <summary>The program's services, options and sensitive options from the runner's user folder while the action runs.</summary>
        private static void InUserFolder(ProgramRunner runner, Action action)
        {
            runner.InProcess(() =>
            {
                // Loaded before every action, inside InProcess, so the action sees the folder's
                // sensitive options too.
                OptionManager.LoadSensitiveOptions();
                action();
            });
        }
    }
}
