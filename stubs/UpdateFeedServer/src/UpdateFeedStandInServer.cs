// Stands in for the vendor's update feed (not reachable here): a plain-text feed served over http on
// 127.0.0.1, one "<product line prefix><version>" per CRLF-terminated line, as UpdateManager reads it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateFeedServer
{
    public sealed class UpdateFeedStandInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        private readonly Dictionary<string, string> versions = new Dictionary<string, string>();
        private readonly Thread thread;

        private UpdateFeedStandInServer(int port)
        {
            Port = port;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = nameof(UpdateFeedStandInServer) };
            thread.Start();
        }

        public int Port { get; }

        /// <summary>The feed address to give the application's UpdateFeedUrl setting.</summary>
        public string FeedUrl => $"http://127.0.0.1:{Port}/feed.txt";

        /// <summary>How many times the feed was read.</summary>
        public int RequestCount { get; private set; }

        /// <summary>Starts the feed on a free port of 127.0.0.1.</summary>
        public static UpdateFeedStandInServer Start()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return new UpdateFeedStandInServer(port);
        }

        /// <summary>Publishes a version under a line prefix (for example "RDMLinuxWeb=" and "2024.1.2.3").</summary>
        public void SetVersion(string linePrefix, string version)
        {
            lock (sync)
            {
                versions[linePrefix] = version;
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private string Feed()
        {
            var builder = new StringBuilder();
            lock (sync)
            {
                foreach (var pair in versions)
                {
                    builder.Append(pair.Key).Append(pair.Value).Append("\r\n");
                }
            }

            return builder.ToString();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                lock (sync)
                {
                    RequestCount++;
                }

                byte[] body = Encoding.UTF8.GetBytes(Feed());
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
