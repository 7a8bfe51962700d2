using System;
using System.Threading.Tasks;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Runs work on the program's main thread (the thread of its main loop) through the thread
    /// tool the program registers, and work in the background.
    /// </summary>
    public static class ThreadManager
    {
        /// <summary>
        /// Marshals actions onto the main loop.
        /// </summary>
        public interface IThreadTool
        {
            bool IsMain { get; }

            void DoInvokeOnMainThread(Action action);

            void DoBeginInvokeOnMainThread(Action action);
        }

        private static IThreadTool tool;

        public static IThreadTool Tool => tool;

        /// <summary>
        /// True on the main thread, and everywhere while no tool is registered or once the main
        /// loop has ended (the caller then is the only thread there is to run on).
        /// </summary>
        public static bool IsMainThread => tool == null || tool.IsMain || Services.Application.HasEnded;

        public static void Initialize(IThreadTool threadTool)
        {
            tool = threadTool;
        }

        /// <summary>
        /// Runs the action on the main thread: at once when already there; otherwise queued
        /// (async) or waited for. Exceptions of the action go to the error handling unless
        /// handleExceptions is false, in which case a waited-for action throws to the caller.
        /// </summary>
        public static void Invoke(Action action, bool async = true, bool handleExceptions = true)
        {
            if (action == null)
            {
                return;
            }

            Action run = handleExceptions ? () => Guard(action) : action;
            if (IsMainThread)
            {
                run();
            }
            else if (async)
            {
                tool.DoBeginInvokeOnMainThread(handleExceptions ? run : () => Guard(action));
            }
            else
            {
                Exception failure = null;
                tool.DoInvokeOnMainThread(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                });

                if (failure != null)
                {
                    if (handleExceptions)
                    {
                        LogManager.HandleException(failure);
                    }
                    else
                    {
                        throw new AggregateException(failure);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the function on the main thread and waits for its result.
        /// </summary>
        public static T InvokeAndReturn<T>(Func<T> func)
        {
            T result = default(T);
            Invoke(() => result = func(), false, false);
            return result;
        }

        /// <summary>
        /// Queues the action onto the main thread after the delay, in milliseconds.
        /// </summary>
        public static void Push(Action action, int delay)
        {
            Task.Delay(Math.Max(0, delay)).ContinueWith(t => Invoke(action));
        }

        /// <summary>
        /// Runs the work in the background, then the completion on the main thread.
        /// </summary>
        public static void Execute(Action work, Action completed = null)
        {
            Task.Run(() =>
            {
                Guard(work);
                if (completed != null)
                {
                    Invoke(completed);
                }
            });
        }

        private static void Guard(Action action)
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
}
