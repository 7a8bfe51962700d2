// Stands in for the maker's terminal control library Daldevel.Protocols (a renderer): the
// terminal holds the settings the code sets, connects (Telnet over TCP, SSH through the SSH.NET
// package), writes what it receives to the console and sends what the macros type. Compiled into
// 004, whose enums its settings use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.Protocols
{
    /// <summary>
    /// The terminal: display settings (kept, there is no screen to draw them on), the output
    /// written to a TextWriter (the console) and the input sent to the connection.
    /// </summary>
    public abstract class Xterm : IDisposable
    {
        private readonly object sendLock = new object();
        private readonly StringBuilder received = new StringBuilder();

        public static bool CopyAsPlainText { get; set; }

        public bool ApplicationCursorKeys { get; set; }
        public bool ApplicationKeypad { get; set; }
        public bool AutoWrapMode { get; set; } = true;
        public int BackscrollMax { get; set; } = 2000;
        public bool BackspaceIsDelete { get; set; }
        public bool CRImpliesLF { get; set; }
        public bool LFImpliesCR { get; set; }
        public string CodePage { get; set; }
        public string CursorBackground { get; set; }
        public string CursorForeground { get; set; }
        public bool CursorBlink { get; set; }
        public CursorType CursorType { get; set; }
        public string DefaultBackground { get; set; }
        public string DefaultForeground { get; set; }
        public string DoubleClickDelimiters { get; set; }
        public KeyType FunctionKeys { get; set; }
        public TriState LocalEcho { get; set; }
        public bool NoApplicationKeys { get; set; }
        public bool NoDestructiveBackspace { get; set; }
        public int PasteDelay { get; set; }
        public int PingInterval { get; set; }
        public string PingText { get; set; }
        public bool RXVTHomeEnd { get; set; }
        public bool ResetScrollOnDisplay { get; set; }
        public bool SendScrollWheel { get; set; }
        public SyntaxColoring SyntaxColoring { get; } = new SyntaxColoring();
        public string[] TerminalColors { get; } = new string[22];
        public string TerminalType { get; set; } = "xterm";
        public bool TextAntialiasing { get; set; }
        public string FontName { get; private set; }
        public string FontHeight { get; private set; }

        public string Host { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public System.Security.SecureString Password { get; set; }
        public NetworkFamilyHint InternetProtocol { get; set; }
        public bool LogToTerminal { get; set; } = true;
        public int VerboseLevel { get; set; }
        public string ExpectedPasswordPrompt { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUser { get; set; }
        public System.Security.SecureString ProxyPassword { get; set; }
        public ProxyResolveHint ProxyResolveHint { get; set; }

        /// <summary>
        /// Where what the server sends is written; the console unless set.
        /// </summary>
        public TextWriter Output { get; set; } = Console.Out;

        public bool Connected { get; protected set; }

        public event EventHandler Disconnected;

        public void SetFont(string fontName, string fontHeight)
        {
            FontName = fontName;
            FontHeight = fontHeight;
        }

        public abstract void Connect();

        public abstract void Disconnect();

        /// <summary>
        /// Writes text to the connection as typed, line ends as the settings ask.
        /// </summary>
        public void Send(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            lock (sendLock)
            {
                Write(Encoding.UTF8.GetBytes(text));
            }
        }

        /// <summary>
        /// Sends each command after its delay; an expect command first waits until its prompt
        /// has been received (or its timeout has passed).
        /// </summary>
        public void Send(CommandSequence commands)
        {
            foreach (CommandSequence.Command command in commands.Commands)
            {
                if (!string.IsNullOrEmpty(command.ExpectedText))
                {
                    WaitFor(command.ExpectedText, command.Delay);
                }
                else if (command.Delay > 0)
                {
                    Thread.Sleep(command.Delay);
                }

                Send(command.Text);
            }
        }

        /// <summary>
        /// True once text has been received since the last WaitFor, false after timeout milliseconds.
        /// </summary>
        public bool WaitFor(string text, int timeout)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeout <= 0 ? 30000 : timeout);
            lock (received)
            {
                while (true)
                {
                    int index = received.ToString().IndexOf(text, StringComparison.Ordinal);
                    if (index >= 0)
                    {
                        received.Remove(0, index + text.Length);
                        return true;
                    }

                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Connected)
                    {
                        return false;
                    }

                    Monitor.Wait(received, left);
                }
            }
        }

        protected abstract void Write(byte[] data);

        /// <summary>
        /// What the server sent: written to Output and kept for WaitFor.
        /// </summary>
        protected void OnReceived(string text)
        {
            Output.Write(text);
            Output.Flush();
            lock (received)
            {
                received.Append(text);
                if (received.Length > 65536)
                {
                    received.Remove(0, received.Length - 65536);
                }
                Monitor.PulseAll(received);
            }
        }

        protected void OnDisconnected()
        {
            Connected = false;
            lock (received)
            {
                Monitor.PulseAll(received);
            }
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        protected static string ToPlain(System.Security.SecureString secret)
        {
            return secret == null ? null : new System.Net.NetworkCredential(string.Empty, secret).Password;
        }

        public void Dispose()
        {
            if (Connected)
            {
                Disconnect();
            }
        }
    }

    /// <summary>
    /// The commands of a macro, each with its delay (milliseconds) or the prompt it waits for.
    /// </summary>
    public class CommandSequence
    {
        public class Command
        {
            public string Text { get; set; }
            public string ExpectedText { get; set; }
            public int Delay { get; set; }
            public bool IsExpect { get; set; }
        }

        public List<Command> Commands { get; } = new List<Command>();

        public void AddCommand(string text, int delay)
        {
            Commands.Add(new Command { Text = text, Delay = delay });
        }

        public void AddCommand(string text, string expectedText, int timeout, bool isExpect)
        {
            Commands.Add(new Command { Text = text, ExpectedText = expectedText, Delay = timeout, IsExpect = isExpect });
        }
    }

    /// <summary>
    /// Words the terminal would colour.
    /// </summary>
    public class SyntaxColoring
    {
        public class Item
        {
            public Item(string keyword, int foregroundColor, int backgroundColor, bool isCompleteWord, bool isCaseSensitive, bool isUnderlined, bool isRegex)
            {
                Keyword = keyword;
                ForegroundColor = foregroundColor;
                BackgroundColor = backgroundColor;
                IsCompleteWord = isCompleteWord;
                IsCaseSensitive = isCaseSensitive;
                IsUnderlined = isUnderlined;
                IsRegex = isRegex;
            }

            public string Keyword { get; }
            public int ForegroundColor { get; }
            public int BackgroundColor { get; }
            public bool IsCompleteWord { get; }
            public bool IsCaseSensitive { get; }
            public bool IsUnderlined { get; }
            public bool IsRegex { get; }
        }

        public List<Item> Items { get; } = new List<Item>();
    }
}
