/*
 * Opens a VNC or Apple Remote Desktop session from the entry's host, port, user name and password,
 * then ties it to the console. Typed lines become key presses and session events are printed. A
 * polling thread ends the console pump once the session stops running. A failed connect shows an
 * error and returns null instead of a result.
 */
using System;
using System.Security;
using Daldevel.NativeSessions;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// VNC and Apple Remote Desktop: a VNCSession (003) on the native VNC library. The session's
    /// events are reported on the console; typed lines and macros are sent as key strokes.
    /// </summary>
    public class VncConnector : BaseConnector
    {
        /// <summary>
        /// X keysyms for Return and Tab; typed carriage returns and tabs are sent as these rather
        /// than as their character codes.
        /// </summary>
        private const uint KeyReturn = 0xFF0D;
        private const uint KeyTab = 0xFF09;

        public VncConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            // A null stored password becomes an empty SecureString, made read-only once filled.
            var password = new SecureString();
            foreach (char c in Descriptor.GetHostPassword(connection) ?? string.Empty)
            {
                password.AppendChar(c);
            }
            password.MakeReadOnly();

            var session = new VNCSession
            {
                Configuration = new VNCConfiguration
                {
                    Host = Descriptor.GetHost(connection),
                    Port = Descriptor.GetHostPort(connection),
                    Username = Descriptor.GetHostUserName(connection),
                    Password = password,
                    IsAppleRemoteDesktop = connection.ConnectionType == ConnectionType.AppleRemoteDesktop
                }
            };

            string name = $"{Descriptor.Name} {Descriptor.GetHostWithPort(connection)}";
            // Any non-zero status from Connect counts as failure; no callbacks or pump are set up
            // and no result is made.
            if (session.Connect() != 0)
            {
                UIService.ShowErrorMessage(MsgResources.ErrorUnableToEstablishTheConnectionPleaseMakeSureYourConnectionSettingsAreValid);
                return null;
            }

            Console.WriteLine($"{name}: connected, desktop {session.Width}x{session.Height}");
            int regions = 0;
            session.RegionUpdated = (x, y, width, height) =>
            {
                // Post-increment: only the call that sees 0 prints, so just the first updated
                // region is reported.
                if (regions++ == 0)
                {
                    Console.WriteLine($"{name}: first frame {x},{y} {width}x{height}");
                }
            };
            session.DesktopSizeChanged = (width, height) => Console.WriteLine($"{name}: desktop size {width}x{height}");
            session.ServerClipboardChanged = text => Console.WriteLine($"{name}: clipboard \"{text}\"");
            // Every display choice is answered with 0.
            session.SelectDisplay = (info, current) => 0;

            ConsoleSessionPump pump = null;
            pump = ConsoleSessionPump.Start(connection, name, text =>
            {
                foreach (char c in text)
                {
                    // '\r' and '\t' map to the constants above, and Latin-1 characters keep their
                    // code (é, 0xE9, stays 0xE9). Any other character gets the Unicode keysym
                    // form, so € (0x20AC) becomes 0x010020AC. Each is sent as a press, then a
                    // release.
                    uint keysym = c == '\r' ? KeyReturn : c == '\t' ? KeyTab : c < 0x100 ? c : 0x01000000u | c;
                    session.SendKeyboardInput(keysym, true);
                    session.SendKeyboardInput(keysym, false);
                }
            }, session.Disconnect);

            session.StartUpdateProcess();
            // A foreground thread polls IsRunning every 200 ms and keeps the process alive while
            // the session runs, then reports the end and stops the pump, which is already assigned
            // when the thread starts.
            new System.Threading.Thread(() =>
            {
                while (session.IsRunning)
                {
                    System.Threading.Thread.Sleep(200);
                }
                Console.WriteLine($"{name}: disconnected");
                pump.End();
            }) { IsBackground = false }.Start();

            return CreateResult(connection, mode);
        }
    }
}
