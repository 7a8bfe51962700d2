using System;
using System.Collections.Generic;
using System.Threading;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Keeps a session that runs in this console program alive after Connect has returned: a
    /// foreground thread waits until the server ends the session, or the user ends it by typing
    /// "~." (or closing the input). Every other line typed goes to the session.
    /// </summary>
    public sealed class ConsoleSessionPump
    {
        public const string EndCommand = "~.";

        private static readonly Dictionary<string, Action<string>> Typists = new Dictionary<string, Action<string>>();

        private readonly ManualResetEvent ended = new ManualResetEvent(false);
        private string key;

        private ConsoleSessionPump()
        {
        }

        public bool IsEnded => ended.WaitOne(0);

        /// <summary>
        /// The server (or the connector) ended the session.
        /// </summary>
        public void End()
        {
            ended.Set();
            lock (Typists)
            {
                if (key != null)
                {
                    Typists.Remove(key);
                }
            }
        }

        /// <summary>
        /// What types text (keys, '\r' for Enter) into the open session of this entry, or null.
        /// </summary>
        public static Action<string> GetTypist(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            string id = connection.ID.ToString();
            lock (Typists)
            {
                return Typists.TryGetValue(id, out Action<string> type) ? type : null;
            }
        }

        /// <summary>
        /// type writes text into the session as typed; a line from the console is typed followed
        /// by Enter ('\r'). Macros reach the session through GetTypist.
        /// </summary>
        public static ConsoleSessionPump Start(Connection connection, string name, Action<string> type, Action onUserEnd)
        {
            var pump = new ConsoleSessionPump { key = connection.ID.ToString() };
            Action<string> onLine = line => type(line + "\r");
            lock (Typists)
            {
                Typists[pump.key] = type;
            }
            var input = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null && line != EndCommand)
                {
                    if (pump.IsEnded)
                    {
                        return;
                    }
                    onLine?.Invoke(line);
                }

                if (!pump.IsEnded)
                {
                    onUserEnd();
                    pump.End();
                }
            })
            { IsBackground = true, Name = name + " input" };
            var waiter = new Thread(() => pump.ended.WaitOne()) { IsBackground = false, Name = name };
            Console.WriteLine($"{name}: type {EndCommand} to end the session");
            input.Start();
            waiter.Start();
            return pump;
        }
    }
}
