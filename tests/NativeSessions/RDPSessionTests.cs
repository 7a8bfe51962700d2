/*
 * Runs a session against localhost through its whole life and checks that Connect is refused for a
 * bad password or certificate level. NewSession builds every session with the same 63x48 size and
 * demo credentials. The main test hooks the region, clipboard and disconnection callbacks before
 * Connect. It then drives mouse, keyboard and clipboard input and waits through WaitFor for the
 * matching update. The callbacks write into locals that WaitFor polls from the test thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Daldevel.NativeSessions;
using Daldevel.RemoteDesktopManager;
using Xunit;

namespace Tests.NativeSessions
{
    public class RDPSessionTests
    {
        static RDPSessionTests()
        {
            // Set in the static constructor so the value is in place before any test in the class
            // connects; it matches the demo/secret credentials that NewSession and the passing
            // connect use.
            Environment.SetEnvironmentVariable("RDP_STANDIN_ACCOUNT", "demo:secret");
        }

        private static RDPSession NewSession(string password)
        {
            return new RDPSession
            {
                Width = 63,
                Height = 48,
                Configuration = new RDPConfiguration { Host = "localhost", Username = "demo", Password = password, UseNLA = true, RedirectClipboard = true }
            };
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times 50 ms apart, about five seconds in all, then asserts once more
            // so a condition that never held fails the test.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        [Fact]
        public void SessionDrawsTakesInputEchoesClipboardAndDisconnects()
        {
            var session = NewSession("secret");
            string regions = "", clipboard = null;
            uint clicked = 0;
            bool done = false;
            session.OnRegionUpdated = (x, y, w, h) =>
            {
                regions += $"{x},{y},{w},{h};";
                // Reads the 32-bit pixel at (10,10) from the frame buffer, four bytes per pixel,
                // row by row: with Width 64 the offset is (10*64+10)*4 = 2600.
                clicked = (uint)Marshal.ReadInt32(session.MemoryBuffer.Handle, (10 * session.Width + 10) * 4);
            };
            session.ServerClipboardChanged = text => clipboard = text;
            session.OnDisconnectionCompleted = () => done = true;

            Assert.True(session.Connect().Succesful);
            // Connect is expected to change the requested width of 63 to 64.
            Assert.Equal(64, session.Width);
            session.StartUpdateProcess();
            // The first update is expected to cover the whole 64x48 frame.
            WaitFor(() => regions.Contains("0,0,64,48;"));

            session.SendMouseInput(RDPConstants.PTRFLAGS_LBUTTON | RDPConstants.PTRFLAGS_DOWN, 10, 10);
            WaitFor(() => regions.Contains("6,6,9,9;"));
            // After the click the pixel under the cursor, read inside the region callback, must
            // have all 32 bits set.
            Assert.Equal(0xFFFFFFFFu, clicked);

            session.SendKeyboardInput('a');
            WaitFor(() => regions.Contains("4,4,8,16;"));

            // The é checks that non-ASCII clipboard text comes back unchanged.
            session.SendClipboard("héllo");
            WaitFor(() => clipboard != null);
            Assert.Equal("héllo", clipboard);

            session.Disconnect();
            WaitFor(() => done);
            Assert.False(session.IsRunning);
        }

        /// <summary>
        /// Each case pairs a password and certificate level with the exact error code Connect must
        /// report; a null password is refused as well.
        /// </summary>
        [Theory]
        [InlineData("wrong", AuthentificationLevel.None, 0x20014)]
        [InlineData("secret", AuthentificationLevel.Required, 0x20008)]
        [InlineData(null, AuthentificationLevel.Warn, 0x2000B)]
        public void ConnectIsRefused(string password, AuthentificationLevel certificateLevel, int error)
        {
            var session = NewSession(password);
            session.Configuration.AuthentificationLevel = certificateLevel;

            var result = session.Connect();

            Assert.False(result.Succesful);
            Assert.Equal(error, result.ErrorCode);
        }
    }
}
