using System;
using System.Collections.Concurrent;
using System.Threading;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Shell
{
    /// <summary>
    /// The main loop of the program when there is no display for GTK's: the thread that runs it
    /// executes, one after the other, the actions other threads hand to it.
    /// </summary>
    public class ConsoleMainLoop : ThreadManager.IThreadTool
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private Thread mainThread;

        public ConsoleMainLoop()
        {
            mainThread = Thread.CurrentThread;
        }

        public bool IsMain => Thread.CurrentThread == mainThread;

        public void DoInvokeOnMainThread(Action action)
        {
            if (IsMain)
            {
                action();
                return;
            }

            using (var done = new ManualResetEventSlim(false))
            {
                Exception failure = null;
                queue.Add(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
                if (failure != null)
                {
                    throw new AggregateException(failure);
                }
            }
        }

        public void DoBeginInvokeOnMainThread(Action action)
        {
            try
            {
                queue.Add(action);
            }
            catch (InvalidOperationException)
            {
                // The loop has ended: nothing runs on the main thread any more.
            }
        }

        /// <summary>
        /// Runs queued actions on the calling thread until Quit.
        /// </summary>
        public void Run()
        {
            mainThread = Thread.CurrentThread;
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    LogManager.HandleException(ex);
                }
            }
        }

        public void Quit()
        {
            queue.CompleteAdding();
        }
    }
}
