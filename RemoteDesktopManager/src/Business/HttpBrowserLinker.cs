using System;
using System.Net;
using System.Text;
using System.Threading;
using Daldevel.RemoteDesktopManager.Managers;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The local HTTP endpoint the browser extension talks to. It listens on 127.0.0.1 only, on
    /// the port of the options (HttpBrowserLinkerRDMPort), answers browser extensions only (their
    /// Origin is chrome-extension://, moz-extension:// or none) and tells them which application
    /// answers, its version and whether it is locked.
    /// </summary>
    public class HttpBrowserLinker
    {
        /// <summary>
        /// Guards listener and thread, which Start, Stop and IsRunning use from different threads.
        /// </summary>
        private readonly object sync = new object();
        private HttpListener listener;
        private Thread thread;

        public bool IsRunning
        {
            get
            {
                lock (sync)
                {
                    return listener != null && listener.IsListening;
                }
            }
        }

        public int Port { get; private set; }

        public void Start()
        {
            lock (sync)
            {
                // A second Start while running does nothing. After Stop the field is null again,
                // so Start can run anew.
                if (listener != null)
                {
                    return;
                }

                Port = ApplicationManager.InitialHttpBrowserLinkerPort > 0 ? ApplicationManager.InitialHttpBrowserLinkerPort : OptionManager.Options.HttpBrowserLinkerRDMPort;

                var newListener = new HttpListener();
                newListener.Prefixes.Add($"http://127.0.0.1:{Port}/");
                newListener.Start();
                // Assigned only after Start succeeds, so if Start throws the field stays null and
                // a later Start can retry.
                listener = newListener;

                // The thread gets the listener as an argument instead of reading the field, so
                // Stop nulling the field does not change what the loop holds. IsBackground keeps
                // the thread from holding the process open.
                thread = new Thread(() => Listen(newListener)) { IsBackground = true, Name = nameof(HttpBrowserLinker) };
                thread.Start();
            }

            LogManager.LogInfo($"Browser extension link listening on 127.0.0.1:{Port}");
        }

        public void Stop()
        {
            HttpListener oldListener;
            lock (sync)
            {
                oldListener = listener;
                listener = null;
                thread = null;
            }

            if (oldListener != null)
            {
                // Closed outside the lock. Closing makes the blocked GetContext throw, which ends
                // Listen.
                oldListener.Close();
            }
        }

        private void Listen(HttpListener httpListener)
        {
            while (httpListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = httpListener.GetContext();
                }
                catch (Exception)
                {
                    // Closed by Stop.
                    return;
                }

                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    LogManager.LogDebug(ex, false, true);
                }
            }
        }

        private static bool IsExtensionOrigin(string origin)
        {
            return string.IsNullOrEmpty(origin)
                || origin.StartsWith("chrome-extension://", StringComparison.OrdinalIgnoreCase)
                || origin.StartsWith("moz-extension://", StringComparison.OrdinalIgnoreCase)
                || origin.StartsWith("safari-web-extension://", StringComparison.OrdinalIgnoreCase);
        }

        private static void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            string origin = context.Request.Headers["Origin"];

            if (!IsExtensionOrigin(origin))
            {
                response.StatusCode = (int)HttpStatusCode.Forbidden;
                response.Close();
                return;
            }

            // The request's own origin is echoed back so the extension may read the reply. With no
            // Origin header, no CORS header is sent.
            if (!string.IsNullOrEmpty(origin))
            {
                response.AddHeader("Access-Control-Allow-Origin", origin);
            }

            // TrimEnd turns "/" into an empty path and "/status/" into "/status", so both forms
            // match.
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            if (path.Length == 0 || path.Equals("/status", StringComparison.OrdinalIgnoreCase))
            {
                var status = new
                {
                    Application = ApplicationManager.ApplicationName,
                    Version = ApplicationManager.Version,
                    Locked = LockManager.IsLocked,
                    PrivateVault = !OptionManager.Options.DisableHttpLinkerPrivateVault
                };

                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(status));
                response.ContentType = "application/json";
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            else
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
            }

            // Runs after both the JSON branch and the 404 branch, which sends the response.
            response.Close();
        }
    }
}
