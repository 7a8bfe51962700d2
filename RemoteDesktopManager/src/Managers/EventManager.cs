/*
 * Runs the user-configured hooks around a remote session's lifecycle: before and after connect,
 * before and after disconnect, and at connection init. Each public ExecuteOn method first checks
 * the global and policy kill switches, then the connection, then hands the event's settings to the
 * private Execute dispatcher. Before and after those events it may wake the host, knock ports,
 * check the entry back in, or start a typing macro. Typing macros are deferred through a one-shot
 * timer subclass that carries its connection to the shared Elapsed handler. When events are
 * disabled, callers get true so the session still proceeds, while a null connection yields false.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System.Timers;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Managers.Notifiers;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class EventManager
    {
        /// <summary>
        /// Timer subclass that carries its connection, so the shared static Elapsed handler can
        /// find which session's macro to type without any other shared state.
        /// </summary>
        private class MacroExecutionTimer : Timer
        {
            private readonly Connection connection;

            public MacroExecutionTimer(Connection connection)
            {
                this.connection = connection;
            }

            public Connection Connection => connection;
        }

        /// <summary>
        /// Resolves the data source's risky-events setting: Inherit defers to the root connection's
        /// value, and other values are mapped directly here.
        /// </summary>
        public static RiskyEvents RiskyEvents
        {
            get
            {
                if (ConnectionManager.DataSourceSettings.RiskyEvents == RiskyEvents.Tolerant)
                {
                    return RiskyEvents.Forbidden;
                }

                if (ConnectionManager.DataSourceSettings.RiskyEvents == RiskyEvents.Inherit)
                {
                    return RootConnectionManager.RootConnection.RiskyEvents;
                }

                return ConnectionManager.DataSourceSettings.RiskyEvents;
            }
        }

        /// <summary>
        /// True if any of the four before/after hooks is a command line, script file or macro; it
        /// stops at the first risky one found.
        /// </summary>
        public static bool ContainsRiskyEvent(Connection connection)
        {
            if (IsRiskyEvent(connection.Events.AfterConnectionEvent))
            {
                return true;
            }

            if (IsRiskyEvent(connection.Events.AfterDisconnectionEvent))
            {
                return true;
            }

            if (IsRiskyEvent(connection.Events.BeforeConnectionEvent))
            {
                return true;
            }

            if (IsRiskyEvent(connection.Events.BeforeDisconnectionEvent))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The event runs first; the typing macro is only scheduled afterwards, and only when the
        /// flag is on, so the two are not tied to each other's result.
        /// </summary>
        public static bool ExecuteOnAfterConnect(Connection connection)
        {
            if (CannotExecuteCommands())
            {
                LogIgnoredSessionsEvents();
                return true;
            }

            if (connection == null)
            {
                return false;
            }

            Execute(connection.Events.GetAfterConnectEvent(), connection);

            if (!connection.Events.AfterConnectionTypingMacroEnabled)
            {
                return true;
            }

            ExecuteTypingMacro(connection);

            return true;
        }

        /// <summary>
        /// Returns the disconnect event's result; the check-in and port knocks run regardless of
        /// that result.
        /// </summary>
        public static bool ExecuteOnAfterDisconnect(Connection connection)
        {
            if (CannotExecuteCommands())
            {
                LogIgnoredSessionsEvents();
                return true;
            }

            if (connection == null)
            {
                return false;
            }

            var info = connection.Events.GetAfterDisconnectEvent();

            // The entry is looked up again by ID in the data source rather than using the passed
            // instance, and the check-in happens before the event is executed.
            ActionService.CheckInAutomaticallyOnClose(EngineCurrencyManager.DataSourceEngine.FindConnection(connection.ID));    

            var eventResult = Execute(info, connection);

            // The interval is multiplied by 1000, so a setting of 2 becomes 2000 for the knock
            // sequence.
            if (!ArrayUtils.IsNullOrEmpty(connection.Events.AfterDisconnectionPortKnocks))
            {
                PortKnockManager.Knock(new PortKnockInfo
                {
                    Host = connection.Host,
                    Knocks = connection.Events.AfterDisconnectionPortKnocks,
                    VerboseLevel = connection.Events.AfterDisconnectionPortKnockVerboseLevel,
                    Interval = connection.Events.AfterDisconnectionPortKnockInterval * 1000,
                    Protocol = connection.Events.AfterDisconnectionPortKnockProtocol
                });

                UIService.ShowWaitingForPortKnock();
            }

            return eventResult;
        }

        /// <summary>
        /// Order is event, then wake-on-LAN, then port knocks. The event's result is held until the
        /// end, so a failed event still lets the wake and knock steps run, while a failed wake or
        /// unreachable port returns false at once.
        /// </summary>
        public static bool ExecuteOnBeforeConnect(Connection connection, OpenSessionComment prompt)
        {
            if (CannotExecuteCommands())
            {
                LogIgnoredSessionsEvents();
                return true;
            }

            if (connection == null)
            {
                return false;
            }

            var eventResult = Execute(connection.Events.GetBeforeConnectEvent(), connection, prompt);

            if (connection.Events.BeforeConnectionPowerOnMode == BeforeConnectionPowerOnMode.Enabled)
            {
                if (!PingManager.WakeUp(connection))
                {
                    // I prefer to stop the connection if WOL failed
                    UIService.ShowErrorMessage(MsgResources.WakeOnLANFailedPleaseVerifyYourSettings, false);
                    return false;
                }

                // A port of 0 or below means none was set, so the connection type's default port
                // is used instead.
                int port = connection.HostPort < 1 ? ConnectionTypeManager.GetDefaultPort(connection) : connection.HostPort;
                bool portScanResult = false;

                UIService.ShowWaitProgress(String.Format(MsgResources.TryingToReachHostOnPortX, port), () =>
                {
                    int count = 0;
                    // The count starts at 0 and the test is <=, so a retry count of 2 allows up to
                    // 3 scans; a retry count of 0 still scans once. The loop stops early on the
                    // first success.
                    while (!portScanResult && count <= connection.Events.BeforeConnectionWOLRetryCount)
                    {
                        count++;
                        portScanResult = PingManager.ExecutePortScan(connection.Host, port, connection.Events.BeforeConnectionWOLPortScanTimeout);
                    }
                });

                if (!portScanResult)
                {
                    UIService.ShowErrorMessage(String.Format(MsgResources.TheHostIsUnreachableOnPortX, port), false);
                    return false;
                }
            }

            if (!ArrayUtils.IsNullOrEmpty(connection.Events.BeforeConnectionPortKnocks))
            {
                PortKnockManager.Knock(new PortKnockInfo
                {
                    Host = connection.Host,
                    Knocks = connection.Events.BeforeConnectionPortKnocks,
                    VerboseLevel = connection.Events.BeforeConnectionPortKnockVerboseLevel,
                    Interval = connection.Events.BeforeConnectionPortKnockInterval * 1000,
                    Protocol = connection.Events.BeforeConnectionPortKnockProtocol
                });

                UIService.ShowWaitingForPortKnock();
            }

            return eventResult;
        }

        public static bool ExecuteOnBeforeDisconnect(Connection connection)
        {
            if (CannotExecuteCommands())
            {
                LogIgnoredSessionsEvents();
                return true;
            }

            if (connection == null)
            {
                return false;
            }

            var eventResult = Execute(connection.Events.GetBeforeDisconnectEvent(), connection);
            return eventResult;
        }

        /// <summary>
        /// If the message is set to be shown late, the || short-circuits and init succeeds without
        /// prompting; otherwise the result is whatever the prompt returns.
        /// </summary>
        public static bool ExecuteOnConnectionInit(Connection connection)
        {
            if (CannotExecuteCommands())
            {
                LogIgnoredSessionsEvents();
                return true;
            }

            if (connection == null)
            {
                return false;
            }

            return connection.Events.BeforeConnectionPromptMessageLate || PromptBeforeConnectionMessage(connection);
        }

        /// <summary>
        /// Nothing is scheduled when the active mode has no content: an empty script in Script mode
        /// or an empty entry ID in Entry mode.
        /// </summary>
        public static void ExecuteTypingMacro(Connection connection)
        {
            if (connection.Events.AfterConnectionMode == AfterConnectionMacroMode.Script && string.IsNullOrEmpty(connection.Events.AfterConnectionTypingMacro))
            {
                return;
            }

            if (connection.Events.AfterConnectionMode == AfterConnectionMacroMode.Entry && string.IsNullOrEmpty(connection.Events.AfterConnectionTypingMacroID))
            {
                return;
            }

            MacroExecutionTimer typingMacroExecutionTimer = new MacroExecutionTimer(connection);
            typingMacroExecutionTimer.Elapsed += ExecuteTimer_Elapsed;
            // The delay setting is in seconds on top of a fixed 500 ms; a delay of 3 gives 3500
            // ms.
            typingMacroExecutionTimer.Interval = 500 + connection.Events.AfterConnectionTypingMacroInitialDelay * 1000;
            typingMacroExecutionTimer.Start();
        }

        /// <summary>
        /// A mode set on the connection itself (at opening or late) wins; any other value falls
        /// back to the global option. A null connection gets Default.
        /// </summary>
        public static EventMessagePromptMode GetBeforeConnectionEventMessagePromptMode(Connection connection)
        {
            if (connection == null)
            {
                return EventMessagePromptMode.Default;
            }

            switch (connection.Events.BeforeConnectionMessagePromptMode)
            {
                case EventMessagePromptMode.AtSessionOpening:
                    return EventMessagePromptMode.AtSessionOpening;
                case EventMessagePromptMode.Late:
                    return EventMessagePromptMode.Late;
            }

            return OptionManager.Options.BeforeConnectionEventMessagePromptMode;
        }

        public static bool IsRiskyEvent(ConnectionEventType eventType)
        {
            return eventType == ConnectionEventType.CommandLine ||
                   eventType == ConnectionEventType.ScriptFile ||
                   eventType == ConnectionEventType.Macro;
        }

        public static bool PromptBeforeConnectionMessage(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            ConnectionEvents events = connection.Events;
            EventMessagePromptMode promptMode = GetBeforeConnectionEventMessagePromptMode(connection);

            switch (promptMode)
            {
                case EventMessagePromptMode.AtSessionOpening:
                    // Three cases: no message and no pass code returns true at once; a pass code
                    // (with or without a message), or a missing message with a pass code, opens
                    // the prompt and returns its answer; a message with no pass code is just shown
                    // and returns true.
                    if (string.IsNullOrEmpty(events.BeforeConnectionPromptMessage) || !string.IsNullOrEmpty(events.BeforeConnectionPassCode))
                    {
                        return string.IsNullOrEmpty(events.BeforeConnectionPromptMessage) && string.IsNullOrEmpty(events.BeforeConnectionPassCode) || UIService.PromptBeforeConnectionMessage(events);
                    }

                    UIService.ShowMessage(events.BeforeConnectionPromptMessage);
                    return true;
                case EventMessagePromptMode.Late:
                    // The late prompt applies only when the before-connect event itself is a
                    // message; its answer is stored as a flag-and-value pair for later use, and
                    // cancelling blocks the connection.
                    if (connection.Events.BeforeConnectionEvent == ConnectionEventType.Message)
                    {
                        IBeforeConnectionPromptResult result = UIService.PromptBeforeConnectionMessageWithVariable(events, EventMessagePromptMode.Late);

                        if (result.Canceled)
                        {
                            return false;
                        }

                        connection.Events.BeforeConnectionPromptVariable = new ValueTuple<bool, string>(true, result.Variable);
                    }
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Either the user option or the enforced policy is enough to skip every session event.
        /// </summary>
        private static bool CannotExecuteCommands()
        {
            return OptionManager.Options.DisableAllEvents || PolicyManager.Policy.ForceDisableAllSessionEvents;
        }

        /// <summary>
        /// A null event info returns false; unrecognised event types fall through and return true.
        /// </summary>
        private static bool Execute(ConnectionEventInfo info, Connection connection, OpenSessionComment prompt = null)
        {
            if (info == null)
            {
                return false;
            }

            switch (info.EventType)
            {
                case ConnectionEventType.NoEvent:

                    return true;
                case ConnectionEventType.CommandLine:

                    // Command line and script file differ only in the first argument; both return
                    // true without checking the outcome of the run.
                    BusinessHelper.RunCommandLine(info.CommandLine, info.UseDefaultWorkingDirectory, null, info.WaitForExit, info.Timeout, info.RunAsAdmin, info.RunIn64Bits, true, info.Pause, info.WaitBeforeStart);
                    return true;
                case ConnectionEventType.ScriptFile:

                    BusinessHelper.RunCommandLine(info.ScriptFileName, info.UseDefaultWorkingDirectory, null, info.WaitForExit, info.Timeout, info.RunAsAdmin, info.RunIn64Bits, true, info.Pause, info.WaitBeforeStart);
                    return true;
                case ConnectionEventType.Message:

                    if (!String.IsNullOrEmpty(info.PromptMessage))
                    {
                        UIService.ShowMessage(info.PromptMessage);
                    }

                    return true;
                case ConnectionEventType.MacroScript:

                    Connection entry = EngineCurrencyManager.DataSourceEngine.FindConnection(info.MacroScriptConnectionID);

                    // A macro entry that no longer exists is silently treated as success.
                    if (entry == null)
                    {
                        return true;
                    }

                    // Execution is refused only when role rights are missing and temporary access
                    // is not granted; the user gets a tray notice and the event reports false.
                    if (!SecurityRoleManager.CanExecute(entry) && TemporaryAccessManager.ValidateTemporaryAccess(entry, AccessRequestAction.Execute, false, true, false) != TemporaryAccessResult.Granted)
                    {
                        TrayNotifierManager.ShowStatusToolTip(ApplicationManager.Descriptor.ApplicationName, String.Format(MsgResources.UnableToExecuteMacroXYouDoNotHaveTheRequiredRights, entry.NameFormatted), ImageResources.RibbonExecuteMacroLarge);
                        return false;
                    }

                    ActionService.ExecuteMacroScript(connection, entry, ExecuteMacroScriptMode.Execute, info.WaitForExit);

                    return true;

                case ConnectionEventType.CopyToClipboard:

                    // Variables are expanded before copying, so the clipboard receives resolved
                    // values rather than placeholders.
                    ClipboardManager.Copy(VariableManager.ExpandVariables(info.CopyToClipboard));
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Raised on a thread-pool thread, since no synchronizing object is set on the timer.
        /// </summary>
        private static void ExecuteTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Timer timer = sender as Timer;

            // The timer repeats by default, so stopping it on the first tick makes the macro run
            // once instead of every interval.
            timer?.Stop();

            MacroExecutionTimer macroExecutionTimer = timer as MacroExecutionTimer;

            if (macroExecutionTimer == null)
            {
                return;
            }

            switch (macroExecutionTimer.Connection.Events.AfterConnectionMode)
            {
                case AfterConnectionMacroMode.Script:
                    if (!OptionManager.Options.DisableExecuteTypingMacroBalloon)
                    {
                        string filename = String.Format(MsgResources.ExecutingMacroForX, macroExecutionTimer.Connection.NameFormatted);

                        TrayNotifierManager.ShowStatusToolTip(ApplicationService.ApplicationName, filename, ImageResources.RibbonExecuteMacroLarge);
                    }
                    // Passwords may be typed only when both the connection and the security
                    // settings allow it.
                    SendKeyManager.Send(macroExecutionTimer.Connection.Events.AfterConnectionTypingMacro, macroExecutionTimer.Connection.Events.AfterConnectionTypingMacroDelayValue, macroExecutionTimer.Connection.Events.AfterConnectionTypingMacroCommandDelayValue, macroExecutionTimer.Connection, macroExecutionTimer.Connection.AllowPasswordVariable && SecurityManager.AllowSendKeyPassword);

                    break;
                case AfterConnectionMacroMode.Entry:
                    ActionService.ExecuteTypingMacro(EngineCurrencyManager.DataSourceEngine.FindConnection(macroExecutionTimer.Connection.Events.AfterConnectionTypingMacroID), ExecuteMacroScriptMode.Execute, macroExecutionTimer.Connection);

                    break;
            }
        }

        private static void LogIgnoredSessionsEvents()
        {
            LogManager.LogDebug("Ignored session's events", DebugLevel.Error, false);
        }
    }
}
