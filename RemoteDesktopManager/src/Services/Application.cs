using System;
using System.Threading;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// The program's run: its main loop (GTK's when a display is there, the console loop
    /// otherwise), the Tick raised on the main thread every second while it runs, and its end.
    /// </summary>
    public static class Application
    {
        private const int TickInterval = 1000;

        private static readonly ManualResetEventSlim ended = new ManualResetEventSlim(false);
        private static Timer tickTimer;
        private static Action quitMainLoop;
        private static int tickRunning;

        public static event Action Tick;

        public static bool IsShuttingDown { get; private set; }

        /// <summary>
        /// True once the main loop has returned: nothing runs on the main thread any more.
        /// </summary>
        public static bool HasEnded => ended.IsSet;

        /// <summary>
        /// Runs the main loop on the calling thread, raising Tick every second, until Shutdown.
        /// </summary>
        public static void Run(Action mainLoop, Action quit)
        {
            quitMainLoop = quit;
            tickTimer = new Timer(delegate
            {
                if (IsShuttingDown || Interlocked.Exchange(ref tickRunning, 1) == 1)
                {
                    return;
                }

                ThreadManager.Invoke(() =>
                {
                    try
                    {
                        Tick?.Invoke();
                    }
                    finally
                    {
                        Interlocked.Exchange(ref tickRunning, 0);
                    }
                });
            }, null, TickInterval, TickInterval);

            if (!IsShuttingDown)
            {
                mainLoop();
            }

            tickTimer.Dispose();
            ended.Set();
        }

        /// <summary>
        /// Ends the run: Tick stops and the main loop returns.
        /// </summary>
        public static void Shutdown()
        {
            if (IsShuttingDown)
            {
                return;
            }

            IsShuttingDown = true;
            tickTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            quitMainLoop?.Invoke();
        }

        /// <summary>
        /// Waits for the main loop to return after Shutdown.
        /// </summary>
        public static bool WaitForExit(int millisecondsTimeout)
        {
            return ended.Wait(millisecondsTimeout);
        }
    }
}
