/*
 * Runs actions on the GTK main loop through Gtk.Application.Invoke, either waiting for them to
 * finish or returning at once, to fill ThreadManager's thread abstraction.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Threading;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class ThreadTool : ThreadManager.IThreadTool
    {
        private readonly object invoker = new object();

        public ThreadTool()
        {
        }

        public bool IsMain => Thread.CurrentThread.ManagedThreadId == 1;

        public void DoInvokeOnMainThread(Action action)
        {
            // The caller blocks on this event until the GTK loop has run the action, so it must
            // not be called from the thread that runs that loop. An exception from the action
            // stays on the GTK thread and is not rethrown to the caller.
            ManualResetEvent ev = new ManualResetEvent(false);
            Gtk.Application.Invoke(delegate (object sender, EventArgs e)
            {
                // Set runs even if the action throws, so the waiting caller is released.
                try
                {
                    action();
                }
                finally
                {
                    ev.Set();
                }
            });

            ev.WaitOne();
        }

        public void DoBeginInvokeOnMainThread(Action action)
        {
            // Queues the action and returns immediately; nothing signals its completion or failure
            // back to the caller.
            Gtk.Application.Invoke(delegate (object sender, EventArgs e)
            {
                action();
            });
        }
    }
}
