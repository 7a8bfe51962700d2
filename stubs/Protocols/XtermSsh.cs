// Stands in for the SSH terminal of the maker's Daldevel.Protocols library, over the SSH.NET
// package: password, key and keyboard-interactive logon, jump hosts (each reached through a local
// forward of the one before), port forwards, a shell or a remote command.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;
using Renci.SshNet;

namespace Daldevel.Protocols
{
    public class XtermSsh : Xterm
    {
        private readonly List<Func<ForwardedPort>> tunnels = new List<Func<ForwardedPort>>();
        private readonly List<SshClient> clients = new List<SshClient>();
        private readonly List<ForwardedPort> jumpPorts = new List<ForwardedPort>();
        private ShellStream shell;
        private SshCommand command;

        public bool AgentForwarding { get; set; }
        public bool GssapiAuthentication { get; set; }
        public bool GssapiDelegation { get; set; }
        public bool InteractiveAuthOnTerminal { get; set; }
        public SshJump[] Jumps { get; set; } = Array.Empty<SshJump>();
        public string KeyData { get; set; }
        public System.Security.SecureString KeyFilePassword { get; set; }
        public string KeyFilePath { get; set; }
        public ProxyType ProxyType { get; set; }
        public string RemoteCommand { get; set; }
        public bool TcpDisableNagle { get; set; }
        public bool TcpKeepAlive { get; set; }
        public bool UseAgent { get; set; }
        public string X11AuthorityFile { get; set; }
        public string X11Display { get; set; }
        public bool X11Forwarding { get; set; }

        public void ClearAllTunnels()
        {
            tunnels.Clear();
        }

        public void AddForwardTunnel(int sourcePort, string source, int destinationPort, string destination)
        {
            tunnels.Add(() => new ForwardedPortLocal(source, (uint)sourcePort, destination, (uint)destinationPort));
        }

        public void AddReverseTunnel(int sourcePort, string source, int destinationPort, string destination)
        {
            tunnels.Add(() => new ForwardedPortRemote(source, (uint)sourcePort, string.IsNullOrEmpty(destination) ? "localhost" : destination, (uint)destinationPort));
        }

        public void AddDynamicTunnel(int sourcePort, string source)
        {
            tunnels.Add(() => new ForwardedPortDynamic(source, (uint)sourcePort));
        }

        /// <summary>
        /// Logs on through the jump hosts to Host, opens the tunnels, then the shell (or runs
        /// RemoteCommand); what the server writes goes to Output until it ends the session.
        /// </summary>
        public override void Connect()
        {
            string host = Host;
            int port = Port > 0 ? Port : 22;
            var hops = (Jumps ?? Array.Empty<SshJump>()).Where(j => j != null && !string.IsNullOrEmpty(j.Host)).ToList();
            string nextHost = hops.Count > 0 ? hops[0].Host : host;
            int nextPort = hops.Count > 0 ? (hops[0].Port > 0 ? hops[0].Port : 22) : port;
            for (int i = 0; i < hops.Count; i++)
            {
                SshJump hop = hops[i];
                var jumpClient = new SshClient(CreateConnectionInfo(nextHost, nextPort, hop.User, ToPlain(hop.Password), hop.KeyFilePath, hop.KeyData, ToPlain(hop.KeyFilePassword), i == 0));
                jumpClient.Connect();
                clients.Add(jumpClient);
                string targetHost = i + 1 < hops.Count ? hops[i + 1].Host : host;
                int targetPort = i + 1 < hops.Count ? (hops[i + 1].Port > 0 ? hops[i + 1].Port : 22) : port;
                var forward = new ForwardedPortLocal("127.0.0.1", 0, targetHost, (uint)targetPort);
                jumpClient.AddForwardedPort(forward);
                forward.Start();
                jumpPorts.Add(forward);
                nextHost = "127.0.0.1";
                nextPort = (int)forward.BoundPort;
            }

            var client = new SshClient(CreateConnectionInfo(nextHost, nextPort, User, ToPlain(Password), KeyFilePath, KeyData, ToPlain(KeyFilePassword), hops.Count == 0));
            if (PingInterval > 0 || TcpKeepAlive)
            {
                client.KeepAliveInterval = TimeSpan.FromSeconds(PingInterval > 0 ? PingInterval : 60);
            }
            client.Connect();
            clients.Add(client);
            foreach (var tunnel in tunnels)
            {
                ForwardedPort forwardedPort = tunnel();
                client.AddForwardedPort(forwardedPort);
                forwardedPort.Start();
            }

            Connected = true;
            if (!string.IsNullOrEmpty(RemoteCommand))
            {
                command = client.CreateCommand(RemoteCommand);
                string result = command.Execute();
                OnReceived(result + command.Error);
                Disconnect();
                return;
            }

            shell = client.CreateShellStream(string.IsNullOrEmpty(TerminalType) ? "xterm" : TerminalType, 80, 24, 0, 0, 4096);
            var reader = new Thread(ReadShell) { IsBackground = true, Name = "ssh " + host };
            reader.Start();
        }

        private ConnectionInfo CreateConnectionInfo(string host, int port, string user, string password, string keyFilePath, string keyData, string keyPassword, bool useProxy)
        {
            var methods = new List<AuthenticationMethod>();
            var keys = new List<IPrivateKeySource>();
            if (!string.IsNullOrEmpty(keyData))
            {
                keys.Add(new PrivateKeyFile(new MemoryStream(Encoding.UTF8.GetBytes(keyData)), keyPassword));
            }
            else if (!string.IsNullOrEmpty(keyFilePath) && File.Exists(keyFilePath))
            {
                keys.Add(new PrivateKeyFile(keyFilePath, keyPassword));
            }

            if (keys.Count > 0)
            {
                methods.Add(new PrivateKeyAuthenticationMethod(user, keys.ToArray()));
            }

            if (password != null)
            {
                methods.Add(new PasswordAuthenticationMethod(user, password));
                var interactive = new KeyboardInteractiveAuthenticationMethod(user);
                interactive.AuthenticationPrompt += (sender, e) =>
                {
                    foreach (var prompt in e.Prompts)
                    {
                        prompt.Response = password;
                    }
                };
                methods.Add(interactive);
            }

            if (methods.Count == 0)
            {
                methods.Add(new NoneAuthenticationMethod(user));
            }

            if (useProxy && !string.IsNullOrEmpty(ProxyHost) && ProxyType != ProxyType.None && ProxyType != ProxyType.Telnet)
            {
                var proxyType = ProxyType == ProxyType.SOCKS ? ProxyTypes.Socks5 : ProxyTypes.Http;
                return new ConnectionInfo(host, port, user, proxyType, ProxyHost, ProxyPort, ProxyUser, ToPlain(ProxyPassword), methods.ToArray());
            }

            return new ConnectionInfo(host, port, user, methods.ToArray());
        }

        private void ReadShell()
        {
            var buffer = new byte[4096];
            var decoder = Encoding.UTF8.GetDecoder();
            var chars = new char[8192];
            try
            {
                int read;
                while ((read = shell.Read(buffer, 0, buffer.Length)) > 0)
                {
                    int count = decoder.GetChars(buffer, 0, read, chars, 0);
                    OnReceived(new string(chars, 0, count));
                }
            }
            catch (Exception e) when (e is ObjectDisposedException || e is IOException || e is Renci.SshNet.Common.SshException)
            {
            }

            OnDisconnected();
        }

        protected override void Write(byte[] data)
        {
            if (shell == null)
            {
                throw new InvalidOperationException("The SSH shell is not open.");
            }

            shell.Write(data, 0, data.Length);
            shell.Flush();
        }

        public override void Disconnect()
        {
            shell?.Dispose();
            shell = null;
            command?.Dispose();
            for (int i = clients.Count - 1; i >= 0; i--)
            {
                foreach (var forwardedPort in clients[i].ForwardedPorts.ToArray())
                {
                    forwardedPort.Stop();
                }
                clients[i].Disconnect();
                clients[i].Dispose();
            }
            clients.Clear();
            jumpPorts.Clear();
            if (Connected)
            {
                OnDisconnected();
            }
        }
    }

    /// <summary>
    /// One SSH host passed through on the way to the terminal's host.
    /// </summary>
    public class SshJump
    {
        public string Host { get; set; }
        public int Port { get; set; } = 22;
        public string User { get; set; }
        public System.Security.SecureString Password { get; set; }
        public string KeyData { get; set; }
        public string KeyFilePath { get; set; }
        public System.Security.SecureString KeyFilePassword { get; set; }
    }

    /// <summary>
    /// The SSH algorithms (ciphers, host keys, key exchange, MACs) SSH.NET offers, each enabled
    /// or not.
    /// </summary>
    public class SshAlgorithms
    {
        public class Item
        {
            public string SshName { get; set; }
            public bool IsEnabled { get; set; } = true;
        }

        public SshAlgorithms()
        {
            var info = new ConnectionInfo("localhost", "user", new NoneAuthenticationMethod("user"));
            Ciphers = info.Encryptions.Keys.Select(k => new Item { SshName = k }).ToArray();
            HostKeys = info.HostKeyAlgorithms.Keys.Select(k => new Item { SshName = k }).ToArray();
            Kex = info.KeyExchangeAlgorithms.Keys.Select(k => new Item { SshName = k }).ToArray();
            Macs = info.HmacAlgorithms.Keys.Select(k => new Item { SshName = k }).ToArray();
        }

        public Item[] Ciphers { get; }
        public Item[] HostKeys { get; }
        public Item[] Kex { get; }
        public Item[] Macs { get; }

        public void SetCipherEnable(string name, bool enabled) => Set(Ciphers, name, enabled);
        public void SetHostKeyEnable(string name, bool enabled) => Set(HostKeys, name, enabled);
        public void SetKexEnable(string name, bool enabled) => Set(Kex, name, enabled);
        public void SetMacEnable(string name, bool enabled) => Set(Macs, name, enabled);

        private static void Set(Item[] items, string name, bool enabled)
        {
            Item item = items.FirstOrDefault(i => i.SshName == name);
            if (item == null)
            {
                throw new ArgumentException("Unknown SSH algorithm: " + name, nameof(name));
            }

            item.IsEnabled = enabled;
        }
    }
}
