/*
 * Measures the time of nested steps and logs it through the profiler service. A top-level
 * DebugStopwatch starts when it is built and raises the shared AsyncLocal depth. On Dispose it
 * logs its time minus the suspended time, then its parts' totals, then lowers the depth. Parts run
 * only between Run and Pause, and their times are not corrected for suspension. Suspend and Resume
 * drive one process-wide clock whose running total each top-level stopwatch reads at start and at
 * the end.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Times the steps of loads and saves. A stopwatch runs from Create to Dispose and then
    /// reports its time to the profiler, indented by how deeply it is nested; a stopwatch made
    /// with a parent is a part of that parent's step: it runs between Run and Pause, adds up, and
    /// is reported when the parent ends. Suspend stops the clocks while the user is asked
    /// something.
    /// </summary>
    public static class DebugStopwatchManager
    {
        /// <summary>
        /// Each async flow has its own depth, so parallel loads do not indent each other; a change
        /// made inside an awaited child flow does not flow back to its caller.
        /// </summary>
        private static readonly AsyncLocal<int> depth = new AsyncLocal<int>();
        /// <summary>
        /// One clock for the whole process, guarded by locking on the clock itself.
        /// </summary>
        private static readonly Stopwatch suspended = new Stopwatch();
        private static long suspendedTicks;

        public static DebugStopwatch Create([CallerMemberName] string name = null, bool useProfilerLevel = false, ProfilerLevel level = ProfilerLevel.Loads, bool indent = true)
        {
            // Unless useProfilerLevel is set, the level argument is ignored and Loads is used.
            return new DebugStopwatch(name, null, useProfilerLevel ? level : ProfilerLevel.Loads, indent);
        }

        public static DebugStopwatch Create(string name, DebugStopwatch parent)
        {
            // A part takes its parent's level; with a null parent it becomes a top-level stopwatch
            // at Loads.
            return new DebugStopwatch(name, parent, parent?.Level ?? ProfilerLevel.Loads, true);
        }

        public static string IndentMessage(string message)
        {
            // Two spaces per level, so depth 3 gives six spaces; a negative depth is treated as 0.
            return new string(' ', Math.Max(0, depth.Value) * 2) + message;
        }

        public static void Suspend()
        {
            lock (suspended)
            {
                // A Suspend while already suspended does nothing, so nested calls do not restart
                // the span.
                if (!suspended.IsRunning)
                {
                    suspended.Restart();
                }
            }
        }

        public static void Resume()
        {
            lock (suspended)
            {
                if (suspended.IsRunning)
                {
                    suspended.Stop();
                    // Adds the finished span to the total; a Resume without a prior Suspend
                    // changes nothing.
                    suspendedTicks += suspended.ElapsedTicks;
                }
            }
        }

        internal static long SuspendedTicks
        {
            get
            {
                lock (suspended)
                {
                    // Includes the span still running, so a stopwatch read during a suspension
                    // already excludes that time.
                    return suspendedTicks + (suspended.IsRunning ? suspended.ElapsedTicks : 0);
                }
            }
        }

        internal static int EnterLevel()
        {
            depth.Value = depth.Value + 1;
            return depth.Value;
        }

        internal static void LeaveLevel()
        {
            // Clamped at zero so an extra LeaveLevel cannot push the depth negative.
            depth.Value = Math.Max(0, depth.Value - 1);
        }

        internal static void Report(string message, ProfilerLevel level)
        {
            // Logs only when a profiler service is registered; otherwise reports are dropped.
            if (ServiceRegistry.IsRegistered<IProfilerService>())
            {
                ProfileService.LogDebug(message, level);
            }
        }
    }

    /// <summary>
    /// One timed step; see DebugStopwatchManager.
    /// </summary>
    public sealed class DebugStopwatch : IDisposable
    {
        private readonly Stopwatch stopwatch = new Stopwatch();
        private readonly DebugStopwatch parent;
        private readonly System.Collections.Generic.List<DebugStopwatch> parts = new System.Collections.Generic.List<DebugStopwatch>();
        private readonly bool indent;
        /// <summary>
        /// The suspended total at start; Elapsed subtracts how much it has grown since.
        /// </summary>
        private readonly long suspendedAtStart;
        private bool disposed;
        private int runs;

        internal DebugStopwatch(string name, DebugStopwatch parent, ProfilerLevel level, bool indent)
        {
            Name = name ?? string.Empty;
            Level = level;
            this.parent = parent;
            this.indent = indent;
            // Parts neither start their clock nor change the depth here; their clock starts at
            // Run.
            if (parent == null)
            {
                if (indent)
                {
                    DebugStopwatchManager.EnterLevel();
                }

                suspendedAtStart = DebugStopwatchManager.SuspendedTicks;
                stopwatch.Start();
            }
            else
            {
                parent.parts.Add(this);
            }
        }

        public string Name { get; }

        public ProfilerLevel Level { get; }

        public TimeSpan Elapsed
        {
            get
            {
                long ticks = stopwatch.ElapsedTicks;
                if (parent == null)
                {
                    // Example: the clock shows 500 ms and the suspended total grew from 200 to 350
                    // ms, so 350 ms is reported; the result is clamped at zero.
                    ticks -= DebugStopwatchManager.SuspendedTicks - suspendedAtStart;
                }

                return TimeSpan.FromSeconds(Math.Max(0, ticks) / (double)Stopwatch.Frequency);
            }
        }

        /// <summary>
        /// Starts (again) the clock of a part.
        /// </summary>
        public void Run()
        {
            // Counts the starts, which are reported as the part's runs.
            runs++;
            stopwatch.Start();
        }

        /// <summary>
        /// Stops the clock of a part; the time adds up over every Run and Pause.
        /// </summary>
        public void Pause()
        {
            stopwatch.Stop();
        }

        public void Dispose()
        {
            // A second Dispose does nothing.
            if (disposed)
            {
                return;
            }

            disposed = true;
            stopwatch.Stop();
            if (parent != null)
            {
                // Parts report nothing themselves; their parent reports them when it ends.
                return;
            }

            string message = $"{Name}: {Elapsed.TotalMilliseconds:0.###} ms";
            DebugStopwatchManager.Report(indent ? DebugStopwatchManager.IndentMessage(message) : message, Level);
            // Parts are stopped here even if Pause was never called, and each line is indented two
            // spaces more than the parent's.
            foreach (var part in parts)
            {
                part.stopwatch.Stop();
                string partMessage = $"  {part.Name}: {part.Elapsed.TotalMilliseconds:0.###} ms ({part.runs} run(s))";
                DebugStopwatchManager.Report(indent ? DebugStopwatchManager.IndentMessage(partMessage) : partMessage, Level);
            }

            if (indent)
            {
                // The depth is lowered last, so the reports above are indented at this stopwatch's
                // own level.
                DebugStopwatchManager.LeaveLevel();
            }
        }
    }
}
