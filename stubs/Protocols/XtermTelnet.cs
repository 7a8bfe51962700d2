// Stands in for the Telnet terminal of the maker's Daldevel.Protocols library: a TCP connection
// that refuses every option the server offers (plain NVT), answers the user and password prompts
// and writes the rest to Output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.Protocols
{
    public class XtermTelnet : Xterm
    {
        private const byte Iac = 255, Dont = 254, Do = 253, Wont = 252, Will = 251, Sb = 250, Se = 240;
        private TcpClient client;
        private NetworkStream stream;
        private bool userSent, passwordSent;

        public string ExpectedUserPrompt { get; set; }
        public string ProxyConnectCommand { get; set; }
        public string ProxyExclusion { get; set; }
        public bool ProxyIncludeLocal { get; set; }

        public override void Connect()
        {
            client = new TcpClient(InternetProtocol == NetworkFamilyHint.IPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork);
            client.Connect(Host, Port > 0 ? Port : 23);
            stream = client.GetStream();
            Connected = true;
            new Thread(Read) { IsBackground = true, Name = "telnet " + Host }.Start();
        }

        private void Read()
        {
            var buffer = new byte[4096];
            var text = new List<byte>();
            try
            {
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    text.Clear();
                    for (int i = 0; i < read; i++)
                    {
                        if (buffer[i] != Iac)
                        {
                            text.Add(buffer[i]);
                            continue;
                        }

                        if (i + 1 >= read)
                        {
                            break;
                        }

                        byte verb = buffer[++i];
                        if (verb == Iac)
                        {
                            text.Add(Iac);
                        }
                        else if ((verb == Do || verb == Dont || verb == Will || verb == Wont) && i + 1 < read)
                        {
                            byte option = buffer[++i];
                            if (verb == Do || verb == Will)
                            {
                                Write(new[] { Iac, verb == Do ? Wont : Dont, option });
                            }
                        }
                        else if (verb == Sb)
                        {
                            while (i + 1 < read && !(buffer[i] == Iac && buffer[i + 1] == Se))
                            {
                                i++;
                            }
                            i++;
                        }
                    }

                    string received = Encoding.UTF8.GetString(text.ToArray());
                    OnReceived(received);
                    AnswerPrompts(received);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
            }

            OnDisconnected();
        }

        /// <summary>
        /// Types the user name and the password once each, when their prompt is seen.
        /// </summary>
        private void AnswerPrompts(string received)
        {
            string userPrompt = string.IsNullOrEmpty(ExpectedUserPrompt) ? "login:" : ExpectedUserPrompt;
            string passwordPrompt = string.IsNullOrEmpty(ExpectedPasswordPrompt) ? "Password:" : ExpectedPasswordPrompt;
            if (!userSent && !string.IsNullOrEmpty(User) && received.IndexOf(userPrompt, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                userSent = true;
                Send(User + "\r\n");
            }
            else if (!passwordSent && Password != null && received.IndexOf(passwordPrompt, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                passwordSent = true;
                Send(ToPlain(Password) + "\r\n");
            }
        }

        protected override void Write(byte[] data)
        {
            if (stream == null)
            {
                throw new InvalidOperationException("The Telnet connection is not open.");
            }

            lock (stream)
            {
                stream.Write(data, 0, data.Length);
            }
        }

        public override void Disconnect()
        {
            stream?.Dispose();
            client?.Dispose();
            stream = null;
            client = null;
        }
    }
}
