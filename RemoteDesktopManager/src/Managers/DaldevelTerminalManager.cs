using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Daldevel.Protocols;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.RemoteDesktopManager.Utils;
using Daldevel.Utils;

using ArrayHelper = Daldevel.Utils.ArrayUtils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Holds no instance state. The only shared inputs are OptionManager.Options, read fresh on
    /// every call, and the static Xterm.CopyAsPlainText, which both setup methods overwrite.
    /// </summary>
    public static class DaldevelTerminalManager
    {
        /// <summary>
        /// Recomputed on every read, so a change to ApplicationLogPath takes effect on the next log
        /// write. The configured folder is used only when it is set and already exists. A
        /// configured folder that is missing is not created here, and the option directory is used
        /// instead. The file name is fixed, so every terminal connection logs into the same file.
        /// </summary>
        private static string GlobalLogFile
        {
            get
            {
                string directory;
                if (!string.IsNullOrEmpty(OptionManager.Options.ApplicationLogPath) && Directory.Exists(OptionManager.Options.ApplicationLogPath))
                {
                    directory = OptionManager.Options.ApplicationLogPath;
                }
                else
                {
                    directory = FileManager.CurrentOptionDirectory;
                }
                return FileUtils.Combine(directory, "DaldevelTerminal.log");
            }
        }

        /// <summary>
        /// Execute script on an open terminal view, will be ignored if terminal is not open.
        /// </summary>
        public static bool ExecuteTerminalScript(Connection connection, TerminalMacro[] macros, int delay, IBaseEmbeddedView embeddedView = null)
        {
            // Lookup, variable expansion, key resolution and the send all sit in one try. Send is
            // the last step, so an exception raised while the sequence is being built leaves
            // nothing sent. The error is logged and false is returned.
            try
            {
                // An empty macro list counts as success, and no terminal lookup takes place.
                if (macros.Length < 1)
                {
                    return true;
                }

                // A given embedded view takes priority over the connection when locating the open
                // terminal.
                Xterm terminal = embeddedView != null
                                     ? ServicesManager.TerminalScriptService.GetOpenedEmbeddedTerminal(embeddedView)
                                     : ServicesManager.TerminalScriptService.GetOpenedEmbeddedTerminal(connection);

                // A missing terminal is the only failure reported without logging. An empty macro
                // list never reaches this lookup, so a true result can also mean that nothing was
                // sent.
                if (terminal == null)
                {
                    return false; // terminal is not opened, we cannot send the script
                }

                // commands collects pieces in macro order. isFirstMacro and scanTextDelay live
                // outside the macro loop, so delay left pending by trailing {Delay} markers in one
                // macro is added to the first piece of the next macro. The exception is a next
                // macro with an expected prompt, which overwrites the running total with one
                // delay.
                CommandSequence commands = new CommandSequence();
                bool isFirstMacro = true;
                int scanTextDelay = 0;

                foreach (TerminalMacro macro in macros)
                {
                    List<string> delayedCommands = new List<string>();
                    // Each macro is cut at "{Delay}" markers, matched case-insensitively. An empty
                    // piece, such as one made by two adjacent markers, adds an extra delay rather
                    // than a command.
                    Regex.Split(macro.Macro, @"{Delay}", RegexOptions.IgnoreCase).ForEach(s => delayedCommands.Add(s));
                    bool isFirstCommand = true;
                    foreach (string commandText in delayedCommands.ToArray())
                    {
                        // Variables are expanded before key tokens are resolved, so a variable
                        // value that contains "{Enter}" or "{CTRL}x" is still turned into keys.
                        string toSend = VariableManager.ExpandVariables(commandText);
                        // Only a carriage return is sent for {Enter}, with no line feed. This runs
                        // before ResolveSpecialKeys, so {Enter} tokens never reach its named-key
                        // pass.
                        toSend = Regex.Replace(toSend, @"{Enter}", "\r", RegexOptions.IgnoreCase);
                        toSend = ResolveSpecialKeys(toSend);

                        // For a later macro with no expected prompt, the first piece is not
                        // special and falls through to the delay handling below. With macros "ls"
                        // and "pwd" and no {Delay}, both are queued with delay 0. With "ls{Delay}"
                        // followed by "pwd", pwd is queued after one delay.
                        if (isFirstCommand)
                        {
                            isFirstCommand = false;

                            // When a macro has an expected prompt, its first piece is sent as an
                            // expect command that waits up to Timeout seconds (converted to ms).
                            // Later pieces then start from one full delay.
                            if (!string.IsNullOrEmpty(macro.ExpectedPrompt)) // Expect macro script
                            {
                                scanTextDelay = delay;
                                commands.AddCommand(toSend, macro.ExpectedPrompt, macro.Timeout * 1000, true);
                                continue;
                            }

                            // The first piece of the first macro, if it has no prompt, is sent
                            // with no delay.
                            if (isFirstMacro)
                            {
                                commands.AddCommand(toSend, 0);
                                continue;
                            }
                        }

                        // An empty piece adds one delay to the running total. The next non-empty
                        // piece carries the total and resets it, so "a{Delay}{Delay}b" sends b
                        // after 2*delay.
                        if (string.IsNullOrEmpty(toSend))
                        {
                            scanTextDelay += delay;
                        }
                        else
                        {
                            commands.AddCommand(toSend, scanTextDelay);
                            scanTextDelay = 0;
                        }
                    }

                    // Cleared even when the first macro used an expected prompt, so only the first
                    // piece of the very first macro can take the zero-delay start.
                    isFirstMacro = false;
                }

                // All macros are queued into a single sequence and sent in one call. Any exception
                // is logged and reported as false.
                terminal.Send(commands);
                // Returned as soon as Send returns. A trailing {Delay} in the last macro only
                // raises scanTextDelay and queues nothing.
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }
        }

        /// <summary>
        /// Creates a new TerminalConnection from a connection's ITerm settings. Host and port come
        /// from the connection itself and the rest from ITerm, and the text port-forward list is
        /// then parsed. Both iTermConnection and its ITerm must be non-null. Fields not assigned
        /// here keep the TerminalConnection defaults.
        /// </summary>
        public static TerminalConnection FromITermConnection(Connection iTermConnection)
        {
            TerminalConnection terminalConnection = new TerminalConnection();
            terminalConnection.SafePassword = iTermConnection.ITerm.SafePassword;
            terminalConnection.Password = iTermConnection.ITerm.Password;
            terminalConnection.Username = iTermConnection.ITerm.UserName;
            terminalConnection.Host = iTermConnection.Host;
            terminalConnection.HostPort = iTermConnection.HostPort;
            terminalConnection.ShowLogs = iTermConnection.ITerm.LogSessions;
            terminalConnection.CloseOnDisconnect = iTermConnection.ITerm.CloseWindowOnDisconnect;
            terminalConnection.LogPath = iTermConnection.ITerm.LogDirectory;
            terminalConnection.OverrideTerminalName = iTermConnection.ITerm.TerminalName;
            terminalConnection.Font = iTermConnection.ITerm.FontName;
            terminalConnection.FontSize = iTermConnection.ITerm.FontSize;
            terminalConnection.PrivateKeyType = iTermConnection.ITerm.PrivateKeyType;
            terminalConnection.PrivateKeyFileName = iTermConnection.ITerm.PrivateKeyFileName;
            terminalConnection.PrivateKeyPassPhrase = iTermConnection.ITerm.PrivateKeyPassPhrase;
            // The fixed passphrase delay is 1000.
            terminalConnection.PrivateKeyPassPhraseDelay = 1000;

            List<PortForward> portforwards = new List<PortForward>();
            InternetProtocol networkFamilyHint = InternetProtocol.DualStack;

            // Each entry must have at least two characters before any '=', because index 0 and
            // Substring(2) are always read. A shorter entry throws and the whole conversion fails.
            // Text after a second '=' is ignored, since only s[0] and s[1] are read.
            foreach (string str in iTermConnection.ITerm.PortForwardings)
            {
                PortForward portForward = new PortForward();

                // For example, "4L8080=host:22" splits into "4L8080" and "host:22". This gives
                // family IPv4, mode Local, Source "8080", SourcePort 8080, Destination "host:22"
                // and DestinationPort 0, because "host:22" is not a whole number.
                string[] s = str.Split('=');

                // Each entry looks like "<family><mode><source>=<dest>". Character 0 being '4'
                // selects IPv4, and any other value selects IPv6. The connection keeps the family
                // of the last entry, and stays DualStack only when the list is empty.
                if (s[0][0] == '4')
                {
                    networkFamilyHint = InternetProtocol.IPv4;
                }
                else
                {
                    networkFamilyHint = InternetProtocol.IPv6;
                }

                // Source text starts at index 2, after the family and mode characters. Its numeric
                // value is the source port only when the whole remainder parses, otherwise the
                // port is 0.
                portForward.Source = s[0].Substring(2);

                portForward.SourcePort = int.TryParse(s[0].Substring(2), out int port) ? port : 0;

                // Without an '=' destination the forward is always Dynamic, regardless of the mode
                // character.
                if (s.Length > 1)
                {
                    switch (s[0][1])
                    {
                        case 'L':
                            portForward.Mode = PortForwardMode.Local;
                            break;
                        case 'R':
                            portForward.Mode = PortForwardMode.Remote;
                            break;
                        default:
                            portForward.Mode = PortForwardMode.Dynamic;
                            break;
                    }

                    portForward.Destination = s[1];
                    // The destination port is set only when the whole destination text is a
                    // number. Otherwise it stays 0 and the port is left embedded in the
                    // Destination string.
                    portForward.DestinationPort = int.TryParse(s[1], out port) ? port : 0;
                }
                else
                {
                    portForward.Mode = PortForwardMode.Dynamic;
                }

                portforwards.Add(portForward);
            }

            terminalConnection.InternetProtocol = networkFamilyHint;
            // The array replaces PortForwards entirely. An empty PortForwardings list gives an
            // empty array, not null.
            terminalConnection.PortForwards = portforwards.ToArray();
            return terminalConnection;
        }

        /// <summary>
        /// Import putty session to TerminalConnection
        /// </summary>
        public static TerminalConnection FromPuttyConnection(PuttyConnection puttyConnection)
        {
            // Fields not assigned below keep the TerminalConnection defaults. A PuTTY value with
            // no mapping therefore leaves the default in place rather than clearing it.
            TerminalConnection terminalConnection = new TerminalConnection();

            // Values given directly on the PuTTY connection take priority over the session values.
            // Empty or non-positive direct values fall back to the session values.
            terminalConnection.Host = !string.IsNullOrEmpty(puttyConnection.Host) ? puttyConnection.Host : puttyConnection.SessionHost;
            terminalConnection.HostPort = puttyConnection.Port > 0 ? puttyConnection.Port : puttyConnection.SessionPort;
            // The address family is copied straight across, unlike the ITerm import, which derives
            // it from the port-forward entries.
            terminalConnection.InternetProtocol = puttyConnection.InternetProtocol;
            terminalConnection.Password = !string.IsNullOrEmpty(puttyConnection.Password) ? puttyConnection.Password : puttyConnection.SessionPassword;
            terminalConnection.AlwaysAskForPassword = puttyConnection.AlwaysAskForPassword;

            // When the array is null or empty, PortForwards is not assigned at all and keeps its
            // default value.
            if (!ArrayUtils.IsNullOrEmpty(puttyConnection.PortFowardingArray))
            {
                List<PortForward> portforwards = new List<PortForward>();

                foreach (string entry in puttyConnection.PortFowardingArray)
                {
                    PortForward portForward = new PortForward();

                    // Entries split on ':' give 2 parts (dest:port), 3 parts (srcport:dest:port)
                    // or 4 parts (src:srcport:dest:port). Fewer than 2 parts are skipped. More
                    // than 4 parts are added with no fields set. Convert.ToInt32 throws on a
                    // non-numeric port.
                    string[] s = entry.Split(':');

                    if (s.Length < 2)
                    {
                        continue;
                    }

                    if (s.Length == 2)
                    {
                        portForward.Destination = s[0];
                        portForward.DestinationPort = Convert.ToInt32(s[1]);
                    }

                    // For example, "8080:db:5432" gives SourcePort 8080, Destination "db" and
                    // DestinationPort 5432, with Source left unset. Mode is never assigned in this
                    // loop, so every imported forward keeps the PortForward default mode.
                    if (s.Length == 3)
                    {
                        portForward.SourcePort = Convert.ToInt32(s[0]);
                        portForward.Destination = s[1];
                        portForward.DestinationPort = Convert.ToInt32(s[2]);
                    }

                    if (s.Length == 4)
                    {
                        portForward.Source = s[0];
                        portForward.SourcePort = Convert.ToInt32(s[1]);
                        portForward.Destination = s[2];
                        portForward.DestinationPort = Convert.ToInt32(s[3]);
                    }

                    portforwards.Add(portForward);
                }

                terminalConnection.PortForwards = portforwards.ToArray();
            }
            // The key is set first, so the prompt flag computed on the next line is the value
            // kept, even if SetPrivateKey assigns that flag.
            terminalConnection.SetPrivateKey(puttyConnection.ToPrivateKey());
            // Prompting for the passphrase is only kept when no passphrase is stored.
            terminalConnection.PrivateKeyPromptForPassPhrase = String.IsNullOrEmpty(puttyConnection.PrivateKeyPassPhrase) && puttyConnection.PrivateKeyPromptForPassPhrase;
            // Proxy host, port, password and user name are copied whether or not UseProxy is set.
            // Only the proxy type depends on it.
            terminalConnection.ProxyHost = puttyConnection.ProxyUrl;
            // A proxy port of 3128 is stored as 0, meaning unset. ToPuttyConnection maps 0 back to
            // 3128, so the value round-trips.
            terminalConnection.ProxyHostPort = puttyConnection.ProxyPort != 3128 ? puttyConnection.ProxyPort : 0;
            terminalConnection.ProxyPassword = puttyConnection.ProxyPassword;

            // Proxy type is carried over only when UseProxy is set. Otherwise it stays at the
            // TerminalConnection default.
            if (puttyConnection.UseProxy)
            {
                // A ProxyType without a case here leaves the TerminalConnection default.
                switch (puttyConnection.ProxyType)
                {
                    case TelnetProxyType.None:
                        terminalConnection.ProxyType = TelnetTerminalProxyType.None;
                        break;
                    case TelnetProxyType.HTTP:
                        terminalConnection.ProxyType = TelnetTerminalProxyType.HTTP;
                        break;
                    case TelnetProxyType.SOCKS5:
                        terminalConnection.ProxyType = TelnetTerminalProxyType.SOCKS;
                        break;
                    case TelnetProxyType.Telnet:
                        terminalConnection.ProxyType = TelnetTerminalProxyType.Telnet;
                        break;
                }
            }

            terminalConnection.ProxyUsername = puttyConnection.ProxyUserName;
            // As with host and password, a non-empty direct login name wins over the session login
            // name.
            terminalConnection.Username = !string.IsNullOrEmpty(puttyConnection.LoginName) ? puttyConnection.LoginName : puttyConnection.SessionLoginName;
            // Verbose becomes level 2. ToPuttyConnection maps any positive level back to true, so
            // a level of 1 comes back as 2 after a round trip.
            terminalConnection.VerboseLevel = puttyConnection.Verbose ? 2 : 0;
            terminalConnection.Font = puttyConnection.FontName;
            terminalConnection.FontSize = Convert.ToInt32(puttyConnection.FontSize);
            // The four after-connect macro settings are copied without conversion, and
            // ToPuttyConnection copies the same four back.
            terminalConnection.AfterConnectMacros = puttyConnection.Scripting;
            terminalConnection.AfterConnectMacrosMore = puttyConnection.ScriptingMore;
            terminalConnection.AfterConnectMacroDelay = puttyConnection.ScriptingDelay;
            terminalConnection.AfterConnectMacroEnterAfterCommand = puttyConnection.ScriptingEnterAfterCommand;
            terminalConnection.OverrideTerminalName = puttyConnection.TerminalName;
            // TelnetEncoding must not be null here. Only UTF-8 is carried over; any other encoding
            // leaves the default unchanged.
            if (puttyConnection.TelnetEncoding.ToLowerInvariant().Contains("utf-8"))
            {
                terminalConnection.Encoding = TerminalEncoding.UTF8;
            }
            // Only On is kept as On. Every other value becomes Off.
            terminalConnection.AutoWrap = puttyConnection.AutoWrap == TelnetAutoWrapMode.On ? TerminalAutoWrap.On : TerminalAutoWrap.Off;
            terminalConnection.LocalEcho = puttyConnection.LocalEcho ? TerminalLocalEcho.Enable : TerminalLocalEcho.Disable;
            terminalConnection.ForceNonDestructiveBackspace = puttyConnection.ForceNonDestructiveBackspace;
            terminalConnection.ImplicitCRinLF = puttyConnection.ImplicitCarriageReturnInLineFeed;
            // A history length of 256 is treated as the PuTTY default and widened to 2000 lines.
            // ToPuttyConnection maps 2000 back to 256.
            terminalConnection.MaxScrollbackLines = puttyConnection.HistoryMaxLength == 256 ? 2000 : puttyConnection.HistoryMaxLength;
            // Only Applications maps to Application, and everything else maps to Normal. Export
            // maps both Auto and Application to Applications, so Auto comes back as Application.
            terminalConnection.CursorKeyMode = puttyConnection.CursorKeyMode == TelnetCursorKeyMode.Applications ? TerminalCursorKeyMode.Application : TerminalCursorKeyMode.Normal;
            // Only ControlH maps to ControlH. Every other sequence becomes ControlQuestionMark.
            terminalConnection.BackspaceKeyMode = puttyConnection.BackspaceSequence == TelnetBackspaceSequence.ControlH ? TerminalBackspaceKeyMode.ControlH : TerminalBackspaceKeyMode.ControlQuestionMark;
            terminalConnection.HomeEndKeyMode = puttyConnection.HomeEndKeysMode == TelnetHomeEndKeysMode.Normal ? TerminalHomeEndKeyMode.Normal : TerminalHomeEndKeyMode.RXVTHomeEnd;
            // A mode without a case keeps the FunctionKeysMode default.
            switch (puttyConnection.FunctionKeysMode)
            {
                case TelnetFunctionKeysMode.VT50:
                    terminalConnection.FunctionKeysMode = TerminalFunctionKeysMode.VT50;
                    break;
                case TelnetFunctionKeysMode.VT220:
                    terminalConnection.FunctionKeysMode = TerminalFunctionKeysMode.VT220;
                    break;
                case TelnetFunctionKeysMode.Linux:
                    terminalConnection.FunctionKeysMode = TerminalFunctionKeysMode.Linux;
                    break;
                case TelnetFunctionKeysMode.Xterm:
                    terminalConnection.FunctionKeysMode = TerminalFunctionKeysMode.Xterm;
                    break;
                case TelnetFunctionKeysMode.ESCN:
                    terminalConnection.FunctionKeysMode = TerminalFunctionKeysMode.ESCN;
                    break;
            }
            // Any font other than "Courier New" switches the connection to a custom font. FontSize
            // is converted to an int, dropping the fractional part.
            if (puttyConnection.FontName != "Courier New")
            {
                terminalConnection.FontMode = TerminalFontMode.Custom;
                terminalConnection.Font = puttyConnection.FontName;
                terminalConnection.FontSize = Convert.ToInt32(puttyConnection.FontSize);
            }
            // An interval of zero or less leaves the keepalive settings at their defaults. For
            // example, an interval of 5 becomes 300 here, and 300 / 60 gives 5 again on export.
            if (puttyConnection.KeepAliveInterval > 0)
            {
                terminalConnection.EnableTCPKeepalives = true;
                // The PuTTY keepalive interval is multiplied by 60 here and divided by 60 on
                // export, so this pair of conversions is a round trip.
                terminalConnection.TCPKeepaliveInterval = puttyConnection.KeepAliveInterval * 60;
            }

            // Both SSH and Telnet recording modes become append-to-file logging with an absolute
            // path. Export always writes the SSH mode back.
            if (puttyConnection.RecordingMode == TelnetRecordingMode.SSH || puttyConnection.RecordingMode == TelnetRecordingMode.Telnet)
            {
                // Any other recording mode leaves the logging settings at their defaults. The
                // recording file name is stored as an absolute path, with no variable handling.
                terminalConnection.EnableLogging = true;
                terminalConnection.LogMode = TerminalLogMode.AppendToFile;
                terminalConnection.LogPath = puttyConnection.RecordingFileName;
                terminalConnection.LogPathType = TerminalLogPathType.Absolute;
            }

            return terminalConnection;
        }

        /// <summary>
        /// Picks a generic message for the event code, using the unknown-error text for codes
        /// without a case, then adds the terminal's last log line. A null lastLogMessage is
        /// concatenated as empty text, leaving the message followed by two line breaks.
        /// </summary>
        public static string GetTerminalErrorMessage(SshTerminalConnectionEventCode e, string lastLogMessage)
        {
            string errorMessage;

            switch (e)
            {
                case SshTerminalConnectionEventCode.ErrorOccured:
                    errorMessage = MsgResources.FatalErrorPleaseMakeSureYourConnectionSettingsAreValid;
                    break;
                case SshTerminalConnectionEventCode.ErrorEstablishingTunnelConnection:
                    errorMessage = MsgResources.ErrorUnableToEstablishTheTunnelConnectionPleaseMakeSureYourConnectionSettingsAreValid;
                    break;
                case SshTerminalConnectionEventCode.ErrorEstablishingConnection:
                    errorMessage = MsgResources.ErrorUnableToEstablishTheConnectionPleaseMakeSureYourConnectionSettingsAreValid;
                    break;
                case SshTerminalConnectionEventCode.ErrorPasswordAuthenticationDenied:
                    errorMessage = MsgResources.ErrorPasswordAuthenticationDenied;
                    break;
                case SshTerminalConnectionEventCode.ErrorKeyFileNotFoundOrDenied:
                    errorMessage = MsgResources.ErrorKeyFileNotFoundOrDenied;
                    break;
                default:
                    errorMessage = MsgResources.ErrorAnUnknownErrorHasOccuredWithTheDaldevelTerminal;
                    break;
            }

            // The last log message is appended after a blank line, so the dialog shows both the
            // generic cause and the terminal's own detail.
            errorMessage += "\r\n\r\n" + lastLogMessage;
            return errorMessage;
        }

        public static bool IsTerminalScriptSupported(Connection connection)
        {
            // Scripts are supported only for the three listed types, and Telnet only when SubMode
            // is 0. A null connection returns false.
            return connection != null && (connection.ConnectionType == ConnectionType.TerminalServices || connection.ConnectionType == ConnectionType.Serial || (connection.ConnectionType == ConnectionType.Telnet && connection.SubMode == 0));
        }

        /// <summary>
        /// Copies an entry's terminal settings onto an SSH control in a fixed order. The order is
        /// address and credentials, main key, gateway jumps, port forwards, address family, logging
        /// and TCP options, proxy, X11, and then the shared display settings. The selected
        /// TerminalConnection is changed in place, so later calls see resolved keys and expanded
        /// forwards. A null terminal or entry returns before anything is set.
        /// </summary>
        public static void SetupSshTerminal(XtermSsh terminal, Connection entry)
        {
            if (terminal == null || entry == null)
            {
                return;
            }

            // AWS entries that use StrongSwan VPN without the unified VPN read their settings from
            // TerminalMac instead of Terminal.
            TerminalConnection terminalConnection = (entry.ConnectionType == ConnectionType.AWS && !entry.VPN.UseUnifiedVPN && entry.VPN.Mode == VPNMode.StrongSwan) ? entry.TerminalMac : entry.Terminal;

            // CopyAsPlainText is a static member, so this setting affects every Xterm instance,
            // not only this one.
            Xterm.CopyAsPlainText = OptionManager.Options.TerminalCopyMode == TerminalCopyMode.Text;

            // Host is passed as stored, with no variable expansion, unlike the port-forward hosts.
            terminal.Host = terminalConnection.Host;
            // A stored port of 0 or less becomes 22.
            terminal.Port = GetSshTerminalPort(terminalConnection);

            // An empty user name or password leaves the control's current value rather than
            // clearing it.
            if (!string.IsNullOrEmpty(terminalConnection.Username))
            {
                terminal.User = terminalConnection.Username;
            }

            if (!string.IsNullOrEmpty(terminalConnection.Password))
            {
                terminal.Password = SecretStringUtils.FromString(terminalConnection.Password);
            }

            // Copied even when empty, so it always replaces the control's previous prompt.
            terminal.ExpectedPasswordPrompt = terminalConnection.ExpectedPasswordPrompt;

            // The main key is applied before the gateways are processed. Each gateway key call
            // reapplies the agent flags, and gateway keys go only to their own jump.
            SetSshTerminalPrivateKey(terminal, terminalConnection, terminalConnection.ToPrivateKey());

            if (terminalConnection.UseSSHGateway)
            {
                // Jumps are collected in gateway order and assigned once, after all gateways are
                // processed.
                List<SshJump> sshJumps = new List<SshJump>();

                // The single legacy gateway fields are used only when the SSHGateways list is
                // empty.
                if (ArrayHelper.IsNullOrEmpty(terminalConnection.SSHGateways))
                {
                    SshJump sshJump = new SshJump();

                    sshJump.Host = terminalConnection.SSHGatewayHost;
                    // A gateway port of 0 or less falls back to 22.
                    sshJump.Port = terminalConnection.SSHGatewayPort > 0 ? terminalConnection.SSHGatewayPort : 22;

                    // Credentials come from the gateway's own credential mode, not the entry's.
                    // Modes that resolve nothing give no user or password here, though a key
                    // override below can still supply them.
                    CredentialModeInfo sshGatewayCredentials = ResolveSSHGatewayCredentials(entry, terminalConnection.GetSSHGatewayCredentialModeInfo());


                    if (!string.IsNullOrEmpty(sshGatewayCredentials.UserName))
                    {
                        sshJump.User = sshGatewayCredentials.UserName;
                    }

                    if (!string.IsNullOrEmpty(sshGatewayCredentials.Password))
                    {
                        sshJump.Password = SecretStringUtils.FromString(sshGatewayCredentials.Password);
                    }

                    Connection connection = null;

                    // Both connection-based key types look up the referenced connection in the
                    // main data source. When no connection comes back, the stored gateway key
                    // fields are used as they are.
                    if (terminalConnection.SSHGatewayPrivateKeyType == PrivateKeyType.ConnectionFile)
                    {
                        connection = EngineCurrencyManager.DataSourceEngine.FindConnection(terminalConnection.SSHGatewayPrivateKeyConnectionID);
                    }

                    if (terminalConnection.SSHGatewayPrivateKeyType == PrivateKeyType.ConnectionPrivateKeyFile)
                    {
                        connection = EngineCurrencyManager.DataSourceEngine.FindConnection(terminalConnection.SSHGatewayPrivateKeyConnectionID);
                    }

                    // A key taken from a referenced connection is written back into
                    // terminalConnection, replacing the reference. This mutates the entry's
                    // settings object in place.
                    if (connection != null)
                    {
                        DataPrivateKey privateKey = PrivateKeyManager.ResolvePrivateKey(connection);
                        // The connection ID is cleared and the type is replaced by the resolved
                        // type, so the key is not looked up again through this reference.
                        terminalConnection.SSHGatewayPrivateKeyConnectionID = string.Empty;
                        terminalConnection.SSHGatewayPrivateKeyType = privateKey.PrivateKeyType;
                        // Variables in the resolved key file name are expanded before it is
                        // stored.
                        terminalConnection.SSHGatewayPrivateKeyFileName = VariableManager.ExpandVariables(privateKey.PrivateKeyFileName);
                        terminalConnection.SSHGatewayPrivateKeyData = privateKey.PrivateKeyData;
                        terminalConnection.SSHGatewayPrivateKeyPassPhrase = privateKey.PrivateKeyPassPhrase;
                        terminalConnection.SSHGatewayPrivateKeyPromptForPassPhrase = privateKey.PrivateKeyPromptForPassPhrase;

                        // Override username and password on the key replace the gateway
                        // credentials resolved just above.
                        if (!string.IsNullOrEmpty(privateKey.PrivateKeyOverrideUsername))
                        {
                            sshJump.User = privateKey.PrivateKeyOverrideUsername;
                        }

                        if (!string.IsNullOrEmpty(privateKey.PrivateKeyOverridePassword))
                        {
                            sshJump.Password = SecretStringUtils.FromString(privateKey.PrivateKeyOverridePassword);
                        }
                    }

                    // A Personal key is swapped for a freshly created ephemeral key connection's
                    // credentials, and that connection's overrides apply the same way.
                    if (terminalConnection.SSHGatewayPrivateKeyType == PrivateKeyType.Personal)
                    {
                        // Runs after the reference step, so a referenced key whose resolved type
                        // is Personal is swapped here as well. The ephemeral key fields are
                        // written into terminalConnection in place, like the referenced key above.
                        Connection myPersonalEphemeralPrivateKeyConnection = TemplateManager.CreateMyPersonalPrivateKey(false);

                        terminalConnection.SSHGatewayPrivateKeyType = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyType;
                        terminalConnection.SSHGatewayPrivateKeyData = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyData;
                        terminalConnection.SSHGatewayPrivateKeyFileName = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyFileName;
                        terminalConnection.SSHGatewayPrivateKeyPassPhrase = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyPassPhrase;
                        terminalConnection.SSHGatewayPrivateKeyPromptForPassPhrase = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyPromptForPassPhrase;

                        if (!string.IsNullOrEmpty(myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyOverrideUsername))
                        {
                            sshJump.User = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyOverrideUsername;
                        }

                        if (!string.IsNullOrEmpty(myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyOverridePassword))
                        {
                            sshJump.Password = SecretStringUtils.FromString(myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyOverridePassword);
                        }
                    }

                    // The gateway key is built from terminalConnection after the writes above, so
                    // it carries the resolved fields. It is set on this jump, not on the terminal.
                    SetSshTerminalPrivateKey(terminal, terminalConnection, terminalConnection.ToSSHGatewayPrivateKey(), sshJump);
                    sshJumps.Add(sshJump);
                }
                else
                {
                    // Each gateway becomes one jump, in list order. The steps mirror the legacy
                    // branch, but resolved key fields are written onto each SSHGateway object, and
                    // keys from the private vault are also supported.
                    foreach (SSHGateway sshGateway in terminalConnection.SSHGateways)
                    {
                        SshJump sshJump = new SshJump();

                        sshJump.Host = sshGateway.Host;
                        // As for the legacy gateway, a port of 0 or less becomes 22.
                        sshJump.Port = sshGateway.Port > 0 ? sshGateway.Port : 22;

                        CredentialModeInfo sshGatewayCredentials = ResolveSSHGatewayCredentials(entry, sshGateway.GetCredentialModeInfo());

                        if (!string.IsNullOrEmpty(sshGatewayCredentials.UserName))
                        {
                            sshJump.User = sshGatewayCredentials.UserName;
                        }

                        if (!string.IsNullOrEmpty(sshGatewayCredentials.Password))
                        {
                            sshJump.Password = SecretStringUtils.FromString(sshGatewayCredentials.Password);
                        }

                        Connection connection = null;

                        if (sshGateway.PrivateKeyType == PrivateKeyType.ConnectionFile)
                        {
                            connection = EngineCurrencyManager.DataSourceEngine.FindConnection(sshGateway.PrivateKeyConnectionID);
                        }

                        if (sshGateway.PrivateKeyType == PrivateKeyType.ConnectionPrivateKeyFile)
                        {
                            connection = EngineCurrencyManager.DataSourceEngine.FindConnection(sshGateway.PrivateKeyConnectionID);
                        }

                        // A key from the private vault is found by resolving the search string
                        // with the entry's variables.
                        if (sshGateway.PrivateKeyType == PrivateKeyType.ConnectionPrivateVaultFile)
                        {
                            PrivateSearchStringResult searchStringResult = PrivateConnectionManager.FindConnectionIDByName(VariableManager.ReplaceVariables(sshGateway.PrivateKeyPrivateVaultString, entry, 0, true), ConnectionType.MetaPrivateVaultConnection, CredentialResolverConnectionType.UserVaultSearch);

                            // A null result and a result without an ID are both treated as no
                            // match.
                            string connectionID = searchStringResult?.GetConnectionID();

                            // If no vault match is found, the whole setup returns here. Gateways
                            // already added, port forwards, proxy, X11 and terminal control
                            // settings are then never applied.
                            if (connectionID == null)
                            {
                                // Only the null-result case is logged. A result without an ID
                                // returns silently.
                                if (searchStringResult == null)
                                {
                                    LogManager.LogDebug("DaldevelTerminalManager UserVaultSearch: searchStringResult is null");
                                }
                                return;
                            }

                            // Vault matches are looked up in the private vault engine, not in the
                            // main data source used for the other two reference types.
                            connection = EngineCurrencyManager.PrivateVaultEngine.FindConnection(connectionID);
                        }

                        if (connection != null)
                        {
                            DataPrivateKey privateKey = PrivateKeyManager.ResolvePrivateKey(connection);
                            // As in the legacy branch, the reference is replaced by the resolved
                            // key. Here the change is made on the SSHGateway object held in
                            // SSHGateways, so the entry's gateway list changes in place.
                            sshGateway.PrivateKeyConnectionID = string.Empty;
                            sshGateway.PrivateKeyType = privateKey.PrivateKeyType;
                            sshGateway.PrivateKeyFileName = VariableManager.ExpandVariables(privateKey.PrivateKeyFileName);
                            sshGateway.PrivateKeyData = privateKey.PrivateKeyData;
                            sshGateway.PrivateKeyPassPhrase = privateKey.PrivateKeyPassPhrase;
                            sshGateway.PrivateKeyPromptForPassPhrase = privateKey.PrivateKeyPromptForPassPhrase;

                            if (!string.IsNullOrEmpty(privateKey.PrivateKeyOverrideUsername))
                            {
                                sshJump.User = privateKey.PrivateKeyOverrideUsername;
                            }

                            if (!string.IsNullOrEmpty(privateKey.PrivateKeyOverridePassword))
                            {
                                sshJump.Password = SecretStringUtils.FromString(privateKey.PrivateKeyOverridePassword);
                            }
                        }

                        // Checked after reference resolution, so a resolved Personal key is also
                        // swapped for the ephemeral key's fields on this gateway.
                        if (sshGateway.PrivateKeyType == PrivateKeyType.Personal)
                        {
                            Connection myPersonalEphemeralPrivateKeyConnection = TemplateManager.CreateMyPersonalPrivateKey(false);

                            sshGateway.PrivateKeyType = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyType;
                            sshGateway.PrivateKeyData = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyData;
                            sshGateway.PrivateKeyFileName = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyFileName;
                            sshGateway.PrivateKeyPassPhrase = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyPassPhrase;
                            sshGateway.PrivateKeyPromptForPassPhrase = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyPromptForPassPhrase;

                            if (!string.IsNullOrEmpty(myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyOverrideUsername))
                            {
                                sshJump.User = myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyOverrideUsername;
                            }

                            if (!string.IsNullOrEmpty(myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyOverridePassword))
                            {
                                sshJump.Password = SecretStringUtils.FromString(myPersonalEphemeralPrivateKeyConnection.Credentials.PrivateKeyOverridePassword);
                            }
                        }

                        // sshGateway.ToPrivateKey reads the fields just written, and the result
                        // goes onto this jump only.
                        SetSshTerminalPrivateKey(terminal, terminalConnection, sshGateway.ToPrivateKey(), sshJump);
                        sshJumps.Add(sshJump);
                    }
                }

                // Jumps are assigned in gateway order only when UseSSHGateway is set.
                terminal.Jumps = sshJumps.ToArray();
            }
            // Runs whether or not gateways are used. It clears the control's tunnels and rewrites
            // terminalConnection.PortForwards with the resolved list.
            SetPortforwards(terminal, terminalConnection);
            terminal.InternetProtocol = GetNetworkFamilyHint(terminalConnection);

            // A level of 0 or less leaves the control's own verbose level.
            if (terminalConnection.VerboseLevel > 0)
            {
                terminal.VerboseLevel = terminalConnection.VerboseLevel;
            }

            // When logging is on globally or for this connection, log text is not written into the
            // terminal view.
            if (OptionManager.Options.EnableSessionLogging || terminalConnection.EnableLogging)
            {
                terminal.LogToTerminal = false;
            }

            // These five options are copied as stored, with no Default fallback to the global
            // options.
            terminal.TcpKeepAlive = terminalConnection.EnableTCPKeepalives;
            terminal.TcpDisableNagle = terminalConnection.TCPDisableNagle;
            terminal.GssapiAuthentication = terminalConnection.GssApiAuthentication;
            terminal.GssapiDelegation = terminalConnection.GssApiCredentialDelegation;
            terminal.RemoteCommand = terminalConnection.RemoteCommand;
            terminal.InteractiveAuthOnTerminal = GetInteractiveAuthOnTerminal(terminalConnection);

            // Proxy settings are applied when a proxy type is set or the mode is not the global
            // proxy. Any other mode leaves the terminal's proxy untouched.
            if ((terminalConnection.ProxyType != TelnetTerminalProxyType.None) || (terminalConnection.ProxyMode != ProxyMode.UseGlobalProxy))
            {
                switch (terminalConnection.ProxyMode)
                {
                    case ProxyMode.UseAnotherConnectionProxy:

                        // Only the other connection's proxy tunnel is used. None of this
                        // connection's own proxy fields are read in this mode.
                        var linkedConnection = EngineCurrencyManager.DataSourceEngine.FindConnection(terminalConnection.LinkedProxyID);
                        // A missing linked connection or a linked connection without a proxy
                        // tunnel leaves the proxy unset.
                        if (linkedConnection?.ProxyTunnel == null) break;
                        var proxyTunnel = linkedConnection.ProxyTunnel;
                        // A tunnel type without a case leaves ProxyType as it was, while host,
                        // port and user are still set below.
                        switch (proxyTunnel.ProxyType)
                        {
                            case ProxyTunnelType.HTTP:
                                terminal.ProxyType = ProxyType.HTTP;
                                break;
                            case ProxyTunnelType.SOCKS4:
                            case ProxyTunnelType.SOCKS5:
                                terminal.ProxyType = ProxyType.SOCKS;
                                break;
                            // A command-type proxy tunnel is mapped to the Telnet proxy type.
                            case ProxyTunnelType.Command:
                                terminal.ProxyType = ProxyType.Telnet;
                                break;
                        }
                        // Host, port and user are copied from the tunnel as stored. The port has
                        // no fallback here, unlike the configured-proxy case.
                        terminal.ProxyHost = proxyTunnel.ProxyHost;
                        terminal.ProxyPort = proxyTunnel.ProxyPort;
                        terminal.ProxyUser = proxyTunnel.Username;
                        // When the password is empty, the password is not assigned, so any earlier
                        // value stays.
                        if (string.IsNullOrEmpty(proxyTunnel.Password)) break;
                        terminal.ProxyPassword = SecretStringUtils.FromString(proxyTunnel.Password);
                        break;
                    case ProxyMode.ConfigureProxySettings:
                        // System and None have no case here, so ProxyType keeps its previous value
                        // while host and port are still set.
                        switch (terminalConnection.ProxyType)
                        {
                            case TelnetTerminalProxyType.Telnet:
                                terminal.ProxyType = ProxyType.Telnet;
                                break;
                            case TelnetTerminalProxyType.HTTP:
                                terminal.ProxyType = ProxyType.HTTP;
                                break;
                            case TelnetTerminalProxyType.SOCKS:
                                terminal.ProxyType = ProxyType.SOCKS;
                                break;
                        }
                        terminal.ProxyHost = terminalConnection.ProxyHost;
                        // A port of 0 or less defaults to 80 in this mode.
                        terminal.ProxyPort = terminalConnection.ProxyHostPort > 0 ? terminalConnection.ProxyHostPort : 80;
                        // Unlike the linked-connection case, this mode also sets how proxy names
                        // are resolved.
                        terminal.ProxyResolveHint = GetProxyDns(terminalConnection);
                        // A credential connection, when set, takes priority over the inline proxy
                        // username and password. If it does not resolve, no proxy user is set.
                        if (!string.IsNullOrEmpty(terminalConnection.ProxyCredentialConnectionID))
                        {
                            var proxyCredentialInfo = BusinessManager.ConnectionService.GetCredentialResolved(entry, terminalConnection.ProxyCredentialConnectionID);

                            if (proxyCredentialInfo != null)
                            {
                                terminal.ProxyUser = proxyCredentialInfo.UserName;

                                if (!string.IsNullOrEmpty(proxyCredentialInfo.Password))
                                {
                                    terminal.ProxyPassword = SecretStringUtils.FromString(proxyCredentialInfo.Password);
                                }
                            }
                        }
                        else
                        {
                            // The inline user name is set even when empty. The password is set
                            // only when present.
                            terminal.ProxyUser = terminalConnection.ProxyUsername;
                            if (!string.IsNullOrEmpty(terminalConnection.ProxyPassword))
                            {
                                terminal.ProxyPassword = SecretStringUtils.FromString(terminalConnection.ProxyPassword);
                            }
                        }
                        break;
                }
            }

            // Forwarding is turned on by either connection flag. Only when it is Unset does the
            // global option apply. Empty strings become null so that the terminal uses its own
            // defaults.
            if (terminalConnection.UseX11Forwarding || terminalConnection.EnableX11Forwarding == DefaultBoolean.True)
            {
                terminal.X11AuthorityFile = terminalConnection.X11AuthorityFilePath == string.Empty ? null : terminalConnection.X11AuthorityFilePath;
                terminal.X11Display = terminalConnection.X11DisplayLocation == string.Empty ? null : terminalConnection.X11DisplayLocation;
                terminal.X11Forwarding = true;
            }
            else if (terminalConnection.EnableX11Forwarding == DefaultBoolean.Default && OptionManager.Options.Terminal.EnableX11Forwarding == DefaultBoolean.True)
            {
                terminal.X11AuthorityFile = OptionManager.Options.Terminal.X11AuthorityFilePath == string.Empty ? null : OptionManager.Options.Terminal.X11AuthorityFilePath;
                terminal.X11Display = OptionManager.Options.Terminal.X11DisplayLocation == string.Empty ? null : OptionManager.Options.Terminal.X11DisplayLocation;
                terminal.X11Forwarding = true;
            }

            // Runs last, after every protocol field, and reads the same terminalConnection chosen
            // at the start.
            SetupTerminalControl(terminal, entry, terminalConnection);
        }

        /// <summary>
        /// Telnet counterpart of SetupSshTerminal. It always uses entry.Terminal and defaults the
        /// port to 23. It sets no keys, jumps, port forwards, keepalives or X11 options before the
        /// shared display settings.
        /// </summary>
        public static void SetupTelnetTerminal(XtermTelnet terminal, Connection entry)
        {
            if (terminal == null || entry == null)
            {
                return;
            }

            TerminalConnection terminalConnection = entry.Terminal;
            // The same static copy mode is set here, so it affects every Xterm instance.
            Xterm.CopyAsPlainText = OptionManager.Options.TerminalCopyMode == TerminalCopyMode.Text;

            terminal.Host = terminalConnection.Host;
            terminal.Port = GetTelnetTerminalPort(terminalConnection);
            if (!string.IsNullOrEmpty(terminalConnection.Username))
            {
                terminal.User = terminalConnection.Username;
            }
            if (!string.IsNullOrEmpty(terminalConnection.Password))
            {
                terminal.Password = SecretStringUtils.FromString(terminalConnection.Password);
            }
            terminal.InternetProtocol = GetNetworkFamilyHint(terminalConnection);

            // Telnet applies all proxy fields whenever the type is not None, without ProxyMode
            // checks. ProxyPassword must not be null here.
            if (terminalConnection.ProxyType != TelnetTerminalProxyType.None)
            {
                terminal.ProxyHost = terminalConnection.ProxyHost;
                // The port is copied as stored, with no default for 0, unlike the SSH
                // configured-proxy case, which falls back to 80.
                terminal.ProxyPort = terminalConnection.ProxyHostPort;
                terminal.ProxyUser = terminalConnection.ProxyUsername;
                terminal.ProxyPassword = terminalConnection.ProxyPassword.ToSecretString();
                // Only this Telnet path sets the exclusion list, the local-connection flag and the
                // connect command. The SSH path never sets them.
                terminal.ProxyExclusion = terminalConnection.ProxyExcludedHosts;
                terminal.ProxyIncludeLocal = terminalConnection.ProxyLocalHostConnections;
                terminal.ProxyResolveHint = GetProxyDns(terminalConnection);
                terminal.ProxyConnectCommand = terminalConnection.ProxyTelnetCommand;
            }

            // Both prompts are copied even when empty, replacing any earlier values.
            terminal.ExpectedUserPrompt = terminalConnection.ExpectedUserPrompt;
            terminal.ExpectedPasswordPrompt = terminalConnection.ExpectedPasswordPrompt;

            if (terminalConnection.VerboseLevel > 0)
            {
                terminal.VerboseLevel = terminalConnection.VerboseLevel;
            }

            // Unlike SSH, only the global session-logging option suppresses log output in the
            // terminal view.
            if (OptionManager.Options.EnableSessionLogging)
            {
                terminal.LogToTerminal = false;
            }

            // Shared display and keyboard settings are applied last, as for SSH.
            SetupTerminalControl(terminal, entry, terminalConnection);
        }

        /// <summary>
        /// Builds a new PuttyConnection from the terminal settings, the reverse of
        /// FromPuttyConnection. Several values collapse where the target has fewer states, so a
        /// round trip does not always give back the original values.
        /// </summary>
        public static PuttyConnection ToPuttyConnection(TerminalConnection terminalConnection)
        {
            PuttyConnection puttyConnection = new PuttyConnection();

            // Export always writes host and port directly, with UseSession off, so that the
            // session values are not used.
            puttyConnection.UseSession = false;
            puttyConnection.Host = terminalConnection.Host;
            puttyConnection.Port = terminalConnection.HostPort;
            // SessionPort is written as well as Port, so both port fields agree.
            puttyConnection.SessionPort = terminalConnection.HostPort;
            puttyConnection.InternetProtocol = terminalConnection.InternetProtocol;
            puttyConnection.Password = terminalConnection.Password;
            puttyConnection.AlwaysAskForPassword = terminalConnection.AlwaysAskForPassword;

            if (!ArrayUtils.IsNullOrEmpty(terminalConnection.PortForwards))
            {
                List<string> portFowardingArray = new List<string>();
                foreach (var entry in terminalConnection.PortForwards)
                {
                    // Each forward is written in the text form produced by PortForward.ToString.
                    portFowardingArray.Add(entry.ToString());
                }

                puttyConnection.PortFowardingArray = portFowardingArray.ToArray();
            }

            puttyConnection.SetPrivateKey(terminalConnection.ToPrivateKey());
            // Prompting is exported only when no passphrase is stored, which matches the import
            // rule.
            puttyConnection.PrivateKeyPromptForPassPhrase = terminalConnection.PrivateKeyPromptForPassPhrase && String.IsNullOrEmpty(terminalConnection.PrivateKeyPassPhrase);
            puttyConnection.ProxyUrl = terminalConnection.ProxyHost;
            // A stored 3128 exports as 3128 but imports back as 0, which exports as 3128 again.
            puttyConnection.ProxyPort = terminalConnection.ProxyHostPort == 0 ? 3128 : terminalConnection.ProxyHostPort;
            puttyConnection.ProxyPassword = terminalConnection.ProxyPassword;

            // The value set in the None case is overwritten below, where None also turns UseProxy
            // off.
            switch (terminalConnection.ProxyType)
            {
                case TelnetTerminalProxyType.None:
                    {
                        puttyConnection.ProxyType = TelnetProxyType.None;
                        break;
                    }
                case TelnetTerminalProxyType.Telnet:
                    {
                        puttyConnection.ProxyType = TelnetProxyType.Telnet;
                        break;
                    }
                case TelnetTerminalProxyType.SOCKS:
                    {
                        puttyConnection.ProxyType = TelnetProxyType.SOCKS5;
                        break;
                    }
                case TelnetTerminalProxyType.HTTP:
                    {
                        puttyConnection.ProxyType = TelnetProxyType.HTTP;
                        break;
                    }
                // System proxy has no PuTTY counterpart and leaves the proxy type at its default.
                case TelnetTerminalProxyType.System:
                    break;
                default:
                    break;
            }

            // With no proxy, UseProxy is turned off and the type is reset to SOCKS5, whatever the
            // switch above set.
            if (terminalConnection.ProxyType == TelnetTerminalProxyType.None)
            {
                puttyConnection.UseProxy = false;
                puttyConnection.ProxyType = TelnetProxyType.SOCKS5;
            }
            else
            {
                puttyConnection.UseProxy = true;
            }

            puttyConnection.ProxyUserName = terminalConnection.ProxyUsername;
            puttyConnection.LoginName = terminalConnection.Username;
            // Any positive level exports as Verbose.
            puttyConnection.Verbose = terminalConnection.VerboseLevel > 0;
            // Font name and size are written here for every font mode, and again below when the
            // mode is Custom.
            puttyConnection.FontName = terminalConnection.Font;
            puttyConnection.FontSize = terminalConnection.FontSize;
            puttyConnection.Scripting = terminalConnection.AfterConnectMacros;
            puttyConnection.ScriptingMore = terminalConnection.AfterConnectMacrosMore;
            puttyConnection.ScriptingDelay = terminalConnection.AfterConnectMacroDelay;
            puttyConnection.ScriptingEnterAfterCommand = terminalConnection.AfterConnectMacroEnterAfterCommand;
            puttyConnection.TerminalName = terminalConnection.OverrideTerminalName;

            // Any encoding other than UTF-8 leaves TelnetEncoding at the PuttyConnection default.
            if (terminalConnection.Encoding == TerminalEncoding.UTF8)
            {
                puttyConnection.TelnetEncoding = "UTF-8";
            }

            // ServerPreference, Auto and Default values are folded onto the PuTTY "on" option,
            // because PuTTY has only two states.
            puttyConnection.AutoWrap = terminalConnection.AutoWrap == TerminalAutoWrap.ServerPreference || terminalConnection.AutoWrap == TerminalAutoWrap.On ? TelnetAutoWrapMode.On : TelnetAutoWrapMode.Off;
            // AutoServerMode and Enable export as true, and Default and Disable as false. Import
            // maps true to Enable, so AutoServerMode comes back as Enable.
            puttyConnection.LocalEcho = terminalConnection.LocalEcho == TerminalLocalEcho.AutoServerMode || terminalConnection.LocalEcho == TerminalLocalEcho.Enable;
            puttyConnection.ForceNonDestructiveBackspace = terminalConnection.ForceNonDestructiveBackspace;
            puttyConnection.ImplicitCarriageReturnInLineFeed = terminalConnection.ImplicitCRinLF;
            // Values other than 2000 pass through unchanged, so a stored 256 exports as 256 and
            // imports back as 2000.
            puttyConnection.HistoryMaxLength = terminalConnection.MaxScrollbackLines == 2000 ? 256 : terminalConnection.MaxScrollbackLines;
            // Auto and Application both become Applications, which imports back as Application.
            puttyConnection.CursorKeyMode = terminalConnection.CursorKeyMode == TerminalCursorKeyMode.Auto || terminalConnection.CursorKeyMode == TerminalCursorKeyMode.Application ? TelnetCursorKeyMode.Applications : TelnetCursorKeyMode.Normal;
            // Default exports as ControlH, even though GetBackspaceIsDelete may resolve Default to
            // DEL through the global option.
            puttyConnection.BackspaceSequence = terminalConnection.BackspaceKeyMode == TerminalBackspaceKeyMode.Default || terminalConnection.BackspaceKeyMode == TerminalBackspaceKeyMode.ControlH ? TelnetBackspaceSequence.ControlH : TelnetBackspaceSequence.ControlQuestionMark;
            // Normal and Auto become Normal. Only RXVTHomeEnd exports as the other mode.
            puttyConnection.HomeEndKeysMode = terminalConnection.HomeEndKeyMode == TerminalHomeEndKeyMode.Normal || terminalConnection.HomeEndKeyMode == TerminalHomeEndKeyMode.Auto ? TelnetHomeEndKeysMode.Normal : TelnetHomeEndKeysMode.RXVTHomeEnd;

            // A mode without a case, such as Auto or ESC_1, leaves the PuttyConnection default.
            switch (terminalConnection.FunctionKeysMode)
            {
                case TerminalFunctionKeysMode.VT50:
                    puttyConnection.FunctionKeysMode = TelnetFunctionKeysMode.VT50;
                    break;
                case TerminalFunctionKeysMode.VT220:
                    puttyConnection.FunctionKeysMode = TelnetFunctionKeysMode.VT220;
                    break;
                case TerminalFunctionKeysMode.Linux:
                    puttyConnection.FunctionKeysMode = TelnetFunctionKeysMode.Linux;
                    break;
                case TerminalFunctionKeysMode.Xterm:
                    puttyConnection.FunctionKeysMode = TelnetFunctionKeysMode.Xterm;
                    break;
                case TerminalFunctionKeysMode.ESCN:
                    puttyConnection.FunctionKeysMode = TelnetFunctionKeysMode.ESCN;
                    break;
            }

            if (terminalConnection.FontMode == TerminalFontMode.Custom)
            {
                puttyConnection.FontName = terminalConnection.Font;
                puttyConnection.FontSize = terminalConnection.FontSize;
            }

            // For example, 90 seconds exports as 1, which imports back as 60.
            if (terminalConnection.EnableTCPKeepalives)
            {
                // Integer division: intervals under 60 seconds export as 0, and on import 0
                // disables keepalives.
                puttyConnection.KeepAliveInterval = terminalConnection.TCPKeepaliveInterval / 60;
            }

            // Logging in any other mode exports no recording settings.
            if (terminalConnection.EnableLogging && terminalConnection.LogMode == TerminalLogMode.AppendToFile)
            {
                puttyConnection.RecordingMode = TelnetRecordingMode.SSH;
                puttyConnection.RecordingFileName = terminalConnection.LogPath;
            }

            return puttyConnection;
        }

        /// <summary>
        /// Only algorithms whose enabled state differs from the default are written, as
        /// "name=True;name=False". Names missing from the defaults are dropped.
        /// </summary>
        public static string SshAlgorithmString(SshAlgorithms.Item[] algorithmItems, SshAlgorithms.Item[] defaultItems)
        {
            var stringList = new List<string>();

            foreach (var item in algorithmItems)
            {
                // Names are compared exactly, case included, and the first default with that name
                // is used.
                var defaultItem = defaultItems.FirstOrDefault(x => x.SshName == item.SshName);

                if (defaultItem != null && defaultItem.IsEnabled != item.IsEnabled)
                {
                    // bool formats as "True" or "False", which bool.Parse in SshAlgorithmUpdate
                    // and SshAlgorithmList reads back. For example, an item x that is disabled
                    // against an enabled default gives "x=False".
                    stringList.Add($"{item.SshName}={item.IsEnabled}");
                }
            }

            // With no differences the result is an empty string, which SshAlgorithmUpdate treats
            // as no change.
            return string.Join(";", stringList);
        }

        /// <summary>
        /// Applies a string from SshAlgorithmString to the given object and returns that same
        /// object, so the caller's instance is changed in place.
        /// </summary>
        public static SshAlgorithms SshAlgorithmUpdate(string algorithmString, SshAlgorithms sshAlgorithms)
        {
            if (string.IsNullOrWhiteSpace(algorithmString))
            {
                // A null, empty or white-space string returns the object untouched.
                return sshAlgorithms;
            }

            // A single name is applied to all four categories. Setters that do not know the name
            // are expected to ignore it. A malformed item, such as one with no '=' or a
            // non-boolean value, is skipped silently.
            var items = algorithmString.Split(';');

            foreach (var item in items)
            {
                try
                {
                    // Only parts 0 and 1 are used, so "x=true=y" applies true to x. bool.Parse
                    // ignores case and surrounding white space, but the name is used as written.
                    var keyValues = item.Split('=');

                    // All four setters share one try. When parsing fails, nothing is applied for
                    // that item. If a setter throws, the categories after it are skipped for that
                    // item.
                    sshAlgorithms.SetCipherEnable(keyValues[0], bool.Parse(keyValues[1]));
                    sshAlgorithms.SetHostKeyEnable(keyValues[0], bool.Parse(keyValues[1]));
                    sshAlgorithms.SetKexEnable(keyValues[0], bool.Parse(keyValues[1]));
                    sshAlgorithms.SetMacEnable(keyValues[0], bool.Parse(keyValues[1]));
                }
                catch
                { }
            }

            return sshAlgorithms;
        }

        public static SshAlgorithms SshAlgorithmList(string cipherList, string hostKeyList, string kexList, string macList)
        {
            // Starts from a new SshAlgorithms, so names missing from every list keep that object's
            // initial states, and nothing carries over from other settings.
            var sshAlgorithms = new SshAlgorithms();

            // A null list counts as empty. Each list fills only its own category, and bad items
            // are skipped.
            var cipherListItems = cipherList?.Split(';') ?? new string[] { };

            foreach (var item in cipherListItems)
            {
                try
                {
                    // For example, "a=True;b=no" enables a and skips b, since "no" is not a
                    // boolean.
                    var keyValues = item.Split('=');
                    sshAlgorithms.SetCipherEnable(keyValues[0], bool.Parse(keyValues[1]));
                }
                catch
                { }
            }

            var hostKeyListItems = hostKeyList?.Split(';') ?? new string[] { };

            foreach (var item in hostKeyListItems)
            {

                try
                {
                    var keyValues = item.Split('=');
                    
                    sshAlgorithms.SetHostKeyEnable(keyValues[0], bool.Parse(keyValues[1]));
                }
                catch
                { }
            }
            
            var kexListItems = kexList?.Split(';') ?? new string[] { };

            foreach (var item in kexListItems)
            {
                try
                {
                    var keyValues = item.Split('=');

                    sshAlgorithms.SetKexEnable(keyValues[0], bool.Parse(keyValues[1]));
                }
                catch
                { }
            }

            var macListItems = macList?.Split(';') ?? new string[] { };

            foreach (var item in macListItems)
            {
                try
                {
                    var keyValues = item.Split('=');

                    sshAlgorithms.SetMacEnable(keyValues[0], bool.Parse(keyValues[1]));
                }
                catch
                { }
            }

            return sshAlgorithms;
        }

        /// <summary>
        /// Only Application gives true. Auto is treated as Normal here, whereas ToPuttyConnection
        /// exports Auto as the application mode. There is no global fallback.
        /// </summary>
        private static bool GetApplicationCursorKeys(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.CursorKeyMode)
            {
                case TerminalCursorKeyMode.Auto:
                    return false;
                case TerminalCursorKeyMode.Normal:
                    return false;
                case TerminalCursorKeyMode.Application:
                    return true;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return false;
            }
        }

        private static bool GetApplicationKeypad(TerminalConnection terminalConnection)
        {
            TerminalKeypadMode v = terminalConnection.KeypadMode;

            switch (v)
            {
                // Default defers to the global keypad mode. If the global value is also Default,
                // the result is numeric (false).
                case TerminalKeypadMode.Default:
                    switch (OptionManager.Options.Terminal.KeypadMode)
                    {
                        case TerminalKeypadMode.Default:
                            return false;
                        case TerminalKeypadMode.Application:
                            return true;
                        case TerminalKeypadMode.Numeric:
                            return false;
                    }
                    // A global value without a case breaks out to the final false.
                    break;
                case TerminalKeypadMode.Application:
                    return true;
                case TerminalKeypadMode.Numeric:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// ServerPreference counts as on, and so does an unknown value. Only Off gives false, and
        /// there is no global fallback.
        /// </summary>
        private static bool GetAutoWrapMode(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.AutoWrap)
            {
                case TerminalAutoWrap.ServerPreference:
                    return true;
                case TerminalAutoWrap.On:
                    return true;
                case TerminalAutoWrap.Off:
                    return false;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return true;
            }
        }

        /// <summary>
        /// The stored value is replaced only when it is Default, so ControlH or ControlQuestionMark
        /// on the connection ignores the global option.
        /// </summary>
        private static bool GetBackspaceIsDelete(TerminalConnection terminalConnection)
        {
            var backspaceKeyMode = terminalConnection.BackspaceKeyMode;

            // Default defers to the global option. If that is also Default, the result is DEL
            // (true).
            if (backspaceKeyMode == TerminalBackspaceKeyMode.Default)
            {
                backspaceKeyMode = OptionManager.Options.Terminal.BackspaceKeyMode;
            }

            switch (backspaceKeyMode)
            {
                case TerminalBackspaceKeyMode.Default:
                    return true;
                case TerminalBackspaceKeyMode.ControlH:
                    return false;
                case TerminalBackspaceKeyMode.ControlQuestionMark:
                    return true;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return true;
            }
        }

        /// <summary>
        /// Default takes the global blink setting. If that is also Default, the default branch
        /// gives a steady cursor (false).
        /// </summary>
        public static bool GetCursorBlink(TerminalConnection terminalConnection)
        {
            TerminalCursorBlink terminalCursorBlink = terminalConnection.CursorBlink;

            if (terminalCursorBlink == TerminalCursorBlink.Default)
            {
                terminalCursorBlink = OptionManager.Options.Terminal.CursorBlink;
            }

            switch (terminalCursorBlink)
            {
                case TerminalCursorBlink.Enable:
                    return true;
                case TerminalCursorBlink.Disable:
                    return false;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return false;
            }
        }

        /// <summary>
        /// Default takes the global cursor type. If that is also Default, a block cursor is used.
        /// </summary>
        public static CursorType GetCursorType(TerminalConnection terminalConnection)
        {
            TerminalCursorType terminalCursorType = terminalConnection.CursorType;

            if (terminalCursorType == TerminalCursorType.Default)
            {
                terminalCursorType = OptionManager.Options.Terminal.CursorType;
            }

            switch (terminalCursorType)
            {
                case TerminalCursorType.Block:
                    return CursorType.Block;
                case TerminalCursorType.Underline:
                    return CursorType.Underline;
                case TerminalCursorType.Bar:
                    return CursorType.Bar;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return CursorType.Block;
            }
        }

        /// <summary>
        /// Default takes the global value. When that is also Default, the result is false.
        /// </summary>
        private static bool GetInteractiveAuthOnTerminal(TerminalConnection terminalConnection)
        {
            DefaultBoolean defaultBoolean = terminalConnection.InteractiveAuthOnTerminal;

            if (defaultBoolean == DefaultBoolean.Default)
            {
                defaultBoolean = OptionManager.Options.Terminal.InteractiveAuthOnTerminal;
            }

            switch (defaultBoolean)
            {
                case DefaultBoolean.True:
                    return true;
                case DefaultBoolean.False:
                    return false;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return false;
            }
        }

        private static string GetLineCodePage(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.Encoding)
            {
                case TerminalEncoding.Auto:
                    return null;
                case TerminalEncoding.UseFontEncoding:
                    // These display strings are passed as CodePage, so the terminal control
                    // matches them exactly. Auto returns null, which leaves the choice to the
                    // control.
                    return "Use font encoding";
                case TerminalEncoding.UTF8:
                    return "UTF-8";
                case TerminalEncoding.ISO_8859_1_1998__Latin_1__West_Europe:
                    return "ISO-8859-1:1998 (Latin-1, West Europe)";
                case TerminalEncoding.ISO_8859_2_1999__Latin_2__East_Europe:
                    return "ISO-8859-2:1999 (Latin-2, East Europe)";
                case TerminalEncoding.ISO_8859_3_1999__Latin_3__South_Europe:
                    return "ISO-8859-3:1999 (Latin-3, South Europe)";
                case TerminalEncoding.ISO_8859_4_1998__Latin_4__North_Europe:
                    return "ISO-8859-4:1998 (Latin-4, North Europe)";
                case TerminalEncoding.ISO_8859_5_1999_Latin__Cyrillic:
                    return "ISO-8859-5:1999 (Latin/Cyrillic)";
                case TerminalEncoding.ISO_8859_6_1999__Latin__Arabic:
                    return "ISO-8859-6:1999 (Latin/Arabic)";
                case TerminalEncoding.ISO_8859_7_1987__Latin__Greek:
                    return "ISO-8859-7:1987 (Latin/Greek)";
                case TerminalEncoding.ISO_8859_8_1999__Latin__Hebrew:
                    return "ISO-8859-8:1999 (Latin/Hebrew)";
                case TerminalEncoding.ISO_8859_9_1999__Latin_5__Turkish:
                    return "ISO-8859-9:1999 (Latin-5, Turkish)";
                case TerminalEncoding.ISO_8859_10_1998__Latin_6__Nordic:
                    return "ISO-8859-10:1998 (Latin-6, Nordic)";
                case TerminalEncoding.ISO_8859_11_2001__Latin__Thai:
                    return "ISO-8859-11:2001 (Latin/Thai)";
                case TerminalEncoding.ISO_8859_13_1998__Latin_7__Baltic:
                    return "ISO-8859-13:1998 (Latin-7, Baltic)";
                case TerminalEncoding.ISO_8859_14_1998__Latin_8__Celtic:
                    return "ISO-8859-14:1998 (Latin-8, Celtic)";
                case TerminalEncoding.ISO_8859_15_1999__Latin_9___e_u_r_o__:
                    return "ISO-8859-15:1999 (Latin-9, \"euro\")";
                case TerminalEncoding.ISO_8859_16_2001__Latin_10__Balkan:
                    return "ISO-8859-16:2001 (Latin-10, Balkan)";
                case TerminalEncoding.KOI8_U:
                    return "KOI8-U";
                case TerminalEncoding.KOI8_R:
                    return "KOI8-R";
                case TerminalEncoding.HP_ROMAN8:
                    return "HP-ROMAN8";
                case TerminalEncoding.VSCII:
                    return "VSCII";
                case TerminalEncoding.DEC_MCS:
                    return "DEC-MCS";
                case TerminalEncoding.Win1250__Central_European__:
                    return "Win1250 (Central European)";
                case TerminalEncoding.Win1251__Cyrillic__:
                    return "Win1251 (Cyrillic)";
                case TerminalEncoding.Win1252__Western__:
                    return "Win1252 (Western)";
                case TerminalEncoding.Win1253__Greek__:
                    return "Win1253 (Greek)";
                case TerminalEncoding.Win1254__Turkish__:
                    return "Win1254 (Turkish)";
                case TerminalEncoding.Win1255__Hebrew__:
                    return "Win1255 (Hebrew)";
                case TerminalEncoding.Win1256__Arabic__:
                    return "Win1256 (Arabic)";
                case TerminalEncoding.Win1257__Baltic__:
                    return "Win1257 (Baltic)";
                case TerminalEncoding.Win1258__Vietnamese__:
                    return "Win1258 (Vietnamese)";
                case TerminalEncoding.CP437:
                    return "CP437";
                case TerminalEncoding.CP620__Mazovia_:
                    return "CP620 (Mazovia)";
                case TerminalEncoding.CP819:
                    return "CP819";
                case TerminalEncoding.CP852:
                    return "CP852";
                case TerminalEncoding.CP878:
                    return "CP878";
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return null;
            }
        }

        private static KeyType GetLinuxFunctionKeys(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.FunctionKeysMode)
            {
                // Auto and ESC_1 both map to Linux function keys. Xterm maps to XTermR6 and ESCN
                // maps to SCO.
                case TerminalFunctionKeysMode.Auto:
                    return KeyType.Linux;
                case TerminalFunctionKeysMode.ESC_1:
                    return KeyType.Linux;
                case TerminalFunctionKeysMode.VT50:
                    return KeyType.VT50;
                case TerminalFunctionKeysMode.VT220:
                    return KeyType.VT220;
                case TerminalFunctionKeysMode.Linux:
                    return KeyType.Linux;
                case TerminalFunctionKeysMode.Xterm:
                    return KeyType.XTermR6;
                case TerminalFunctionKeysMode.ESCN:
                    return KeyType.SCO;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return KeyType.Linux;
            }
        }

        /// <summary>
        /// AutoServerMode and Default both give Auto. Unlike the cursor, backspace and keypad
        /// settings, Default here does not consult the global options.
        /// </summary>
        private static TriState GetLocalEcho(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.LocalEcho)
            {
                case TerminalLocalEcho.AutoServerMode:
                    return TriState.Auto;
                case TerminalLocalEcho.Default:
                    return TriState.Auto;
                case TerminalLocalEcho.Enable:
                    return TriState.Enabled;
                case TerminalLocalEcho.Disable:
                    return TriState.Disabled;
                default:
                    return TriState.Auto;
            }
        }

        /// <summary>
        /// Any value other than IPv4 or IPv6 gives DualStack.
        /// </summary>
        private static NetworkFamilyHint GetNetworkFamilyHint(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.InternetProtocol)
            {
                case InternetProtocol.IPv4:
                    return NetworkFamilyHint.IPv4;
                case InternetProtocol.IPv6:
                    return NetworkFamilyHint.IPv6;
                case InternetProtocol.DualStack:
                default:
                    return NetworkFamilyHint.DualStack;
            }
        }

        /// <summary>
        /// Default takes the global value. When that is also Default, the result is false.
        /// </summary>
        private static bool GetNoApplicationKeys(TerminalConnection terminalConnection)
        {
            DefaultBoolean defaultBoolean = terminalConnection.DisableKeypadMode;

            switch (defaultBoolean)
            {
                case DefaultBoolean.Default:
                    switch (OptionManager.Options.Terminal.DisableKeypadMode)
                    {
                        case DefaultBoolean.Default:
                            return false;
                        case DefaultBoolean.True:
                            return true;
                        case DefaultBoolean.False:
                            return false;
                        default:
                            // ReSharper disable once HeuristicUnreachableCode
                            return false;
                    }
                case DefaultBoolean.True:
                    return true;
                case DefaultBoolean.False:
                    return false;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return false;
            }
        }

        private static ProxyResolveHint GetProxyDns(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.ProxyDnsLookupType)
            {
                case TelnetTerminalDnsLookupType.OnServer:
                    return ProxyResolveHint.Remote;
                case TelnetTerminalDnsLookupType.OnTerminal:
                    return ProxyResolveHint.Local;
                // Auto resolves names locally, the same as OnTerminal. Only OnServer resolves
                // through the proxy.
                case TelnetTerminalDnsLookupType.Auto:
                    return ProxyResolveHint.Local;
                default:
                    return ProxyResolveHint.Local;
            }
        }

        /// <summary>
        /// When both the connection and the global option are Default, the default branch gives
        /// true.
        /// </summary>
        private static bool GetResetScrollOnDisplay(TerminalConnection terminalConnection)
        {
            DefaultBoolean resetScrollOnDisplay = terminalConnection.ResetScrollOnDisplay;

            if (resetScrollOnDisplay == DefaultBoolean.Default)
            {
                resetScrollOnDisplay = OptionManager.Options.Terminal.ResetScrollOnDisplay;
            }

            switch (resetScrollOnDisplay)
            {
                case DefaultBoolean.True:
                    return true;
                case DefaultBoolean.False:
                    return false;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return true;
            }
        }

        /// <summary>
        /// Only RXVTHomeEnd gives true. Auto counts as Normal, and there is no global fallback.
        /// </summary>
        private static bool GetRXVTHomeEnd(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.HomeEndKeyMode)
            {
                case TerminalHomeEndKeyMode.Normal:
                    return false;
                case TerminalHomeEndKeyMode.Auto:
                    return false;
                case TerminalHomeEndKeyMode.RXVTHomeEnd:
                    return true;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return false;
            }
        }

        /// <summary>
        /// Forcing scroll history stops wheel events being sent to the host. Unset also returns
        /// false.
        /// </summary>
        private static bool GetSendScrollWheel()
        {
            switch (OptionManager.Options.Terminal.ForceScrollHistory)
            {
                case DefaultBoolean.True:
                    return false;
                case DefaultBoolean.False:
                    return true;
                default:
                    // ReSharper disable once HeuristicUnreachableCode
                    return false;
            }
        }

        /// <summary>
        /// A null connection returns an empty string without variable replacement. Absolute uses
        /// the stored path, and PathVariable joins the global terminal log folder with the
        /// connection's file name. Variables in the result are then replaced.
        /// </summary>
        public static string GetTerminalLogPath(Connection connection)
        {
            var path = string.Empty;
            if (connection == null) return path;
            // Other path types give an empty path before variable substitution. The Terminal
            // property of a non-null connection must be non-null.
            switch (connection.Terminal.LogPathType)
            {
                case TerminalLogPathType.Absolute:
                    path = connection.Terminal.LogPath;
                    break;

                case TerminalLogPathType.PathVariable:
                    path = FileUtils.Combine(OptionManager.Options.Terminal.LogPath, connection.Terminal.LogFilename);
                    break;
            }

            return VariableManager.ReplaceVariables(path, false, false, connection, 0, true, false);
        }

        private static SerialFlowControl GetSerialFlowControl(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.SerialFlowControl)
            {
                case SerialFlowControlMode.None:
                    // Note the mapping: None and XOnXOff both give Disable, while Auto gives
                    // SerialFlowControl.None.
                    return SerialFlowControl.Disable;
                case SerialFlowControlMode.Auto:
                    return SerialFlowControl.None;
                case SerialFlowControlMode.XOnXOff:
                    return SerialFlowControl.Disable;
                case SerialFlowControlMode.RequestToSend:
                    return SerialFlowControl.Handshake;
                case SerialFlowControlMode.DSR:
                    return SerialFlowControl.DSR;
                default:
                    return SerialFlowControl.Disable;
            }
        }

        private static SerialParity GetSerialParity(TerminalConnection terminalConnection)
        {
            switch (terminalConnection.SerialParity)
            {
                case SerialParityMode.None:
                    return SerialParity.None;
                case SerialParityMode.Auto:
                    return SerialParity.None;
                case SerialParityMode.Odd:
                    return SerialParity.Odd;
                case SerialParityMode.Even:
                    return SerialParity.Even;
                case SerialParityMode.Mark:
                    return SerialParity.Mark;
                case SerialParityMode.Space:
                    return SerialParity.Space;
                default:
                    return SerialParity.None;
            }
        }

        /// <summary>
        /// A null settings object or a port of 0 or less gives the SSH default, 22.
        /// </summary>
        private static int GetSshTerminalPort(TerminalConnection terminalConnection)
        {
            if (terminalConnection == null)
            {
                return 22;
            }

            if (terminalConnection.HostPort > 0)
            {
                return terminalConnection.HostPort;
            }

            return 22;
        }

        /// <summary>
        /// Same rule as GetSshTerminalPort, with 23 as the Telnet default.
        /// </summary>
        private static int GetTelnetTerminalPort(TerminalConnection terminalConnection)
        {
            if (terminalConnection == null)
            {
                return 23;
            }

            if (terminalConnection.HostPort > 0)
            {
                return terminalConnection.HostPort;
            }

            return 23;
        }

        private static string GetX11AuthType(X11AuthenticationProtocol x11Protocol)
        {
            switch (x11Protocol)
            {
                case X11AuthenticationProtocol.Default:
                case X11AuthenticationProtocol.MIT_Magic_Cookie_1: return "MIT-MAGIC-COOKIE-1";
                case X11AuthenticationProtocol.XDM_AUTHORIZATION_1: return "XDM-AUTHORIZATION-1";
            }

            return null;
        }

        /// <summary>
        /// Expands variables in each forward's source and destination, moves a port found in the
        /// host text into the port field, and drops forwards without a usable source. The new list
        /// is stored back into terminalConnection.PortForwards. PortForwards must not be null here.
        /// </summary>
        private static void ResolvePortForwards(TerminalConnection terminalConnection)
        {
            List<PortForward> resolvedPortforward = new List<PortForward>();
            foreach (PortForward portForward in terminalConnection.PortForwards)
            {
                string source = VariableManager.ExpandVariables(portForward.Source);

                // An empty source defaults to localhost. A ":port" suffix inside the host text
                // overrides the stored port.
                if (string.IsNullOrEmpty(source))
                {
                    source = "localhost";
                }
                
                int sourcePort = portForward.SourcePort;

                // When ExtractPort finds no port and returns 0 or less, the stored SourcePort is
                // kept. TrimPort runs either way.
                int portInSource = BusinessManager.HelperService.ExtractPort(source);

                source = BusinessManager.HelperService.TrimPort(source);

                if (portInSource > 0)
                {
                    sourcePort = portInSource;
                }

                string dest = VariableManager.ExpandVariables(portForward.Destination);

                // The destination gets the same treatment but has no minimum. A forward whose
                // destination port stays 0 is kept, and SetPortforwards then uses 3389.
                int destinationPort = portForward.DestinationPort;

                int portInDest = BusinessManager.HelperService.ExtractPort(dest);

                dest = BusinessManager.HelperService.TrimPort(dest);

                if (portInDest > 0)
                {
                    destinationPort = portInDest;
                }

                // Forwards with no source port, port 0 or less, are removed. This is why the 3390
                // fallbacks in SetPortforwards only apply to forwards that keep a port.
                if (!string.IsNullOrEmpty(source) && sourcePort >= 1)
                {
                    // New PortForward objects are created, so the original objects are untouched.
                    // Mode and Description are carried over unchanged.
                    resolvedPortforward.Add(new PortForward(source, sourcePort, dest, destinationPort, portForward.Mode, portForward.Description));
                }
            }

            // The resolved list replaces the connection's PortForwards in place, so the entry now
            // holds the expanded values.
            terminalConnection.PortForwards = resolvedPortforward.ToArray();
        }

        /// <summary>
        /// Appends one timestamped line to the shared terminal log when terminal logging is enabled
        /// in the options. The folder and file are created on demand. Every exception, including
        /// one from a null logMessage, is caught and written only to the debug log.
        /// </summary>
        public static void LogEventToFile(string logMessage)
        {
            try
            {
                // The enable check comes first, so a disabled log never touches the file system.
                if (!OptionManager.Options.EnableDaldevelTerminalLogging) return;
                // Every entry ends in CRLF, so entries are written one per line.
                if (!logMessage.EndsWith("\r\n")) logMessage += "\r\n";

                // The path is recomputed on each call from the current options.
                var filePath = GlobalLogFile;

                if (string.IsNullOrEmpty(filePath)) return;

                var foldername = Path.GetDirectoryName(filePath);

                if (string.IsNullOrEmpty(foldername)) return;

                if (!Directory.Exists(foldername))
                {
                    // Directory and file creation are each checked again afterwards, and the log
                    // write is skipped if either is still missing.
                    Directory.CreateDirectory(foldername);
                    if (!Directory.Exists(foldername))
                        return;
                }

                if (!File.Exists(filePath))
                {
                    // The file is created empty and closed at once, before the append below opens
                    // it.
                    using (var fs = File.Create(filePath))
                    {
                        fs.Close();
                    }

                    if (!File.Exists(filePath))
                        return;
                }

                using (var sw = File.AppendText(filePath))
                {
                    // The timestamp uses the current culture's short date and long time format.
                    string logLine = "[" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "] " + logMessage;
                    sw.Write(logLine);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
            }
        }

        /// <summary>
        /// Returns a new CredentialModeInfo that holds only a user name and password for a gateway,
        /// and the input is not changed. The modes that need the entry work on clones, so
        /// connection must be non-null for them.
        /// </summary>
        public static CredentialModeInfo ResolveSSHGatewayCredentials(Connection connection, CredentialModeInfo sshGatewayCredentials)
        {
            CredentialModeInfo credentialModeInfo = new CredentialModeInfo();

            switch (sshGatewayCredentials.CredentialSource)
            {
                // Manual returns the stored user name and password as they are, with no reference
                // resolution.
                case CredentialSourceMode.Manual:

                    credentialModeInfo.UserName = sshGatewayCredentials.UserName;
                    credentialModeInfo.Password = sshGatewayCredentials.Password;

                    break;

                case CredentialSourceMode.Inherit:

                    // Inherited credentials are resolved on a cloned Group copy, so the gateway's
                    // credential settings do not change the real entry.
                    Connection clonedFolderForParent = connection.Clone(false, false);

                    // The clone becomes a Group with no subtype before its credential fields are
                    // overwritten with the gateway's. PrepareCredentials then fills HostUserName
                    // and HostPassword, which are read back below.
                    clonedFolderForParent.ConnectionType = ConnectionType.Group;

                    clonedFolderForParent.ConnectionSubType = null;

                    clonedFolderForParent.CredentialDynamicDescription = sshGatewayCredentials.CredentialDynamicDescription;
                    clonedFolderForParent.CredentialDynamicValue = sshGatewayCredentials.CredentialDynamicValue;
                    clonedFolderForParent.CredentialConnectionID = sshGatewayCredentials.CredentialConnectionID;
                    clonedFolderForParent.CredentialConnectionGroup = sshGatewayCredentials.CredentialConnectionGroup;

                    CredentialTypeManager.PrepareCredentials(clonedFolderForParent, sshGatewayCredentials.CredentialConnectionID, CredentialRepositoryDestination.Inherited);

                    credentialModeInfo.UserName = clonedFolderForParent.HostUserName;
                    credentialModeInfo.Password = clonedFolderForParent.HostPassword;

                    break;

                case CredentialSourceMode.UserVaultSearch:

                    // Same clone-and-prepare pattern as Inherit, but resolved through the private
                    // vault search.
                    Connection clonedSearchForPrivateVault = connection.Clone(false, false);

                    clonedSearchForPrivateVault.ConnectionType = ConnectionType.Group;

                    clonedSearchForPrivateVault.ConnectionSubType = null;

                    clonedSearchForPrivateVault.CredentialDynamicDescription = sshGatewayCredentials.CredentialDynamicDescription;
                    clonedSearchForPrivateVault.CredentialDynamicValue = sshGatewayCredentials.CredentialDynamicValue;
                    // The vault search needs this fixed credential ID. The gateway's own ID moves
                    // to PersonalConnectionID.
                    clonedSearchForPrivateVault.CredentialConnectionID = "245A4245-48E7-4DF5-9C4C-11861D8E1F81";
                    clonedSearchForPrivateVault.PersonalConnectionID = sshGatewayCredentials.CredentialConnectionID;
                    clonedSearchForPrivateVault.CredentialConnectionGroup = sshGatewayCredentials.CredentialConnectionGroup;

                    CredentialTypeManager.PrepareCredentials(clonedSearchForPrivateVault, "245A4245-48E7-4DF5-9C4C-11861D8E1F81", CredentialRepositoryDestination.Inherited);

                    credentialModeInfo.UserName = clonedSearchForPrivateVault.HostUserName;
                    credentialModeInfo.Password = clonedSearchForPrivateVault.HostPassword;

                    break;

                case CredentialSourceMode.LinkedToAnotherEntryCredentials:

                    // This mode passes the gateway's vault search string both on the clone and to
                    // PrepareCredentials, together with a fixed credential ID.
                    Connection another = connection.Clone(false, false);

                    another.ConnectionType = ConnectionType.Group;

                    another.ConnectionSubType = null;

                    another.CredentialPrivateVaultSearchString = sshGatewayCredentials.PrivateVaultSearchString;

                    CredentialTypeManager.PrepareCredentials(another, "88E4BE76-4C5B-4694-AA9C-D53B7E0FE0DC", CredentialRepositoryDestination.Inherited, sshGatewayCredentials.PrivateVaultSearchString);

                    credentialModeInfo.UserName = another.HostUserName;
                    credentialModeInfo.Password = another.HostPassword;

                    break;

                case CredentialSourceMode.MyPersonalCredentials:

                    // Personal credentials are resolved through the template manager, and the
                    // entry itself is not used.
                    CredentialMyPersonalCredentialResolver credentialMyDefaultCredentialResolver = TemplateManager.ResolveMyDefaultCredentials();

                    credentialModeInfo.UserName = credentialMyDefaultCredentialResolver.UserName;
                    credentialModeInfo.Password = credentialMyDefaultCredentialResolver.Password;

                    break;

                // These modes, like any unknown mode, return empty credentials, so the jump keeps
                // no user or password.
                case CredentialSourceMode.UseAnotherUser:
                    break;

                case CredentialSourceMode.AnotherUserCredentials:
                    break;

                case CredentialSourceMode.ProtocolDefault:
                    break;

                default:
                    break;

            }

            return credentialModeInfo;
        }

        /// <summary>
        /// Adds one coloring item per keyword line for every global highlighting entry. Items are
        /// added to the control's existing list without clearing it first.
        /// </summary>
        public static void SetSyntaxColoring(Xterm terminalControl)
        {
            foreach (var syntax in OptionManager.Options.Terminal.SyntaxHighlightingItemArray)
            {
                // Each keyword line becomes its own coloring item. Blank lines are skipped, and
                // all three line-ending styles are handled.
                foreach (var k1 in syntax.Keyword.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None))
                {
                    if (!string.IsNullOrEmpty(k1))
                    {
                        // Colors are passed as their integer values. The word, case, underline and
                        // regex flags are copied as set.
                        SyntaxColoring.Item item = new SyntaxColoring.Item(k1, (int)syntax.ForegroundColor, (int)syntax.BackgroundColor, syntax.IsCompleteWord, syntax.IsCaseSensitive, syntax.IsUnderlined, syntax.IsRegex);
                        terminalControl.SyntaxColoring.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Turns key tokens in macro text into control characters and escape sequences in three
        /// passes: {CTRL} combinations first, then function keys, then named keys. Each pass splits
        /// the text so that tokens stand alone, rewrites matching pieces and joins everything back.
        /// Text outside tokens passes through unchanged.
        /// </summary>
        private static string ResolveSpecialKeys(string toConvert)
        {
            // Splits so that each "{CTRL}" plus the single word character after it becomes its own
            // element. The lookbehind cuts after that character and the lookahead cuts before the
            // marker, so "ab{CTRL}cde" yields "ab", "{CTRL}c" and "de".
            string[] ctrlArray = Regex.Split(toConvert, @"(?<={CTRL}\w{1})|(?={CTRL}\w{1})", RegexOptions.IgnoreCase);
            for (int i = 0; i < ctrlArray.Length; i++)
            {
                string s = ctrlArray[i];
                if (s.ToLowerInvariant().Contains("{ctrl}"))
                {
                    s = Regex.Replace(s, @"{ctrl}", string.Empty, RegexOptions.IgnoreCase);
                    // After the marker is removed, the element holds exactly the one character
                    // captured by the split pattern, so index 0 is that key.
                    char c = s[0];
                    // The character's code selects the control code through the ranges below. A
                    // character outside them, such as '5', is sent as itself.
                    int number = Convert.ToInt32(c);

                    // Upper-case letters and @[\]^_ (64..95) map to control codes 0..31 by
                    // subtracting 64. For example 'C' (67) becomes 3.
                    if (number >= 64 && number <= 95)
                    {
                        number -= 64;
                    }
                    else if (number >= 97 && number <= 122)
                    {
                        // Lower-case letters map the same way by subtracting 96, so "{CTRL}c" (99)
                        // also sends 3.
                        number -= 96;
                    }
                    else if (number == 32 || number == 50)
                    {
                        // For example, "{CTRL}2" (code 50) sends NUL, code 0.
                        number = 0;
                    }
                    else if (number == 63)
                    {
                        number = 127;
                    }

                    c = Convert.ToChar(number);
                    // The whole "{CTRL}x" piece is replaced by the single resulting character.
                    ctrlArray[i] = c.ToString();
                }
            }

            string output = string.Empty;
            foreach (string s in ctrlArray)
            {
                output += s;
            }

            // Isolates each "{F<digits>}" token so that it can be matched whole. A token with no
            // case below, such as "{F13}", is left in the text as written.
            string[] fKeyArray = Regex.Split(output, @"(?<={f\d+})|(?={f\d+})", RegexOptions.IgnoreCase);
            for (int i = 0; i < fKeyArray.Length; i++)
            {
                string s = fKeyArray[i];
                // This test runs after ctrl handling and before the generic-key pass. It needs the
                // split above, so that only complete "{Fn}" tokens start with '{' and end with
                // '}'.
                if (s.StartsWith("{") && s.EndsWith("}"))
                {
                    s = s.TrimStart('{');
                    s = s.TrimEnd('}');
                    // Only f1 to f12 have cases, compared without regard to case. Any other braced
                    // piece falls through unchanged and reaches the named-key pass.
                    switch (s.ToLowerInvariant())
                    {
                        case "f1":
                            // F1 to F4 use SS3 sequences (ESC O P..S), while F5 and above use CSI
                            // "<n>~" codes. The numbering skips 16 and 22, so F6 is 17 and F11 is
                            // 23.
                            fKeyArray[i] = "\u001BOP";
                            break;
                        case "f2":
                            fKeyArray[i] = "\u001BOQ";
                            break;
                        case "f3":
                            fKeyArray[i] = "\u001BOR";
                            break;
                        case "f4":
                            fKeyArray[i] = "\u001BOS";
                            break;
                        case "f5":
                            fKeyArray[i] = "\u001B[15~";
                            break;
                        case "f6":
                            fKeyArray[i] = "\u001B[17~";
                            break;
                        case "f7":
                            fKeyArray[i] = "\u001B[18~";
                            break;
                        case "f8":
                            fKeyArray[i] = "\u001B[19~";
                            break;
                        case "f9":
                            fKeyArray[i] = "\u001B[20~";
                            break;
                        case "f10":
                            fKeyArray[i] = "\u001B[21~";
                            break;
                        case "f11":
                            fKeyArray[i] = "\u001B[23~";
                            break;
                        case "f12":
                            fKeyArray[i] = "\u001B[24~";
                            break;
                    }
                }
            }

            output = string.Empty;
            foreach (string s in fKeyArray)
            {
                output += s;
            }

            // The final pass splits on any remaining "{word}" token. Matching uses Contains, so
            // each element is tested against every named key in the order listed.
            string[] keyArray = Regex.Split(output, @"(?<={\w+})|(?={\w+})", RegexOptions.IgnoreCase);
            for (int i = 0; i < keyArray.Length; i++)
            {
                // A "{word}" token not listed below, such as "{Foo}", stays in the output as
                // written.
                string s = keyArray[i];

                // Backspace is sent as DEL (127), not Ctrl+H, whatever BackspaceIsDelete is set to
                // for the terminal.
                if (s.ToLowerInvariant().Contains("{backspace}") || s.ToLowerInvariant().Contains("{bs}") || s.ToLowerInvariant().Contains("{bksp}"))
                {
                    keyArray[i] = Convert.ToChar(127).ToString();
                }
                else if (s.ToLowerInvariant().Contains("{delete}") || s.ToLowerInvariant().Contains("{del}"))
                {
                    keyArray[i] = "\u001B[3~";
                }
                else if (s.ToLowerInvariant().Contains("{up}"))
                {
                    keyArray[i] = "\u001B[A";
                }
                else if (s.ToLowerInvariant().Contains("{down}"))
                {
                    keyArray[i] = "\u001B[B";
                }
                else if (s.ToLowerInvariant().Contains("{right}"))
                {
                    keyArray[i] = "\u001B[C";
                }
                else if (s.ToLowerInvariant().Contains("{left}"))
                {
                    keyArray[i] = "\u001B[D";
                }
                else if (s.ToLowerInvariant().Contains("{home}"))
                {
                    // Home and End always send CSI H and CSI F, whatever RXVTHomeEnd is set to on
                    // the control.
                    keyArray[i] = "\u001B[H";
                }
                else if (s.ToLowerInvariant().Contains("{end}"))
                {
                    keyArray[i] = "\u001B[F";
                }
                else if (s.ToLowerInvariant().Contains("{pgdn}"))
                {
                    keyArray[i] = "\u001B[6~";
                }
                else if (s.ToLowerInvariant().Contains("{pgup}"))
                {
                    keyArray[i] = "\u001B[5~";
                }
                else if (s.ToLowerInvariant().Contains("{add}"))
                {
                    // "{add}" and "{subtract}" send the application-keypad plus and minus
                    // sequences, not the literal '+' and '-' characters.
                    keyArray[i] = "\u001BOl";
                }
                else if (s.ToLowerInvariant().Contains("{subtract}"))
                {
                    keyArray[i] = "\u001BOm";
                }
                else if (s.ToLowerInvariant().Contains("{tab}"))
                {
                    // Tab sends code 9 and Esc sends code 27, each as a single character.
                    keyArray[i] = Convert.ToChar(9).ToString();
                }
                else if (s.ToLowerInvariant().Contains("{esc}"))
                {
                    keyArray[i] = Convert.ToChar(27).ToString();
                }
            }

            output = string.Empty;
            foreach (string s in keyArray)
            {
                output += s;
            }

            return output;
        }

        /// <summary>
        /// Replaces all tunnels on the control with the connection's forwards. ClearAllTunnels runs
        /// first, so tunnels from an earlier setup do not remain. ResolvePortForwards runs before
        /// the loop, so the forwards read here are the resolved ones.
        /// </summary>
        private static void SetPortforwards(XtermSsh terminal, TerminalConnection terminalConnection)
        {
            terminal.ClearAllTunnels();
            ResolvePortForwards(terminalConnection);
            foreach (PortForward portForward in terminalConnection.PortForwards)
            {
                switch (portForward.Mode)
                {
                    case PortForwardMode.Local:
                        {
                            // A destination port of 0 becomes 3389. For example, a forward from
                            // localhost:8080 to db with no destination port tunnels to db on 3389.
                            // Hosts pass through variable expansion again here.
                            terminal.AddForwardTunnel
                            (
                                portForward.SourcePort == 0 ? 3390 : portForward.SourcePort,
                                VariableManager.ExpandVariables(string.IsNullOrEmpty(portForward.Source) ? "localhost" : portForward.Source),
                                portForward.DestinationPort == 0 ? 3389 : portForward.DestinationPort,
                                VariableManager.ExpandVariables(portForward.Destination)
                            );
                            break;
                        }
                    case PortForwardMode.Remote:
                        {
                            // Remote forwards use the same port fallbacks. A null destination is
                            // passed as an empty string before expansion.
                            terminal.AddReverseTunnel
                            (
                                portForward.SourcePort == 0 ? 3390 : portForward.SourcePort,
                                VariableManager.ExpandVariables(string.IsNullOrEmpty(portForward.Source) ? "localhost" : portForward.Source),
                                portForward.DestinationPort == 0 ? 3389 : portForward.DestinationPort,
                                VariableManager.ExpandVariables(portForward.Destination ?? string.Empty)
                            );
                            break;
                        }
                    case PortForwardMode.Dynamic:
                        {
                            // Dynamic forwards take only the local side, so destination settings
                            // are ignored.
                            terminal.AddDynamicTunnel(portForward.SourcePort == 0 ? 3390 : portForward.SourcePort, VariableManager.ExpandVariables(string.IsNullOrEmpty(portForward.Source) ? "localhost" : portForward.Source));
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Sets a key on the terminal when sshJump is null, or otherwise on that jump. The agent
        /// flags are always written to the terminal itself, even for a jump's key.
        /// </summary>
        private static void SetSshTerminalPrivateKey(XtermSsh terminal, TerminalConnection terminalConnection, DataPrivateKey privateKey, SshJump sshJump = null)
        {
            if (terminalConnection == null || terminal == null)
            {
                return;
            }

            // Agent settings are applied on every call, including calls for gateway keys. When the
            // agent is tried, no key data or file is set at all.
            terminal.UseAgent = terminalConnection.TryAgent;
            terminal.AgentForwarding = terminalConnection.AllowAgentForwarding;

            if (terminalConnection.TryAgent)
            {
                return;
            }

            // Nothing key-related changes for a null key or type None, so values set by an earlier
            // call stay.
            if (privateKey == null || privateKey.PrivateKeyType == PrivateKeyType.None)
            {
                return;
            }

            string privatePath = privateKey.PrivateKeyFileName;
            // Data keys set KeyData, and file keys set KeyFilePath. Empty values become null. The
            // target is the jump when one is given, otherwise the terminal itself.
            if (privateKey.PrivateKeyType == PrivateKeyType.Data)
            {
                if (sshJump == null)
                {
                    terminal.KeyData = !string.IsNullOrEmpty(privateKey.PrivateKeyData) ? privateKey.PrivateKeyData : null;
                }
                else
                {
                    sshJump.KeyData = !string.IsNullOrEmpty(privateKey.PrivateKeyData) ? privateKey.PrivateKeyData : null;
                }
            }

            // Other key types set neither KeyData nor KeyFilePath, though the passphrase step
            // below still runs for them.
            if (privateKey.PrivateKeyType == PrivateKeyType.PrivateKeyFile)
            {
                if (sshJump == null)
                {
                    terminal.KeyFilePath = !string.IsNullOrEmpty(privatePath) ? privatePath : null;
                }
                else
                {
                    sshJump.KeyFilePath = !string.IsNullOrEmpty(privatePath) ? privatePath : null;
                }
            }

            // The passphrase is set only when one exists, so an earlier passphrase is not cleared.
            if (!string.IsNullOrEmpty(privateKey.PrivateKeyPassPhrase))
            {
                if (sshJump == null)
                {
                    terminal.KeyFilePassword = !string.IsNullOrEmpty(privateKey.PrivateKeyPassPhrase) ? SecretStringUtils.FromString(privateKey.PrivateKeyPassPhrase) : null;
                }
                else
                {
                    sshJump.KeyFilePassword = !string.IsNullOrEmpty(privateKey.PrivateKeyPassPhrase) ? SecretStringUtils.FromString(privateKey.PrivateKeyPassPhrase) : null;
                }
            }
        }

        /// <summary>
        /// Copies a complete color list: default colors, cursor colors and the 16 palette entries.
        /// Every slot is overwritten, so nothing from an earlier list remains.
        /// </summary>
        private static void SetTerminalColors(Xterm terminalControl, TerminalColorList colorList)
        {
            terminalControl.DefaultBackground = colorList.ColorDefaultBackground;
            terminalControl.DefaultForeground = colorList.ColorDefaultForeground;
            // The cursor color fills the cursor background, and the cursor text color fills its
            // foreground.
            terminalControl.CursorBackground = colorList.ColorCursorColor;
            terminalControl.CursorForeground = colorList.ColorCursorText;

            // Black to white
            terminalControl.TerminalColors[0] = colorList.ColorANSIBlack;
            terminalControl.TerminalColors[1] = colorList.ColorANSIRed;
            terminalControl.TerminalColors[2] = colorList.ColorANSIGreen;
            terminalControl.TerminalColors[3] = colorList.ColorANSIYellow;
            terminalControl.TerminalColors[4] = colorList.ColorANSIBlue;
            terminalControl.TerminalColors[5] = colorList.ColorANSIMagenta;
            terminalControl.TerminalColors[6] = colorList.ColorANSICyan;
            terminalControl.TerminalColors[7] = colorList.ColorANSIWhite;

            // Black to white for high intensity colors
            terminalControl.TerminalColors[8] = colorList.ColorANSIBlackBold;
            terminalControl.TerminalColors[9] = colorList.ColorANSIRedBold;
            terminalControl.TerminalColors[10] = colorList.ColorANSIGreenBold;
            terminalControl.TerminalColors[11] = colorList.ColorANSIYellowBold;
            terminalControl.TerminalColors[12] = colorList.ColorANSIBlueBold;
            terminalControl.TerminalColors[13] = colorList.ColorANSIMagentaBold;
            terminalControl.TerminalColors[14] = colorList.ColorANSICyanBold;
            terminalControl.TerminalColors[15] = colorList.ColorANSIWhiteBold;
        }

        private static void SetTerminalFont(TerminalConnection terminalConnection, Xterm terminalControl)
        {
            // Antialiasing is on only when the global option is True. Default and False both turn
            // it off.
            terminalControl.TextAntialiasing = OptionManager.Options.Terminal.AntialiasText == DefaultBoolean.True;

            // Font name and size both come from the connection in Custom mode, and both come from
            // the global options otherwise. The two sources are never mixed.
            string terminalFont = terminalConnection.FontMode == TerminalFontMode.Custom ? terminalConnection.Font : OptionManager.Options.Terminal.Font;
            string terminalFontHeight = terminalConnection.FontMode == TerminalFontMode.Custom ? terminalConnection.FontSize.ToString() : OptionManager.Options.Terminal.FontHeight.ToString();

            // A font size string of 4 or more characters is cut down to its first 1 or 2
            // characters. For example "1050" becomes "1" and "10500" becomes "10".
            if (terminalFontHeight.Length >= 5)
            {
                terminalFontHeight = terminalFontHeight.Substring(0, 2);
            }
            else if (terminalFontHeight.Length == 4)
            {
                terminalFontHeight = terminalFontHeight.Substring(0, 1);
            }

            // A failure to set the font is ignored, and the control keeps its current font.
            try
            {
                terminalControl.SetFont(terminalFont, terminalFontHeight);
            }
            catch
            {
                //terminalControl doesn't need to have a font set, the user won't care
            }
        }

        /// <summary>
        /// Applies the settings shared by SSH and Telnet controls: terminal type, encoding,
        /// keyboard modes, cursor, keepalive ping, scrolling, syntax coloring, font and colors.
        /// Many values go through the Get* helpers above, some of which resolve Default against the
        /// global options.
        /// </summary>
        private static void SetupTerminalControl(Xterm terminalControl, Connection entry, TerminalConnection terminalConnection)
        {
            // An empty override leaves the control's current terminal type.
            if (!string.IsNullOrEmpty(terminalConnection.OverrideTerminalName))
            {
                terminalControl.TerminalType = terminalConnection.OverrideTerminalName;
            }

            terminalControl.CodePage = GetLineCodePage(terminalConnection);
            terminalControl.AutoWrapMode = GetAutoWrapMode(terminalConnection);
            terminalControl.LocalEcho = GetLocalEcho(terminalConnection);
            terminalControl.NoDestructiveBackspace = terminalConnection.ForceNonDestructiveBackspace;
            // LF-in-CR and CR-in-LF are two separate settings and map to opposite properties. They
            // are not swapped.
            terminalControl.CRImpliesLF = terminalConnection.ImplicitLFinCR;
            terminalControl.LFImpliesCR = terminalConnection.ImplicitCRinLF;
            terminalControl.BackscrollMax = terminalConnection.MaxScrollbackLines;
            terminalControl.ApplicationCursorKeys = GetApplicationCursorKeys(terminalConnection);
            // NoApplicationKeys and ApplicationKeypad are resolved separately, from different
            // settings, and both are set on every call.
            terminalControl.NoApplicationKeys = GetNoApplicationKeys(terminalConnection);
            terminalControl.ApplicationKeypad = GetApplicationKeypad(terminalConnection);
            terminalControl.BackspaceIsDelete = GetBackspaceIsDelete(terminalConnection);
            terminalControl.RXVTHomeEnd = GetRXVTHomeEnd(terminalConnection);
            terminalControl.FunctionKeys = GetLinuxFunctionKeys(terminalConnection);
            terminalControl.CursorType = GetCursorType(terminalConnection);
            terminalControl.CursorBlink = GetCursorBlink(terminalConnection);

            // The ping interval uses the keepalive interval value only when keepalives are managed
            // locally.
            if (terminalConnection.LocallyManagedTCPKeepalive)
            {
                // The interval is copied with no unit conversion. The ping interval is left
                // unchanged when keepalives are not managed locally.
                terminalControl.PingInterval = terminalConnection.TCPKeepaliveInterval;
            }

            if (!string.IsNullOrEmpty(terminalConnection.PingCharacter))
            {
                // The ping text may contain escapes such as "\r", which are unescaped before use.
                // An invalid escape throws.
                terminalControl.PingText = Regex.Unescape(terminalConnection.PingCharacter);
            }

            // An empty delimiter set becomes null rather than an empty string.
            terminalControl.DoubleClickDelimiters = !string.IsNullOrEmpty(terminalConnection.DoubleClickDelimiters) ? terminalConnection.DoubleClickDelimiters : null;
            terminalControl.ResetScrollOnDisplay = GetResetScrollOnDisplay(terminalConnection);
            terminalControl.SendScrollWheel = GetSendScrollWheel();
            // Copied as stored, with no global fallback.
            terminalControl.PasteDelay = terminalConnection.PasteDelay;

            // Syntax coloring is skipped for AWS and ArdenBrowser entries.
            if (entry.ConnectionType != ConnectionType.AWS && entry.ConnectionType != ConnectionType.ArdenBrowser)
            {
                SetSyntaxColoring(terminalControl);
            }

            // The font is set before the colors. A failure inside SetTerminalFont is swallowed, so
            // the colors are still applied.
            SetTerminalFont(terminalConnection, terminalControl);

            if (terminalConnection.ColorMode == TerminalColorMode.Custom)
            {
                SetTerminalColors(terminalControl, terminalConnection.GetColorList());
            }
            else
            {
                // The non-custom palette comes from the global SSH color list, and Telnet controls
                // use it too.
                SetTerminalColors(terminalControl, OptionManager.Options.GetSSHTerminalColorList());
            }
        }
    }
}
