/*
 * Moves plain text and serialized connections through the Gtk CLIPBOARD selection, and clears it
 * on a countdown after a sensitive value is copied. The static constructor raises Listeners on
 * every owner change and hooks Tick to Application.Tick. Copying a sensitive value loads
 * CurrentClearClipboardDelay from the options; each Tick counts it down, and at zero the clipboard
 * is cleared and the delay parked at -1. CopySecure does not place fixed text: it serves queued
 * values one per paste request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ClipboardManager
    {
        #region Members

        /* Static member(s) */
        private const string RDMFormat = "RDMXmlFormat";
        private static ClipboardEventDisabler disabler;
        /// <summary>
        /// CopySecure's get-callback hands these values out in order, one per paste request; its
        /// clear-callback empties the queue.
        /// </summary>
        private static readonly Queue<string> ClipboardData = new Queue<string>();

        #endregion

        #region Constructor

        /// <summary>
        /// Runs on first use of any member; a delay of -1 means no clear is pending.
        /// </summary>
        static ClipboardManager()
        {
            MonitorClipboard();
            CurrentClearClipboardDelay = -1;
            Application.Tick += Tick;
        }

        #endregion Constructor

        #region Public Property(ies)

        /* Static properties */
        public static int CurrentClearClipboardDelay { get; private set; }

        public static int DefaultClearClipboardDelay => OptionManager.Options.ClearClipboardDelay;

        #endregion

        #region Public static method(s)

        /// <summary>
        /// Splits the text on tabs as role names and is true when FormatRolesForStorage gives a
        /// result of non-zero Length.
        /// </summary>
        public static bool IsContentUserRole(string content)
        {
            if (string.IsNullOrEmpty(content))
                return false;

            return SecurityRoleManager.FormatRolesForStorage(content.Split('\t')).Length > 0;
        }

        /// <summary>
        /// Evaluated through ThreadManager, and false when no clipboard object is returned.
        /// </summary>
        public static bool CanPaste => ThreadManager.InvokeAndReturn<bool>(() => Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false))?.WaitIsTextAvailable() ?? false);

        /// <summary>
        /// Resolves sensitive data and passwords on the given connections and optionally assigns
        /// new IDs. For each connection it can swap in a variable-resolved clone and strip its
        /// password history and children. It then serializes the list as a version 2 RDMExport
        /// tagged with the current database ID and places that text on the clipboard.
        /// </summary>
        public static void Copy(Connection[] connections, Connection[] currentSelection, ConnectionCopyParameters copyParameters)
        {
            var connectionsTocopy = new List<Connection>();

            ActionManager.ResolveSensitivesAndPasswords(connections);

            // Without ChangeID the list holds the caller's own Connection objects, so the history
            // and children edits below change them whenever ResolveVariables is off.
            connectionsTocopy.AddRange(copyParameters.ChangeID ? ConnectionManager.ChangeConnectionsIDs(connections) : connections);

            foreach (var connection in connectionsTocopy.ToArray())
            {
                var connectionCopied = connection;
                if (copyParameters.ResolveVariables)
                {
                    // The loop walks a snapshot: setting an item of the list invalidates its
                    // enumerator.
                    var index = connectionsTocopy.IndexOf(connection);
                    var connectionCloned = VariableManager.ApplyVariables(false, false, connection, 0);
                    connectionsTocopy[index] = connectionCloned;
                    connectionCopied = connectionCloned;
                }

                // These edits act on what is copied: the clone just stored in the list, if any.
                if (!copyParameters.IncludePasswordHistory)
                    connectionCopied.ClearPasswordHistory();

                if (!copyParameters.IncludeSubConnections)
                    connectionCopied.Children = Array.Empty<Connection>();
            }

            GroupConnectionTypeManager.TrimGroupsFromSelection(connectionsTocopy.ToArray(), connectionsTocopy.ToArray());

            var export = new RDMExport
            {
                Version = 2,
                Connections = connectionsTocopy.ToArray(),
                DatabaseID = DataSourceManager.DBID
            };

            SetText(SerializationManager.SaveObjectToString(export));
        }

        /// <summary>
        /// Default defers to the ClipboardCopy option. Legacy places the resolved text directly;
        /// every other method goes through CopySecure as a one-item array.
        /// </summary>
        public static bool Copy(string value, bool isSensitive = false, bool showEmptyMessage = false, ClipboardCopyMethod forceMethod = ClipboardCopyMethod.Default)
        {
            if (forceMethod == ClipboardCopyMethod.Default)
                forceMethod = OptionManager.Options.ClipboardCopy;

            if (forceMethod == ClipboardCopyMethod.Legacy)
                return CopyLegacy(value, isSensitive, showEmptyMessage);

            return CopySecure(new[] { (value, isSensitive) }, showEmptyMessage);
        }

        /// <summary>
        /// Always takes the secure path, whatever the ClipboardCopy option says.
        /// </summary>
        public static bool Copy((string value, bool isSensitive)[] properties, bool showEmptyMessage = false)
        {
            return CopySecure(properties, showEmptyMessage);
        }

        public static event EventHandler<string> Listeners;

        /// <summary>
        /// Get the Text in the clipboard.
        /// </summary>
        public static string GetText()
        {
            // WaitForText gives null when the clipboard holds no text, so the result may be null
            // as well as empty.
            var text = string.Empty;

            ThreadManager.Invoke(() =>
            {
                var clip = Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                text = clip.WaitForText();
            }, false);

            return text;
        }

        /// <summary>
        /// An exception from the import gives null, the same result as an import that returns
        /// nothing.
        /// </summary>
        public static Connection[] Paste(string currentGroup)
        {
            var text = GetText();

            try
            {
                return ImportExportManager.ImportFromRDMString(currentGroup, text)?.Added;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Skips the assignment when the clipboard already holds the same text, so the current
        /// owner is kept. Returns true in every case.
        /// </summary>
        public static bool SetText(string text)
        {
            ThreadManager.Invoke(() =>
            {
                var clip = Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                if (clip.WaitForText() != text)
                    clip.Text = text;
            }, false);
            
            return true;
        }

        /// <summary>
        /// Example: with a delay of 3, ticks go 3→2, 2→1, 1→0, and the fourth tick sets -1 and
        /// clears the clipboard. While the delay is -1, each tick only calls EnableClipboard.
        /// </summary>
        public static void Tick()
        {
            if (CurrentClearClipboardDelay < 0)
                EnableClipboard();
            else if (CurrentClearClipboardDelay == 0)
            {
                CurrentClearClipboardDelay = -1;
                Clear();
            }
            else
                CurrentClearClipboardDelay--;
        }

        /// <summary>
        /// Shows the "nothing to copy" message whenever value is null or empty. A sensitive copy
        /// restarts the countdown; a non-sensitive one leaves any running countdown as it is.
        /// </summary>
        private static bool CopyLegacy(string value, bool isSensitive, bool showEmptyMessage)
        {
            if (string.IsNullOrEmpty(value))
            {
                UIService.ShowMessage(MsgResources.NothingToCopyToTtheClipboard);
                return false;
            }

            value = ActionManager.ResolveSensitiveOrPassword(value, isSensitive);
            if (isSensitive) CurrentClearClipboardDelay = DefaultClearClipboardDelay;

            return SetText(value);
        }

        #endregion Public static method(s)

        #region Private static method(s)

        /// <summary>
        /// Only the first entry is checked for emptiness, and one sensitive entry is enough to
        /// start the countdown.
        /// </summary>
        private static bool CopySecure((string value, bool isSensitive)[] properties, bool showEmptyMessage = false)
        {
            if (ArrayUtils.IsNullOrEmpty(properties) || string.IsNullOrEmpty(properties[0].value))
            {
                UIService.ShowMessage(MsgResources.NothingToCopyToTtheClipboard);
                return false;
            }

            var values = properties.Select(p => ActionManager.ResolveSensitiveOrPassword(p.value, p.isSensitive)).ToArray();
            if (properties.Any(p => p.isSensitive)) CurrentClearClipboardDelay = DefaultClearClipboardDelay;

            // Drops values still queued from an earlier secure copy before the new ones are added.
            ClipboardData.Clear();
            // An empty string goes ahead of the values. Example: values A and B are served as "",
            // A, B, and the next request after that clears the clipboard.
            ClipboardData.Enqueue(string.Empty);

            values.ForEach(value =>
            {
                ClipboardData.Enqueue(value);
            });

            Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false)).SetWithData(
                new[] { new Gtk.TargetEntry("UTF8_STRING", Gtk.TargetFlags.App | Gtk.TargetFlags.OtherApp, 0) },
                (clipboard, data, info) =>
                {
                    if (ClipboardData.Count == 0)
                    {
                        clipboard.Clear();
                        return;
                    }

                    // Only get text if new targets is a string
                    if (data.Target.Name == "UTF8_STRING")
                    {
                        data.Text = ClipboardData.Dequeue();
                    }
                }, (clipboard) =>
                {
                    // Runs when the clipboard is cleared or taken over, so values left in the
                    // queue are never served afterwards.
                    ClipboardData.Clear();
                });

            return true;
        }

        /// <summary>
        /// Used by Tick when the countdown reaches zero; it always returns true.
        /// </summary>
        private static bool Clear()
        {
            ThreadManager.Invoke(() =>
            {
                var clip = Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                clip.Clear();
            }, false);

            return true;
        }

        private static void DisableClipboard()
        {
            disabler?.Dispose(false);
            disabler = new ClipboardEventDisabler();
        }

        private static void EnableClipboard()
        {
            disabler?.Dispose(true);
            disabler = null;
        }

        private static void MonitorClipboard()
        {
            ThreadManager.Invoke(() =>
            {
                var clip = Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                // Each owner change passes the new clipboard text, read with WaitForText inside
                // the handler, to every Listeners subscriber.
                clip.OwnerChange += (sender, args) =>
                {
                    var clip1 = (Gtk.Clipboard)sender;
                    Listeners?.Invoke(sender, clip1.WaitForText());
                };
            }, false);
        }

        #endregion

        private sealed class ClipboardEventDisabler : IDisposable
        {
            public void Dispose(bool clear)
            {
                Dispose();
            }

            public void Dispose()
            {
            }
        }
    }
}
