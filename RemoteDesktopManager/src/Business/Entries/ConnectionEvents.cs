/*
 * Holds one entry's session event settings. For each of before connect, after connect, before
 * disconnect and after disconnect, it keeps an event type and a separate details object. Alongside
 * these are prompt, wake-on-LAN, port knock and typing macro settings. The four Get methods join
 * each details object with its type field, so callers get one object that carries both. The prompt
 * variable and ticket tuples are kept out of XML and JSON serialization.
 */
using System;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Kernel;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>What runs around a session: before and after it connects and disconnects, port knocks, wake-on-LAN, typing macros.</summary>
    public class ConnectionEvents
    {
        public ConnectionEventType BeforeConnectionEvent { get; set; }

        /// <summary>
        /// These details objects start non-null, but their setters accept null, and With allows for
        /// that.
        /// </summary>
        public ConnectionEventInfo BeforeConnectionEventInfo { get; set; } = new ConnectionEventInfo();

        public ConnectionEventType AfterConnectionEvent { get; set; }

        public ConnectionEventInfo AfterConnectionEventInfo { get; set; } = new ConnectionEventInfo();

        public ConnectionEventType BeforeDisconnectionEvent { get; set; }

        public ConnectionEventInfo BeforeDisconnectionEventInfo { get; set; } = new ConnectionEventInfo();

        public ConnectionEventType AfterDisconnectionEvent { get; set; }

        public ConnectionEventInfo AfterDisconnectionEventInfo { get; set; } = new ConnectionEventInfo();

        public string BeforeConnectionPromptMessage { get; set; }

        public bool BeforeConnectionPromptMessageLate { get; set; }

        public EventMessagePromptMode BeforeConnectionMessagePromptMode { get; set; }

        public string BeforeConnectionPassCode { get; set; }

        public BeforeConnectionPowerOnMode BeforeConnectionPowerOnMode { get; set; }

        /// <summary>
        /// Default of 3 wake-on-LAN retries.
        /// </summary>
        public int BeforeConnectionWOLRetryCount { get; set; } = 3;

        public int BeforeConnectionWOLPortScanTimeout { get; set; } = 1000;

        /// <summary>
        /// Starts as an empty array, so an entry with no knocks can be looped over without a null
        /// check, unless a setter assigns null.
        /// </summary>
        public int[] BeforeConnectionPortKnocks { get; set; } = new int[0];

        public string BeforeConnectionPortKnockProtocol { get; set; }

        public int BeforeConnectionPortKnockVerboseLevel { get; set; }

        /// <summary>Seconds between the knocks.</summary>
        public int BeforeConnectionPortKnockInterval { get; set; }

        /// <summary>
        /// Also starts empty, like the before-connection knocks.
        /// </summary>
        public int[] AfterDisconnectionPortKnocks { get; set; } = new int[0];

        public string AfterDisconnectionPortKnockProtocol { get; set; }

        public int AfterDisconnectionPortKnockVerboseLevel { get; set; }

        public int AfterDisconnectionPortKnockInterval { get; set; }

        public bool WarnIfAlreadyOpened { get; set; }

        public AfterConnectionMacroMode AfterConnectionMode { get; set; }

        public bool AfterConnectionTypingMacroEnabled { get; set; }

        public string AfterConnectionTypingMacro { get; set; }

        public string AfterConnectionTypingMacroID { get; set; }

        /// <summary>Seconds before the macro starts.</summary>
        public int AfterConnectionTypingMacroInitialDelay { get; set; }

        public int AfterConnectionTypingMacroDelayValue { get; set; }

        public int AfterConnectionTypingMacroCommandDelayValue { get; set; }

        /// <summary>The variable the user gave before connecting (set while the session opens).</summary>
        [XmlIgnore]
        [JsonIgnore]
        public ValueTuple<bool, string> BeforeConnectionPromptVariable { get; set; }

        /// <summary>The ticket number given when the session was opened (set while the session opens).</summary>
        [XmlIgnore]
        [JsonIgnore]
        public ValueTuple<bool, string> LogTicketNumber { get; set; }

        /// <summary>
        /// Returns the stored details object itself, not a copy, with EventType set from
        /// BeforeConnectionEvent. The other three Get methods follow the same pattern.
        /// </summary>
        public ConnectionEventInfo GetBeforeConnectEvent()
        {
            return With(BeforeConnectionEventInfo, BeforeConnectionEvent);
        }

        public ConnectionEventInfo GetAfterConnectEvent()
        {
            return With(AfterConnectionEventInfo, AfterConnectionEvent);
        }

        public ConnectionEventInfo GetBeforeDisconnectEvent()
        {
            return With(BeforeDisconnectionEventInfo, BeforeDisconnectionEvent);
        }

        public ConnectionEventInfo GetAfterDisconnectEvent()
        {
            return With(AfterDisconnectionEventInfo, AfterDisconnectionEvent);
        }

        private static ConnectionEventInfo With(ConnectionEventInfo info, ConnectionEventType type)
        {
            // A fresh object is built when the stored one is null, but it is not stored back, so
            // changes to it are not kept in these settings.
            info = info ?? new ConnectionEventInfo();
            // The separate type field always wins. This writes into the stored object, so after
            // any Get call its EventType matches that field.
            info.EventType = type;
            return info;
        }
    }
}
