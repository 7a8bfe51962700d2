/*
 * Static logger that formats each message with its type, thread and time, then sends it to the
 * console, an in-memory list and a file, each switched on in LoggerSettings. A message is written
 * only when its type passes LogFilter. By default every type passes, but no sink is enabled, so
 * nothing is written until one is switched on. One lock covers formatting and all three sinks, so
 * lines from different threads do not interleave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Daldevel.Rpc.Utils
{
    public static class Logger
    {
        static readonly object logLock = new object();
        static readonly List<string> logs = new List<string>();

        /// <summary>
        /// Shared mutable settings; a change takes effect with the next message.
        /// </summary>
        public static LoggerSettings Settings { get; } = new LoggerSettings();

        public class LoggerSettings
        {
            public bool LogToConsole { get; set; }

            public bool LogToMemory { get; set; }

            public string LogFilePath { get; set; }

            public LogType LogFilter { get; set; } = LogType.All;

            public bool LogTime { get; set; } = true;

            public bool LogThread { get; set; } = true;
        }

        public static void EnableLogType(LogType logType)
        {
            // The filter is a set of bit flags: enabling ORs the type in and disabling masks it
            // out.
            Settings.LogFilter |= logType;
        }

        public static void ClearLogFile()
        {
            if (!String.IsNullOrWhiteSpace(Settings.LogFilePath))
            {
                try
                {
                    File.Delete(Settings.LogFilePath);
                }
                catch (Exception ex)
                {
                    // A failed delete is reported on the console with the same wording as a failed
                    // write.
                    Console.WriteLine($"Failed to log to file {Settings.LogFilePath}, {ex.Message}");
                }
            }
        }

        public static void DisableLogType(LogType logType)
        {
            Settings.LogFilter &= ~logType;
        }

        private static void Log(string message, LogType logType)
        {
            // HasFlag is true only when every bit of logType is set in the filter.
            if (Settings.LogFilter.HasFlag(logType))
            {
                lock (logLock)
                {
                    // Builds lines like [Error][Unnamed thread(12)] [local time] text. Thread and
                    // time are optional, but the type always appears.
                    string message2 = $"[{logType}]";

                    if (Settings.LogThread)
                    {
                        message2 += $"[{Thread.CurrentThread.Name ?? "Unnamed thread"}({Thread.CurrentThread.ManagedThreadId})] ";
                    }

                    if (Settings.LogTime)
                    {
                        message2 += "[" + DateTime.Now.ToString() + "] ";
                    }

                    message2 += message;

                    LogToConsole(message2);
                    LogToMemory(message2);
                    LogToFile(message2);
                }
            }
        }

        public static void Message(string message)
        {
            Log(message, LogType.Message);
        }

        public static void Debug(string message)
        {
            Log(message, LogType.Debug);
        }

        public static void Trace(string message)
        {
            Log(message, LogType.Trace);
        }

        public static void Warning(string message)
        {
            Log(message, LogType.Warning);
        }

        public static void Error(string message)
        {
            Log(message, LogType.Error);
        }

        public static void Fatal(string message)
        {
            Log(message, LogType.Fatal);
        }

        /// <summary>
        /// The message and stack trace are logged as Error. With recursion on, each exception
        /// inside an AggregateException is logged along with its own inner chain. For any other
        /// exception, the chain of inner exceptions is followed.
        /// </summary>
        public static void Exception(Exception ex, bool recursive = true)
        {
            Log(ex.Message);
            Log(ex.StackTrace);
            if(recursive)
            {
                if(ex is AggregateException)
                {
                    Log("InnerExceptions :");
                    var aggr = ex as AggregateException;
                    foreach(var exAggr in aggr.InnerExceptions)
                    {
                        Exception(exAggr);
                    }
                }
                else if(ex.InnerException != null)
                {
                    Log("InnerException :");
                    Exception(ex.InnerException);
                }
            }
        }

        private static void Log(object obj)
        {
            // A null object logs as an empty message.
            Log(obj?.ToString(), LogType.Error);
        }

        private static void LogToConsole(string message)
        {
            if (Settings.LogToConsole)
            {
                Console.WriteLine(message);
            }
        }

        private static void LogToMemory(string message)
        {
            if (Settings.LogToMemory)
            {
                logs.Add(message);
            }
        }

        private static void LogToFile(string message)
        {
            if (!String.IsNullOrWhiteSpace(Settings.LogFilePath))
            {
                try
                {
                    // Opens, appends to and closes the file for every line. A failed write is
                    // reported on the console, and the message is lost for the file only.
                    File.AppendAllLines(Settings.LogFilePath, new string[] { message });
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Failed to log to file {Settings.LogFilePath}, {ex.Message}");
                }
            }
        }

        public static string CreateFileNameWithTime(string prefix = "", string suffix = ".log")
        {
            DateTime now = DateTime.Now;
            // The fields are not zero-padded: at 9:05:03.042 with prefix run-, this gives
            // run-9-5-3-42.log.
            return prefix + string.Format("{0}-{1}-{2}-{3}", new object[] { now.Hour, now.Minute, now.Second, now.Millisecond }) + suffix;
        }

        public static void PrintLogsToConsole()
        {
            // Prints the lines kept while LogToMemory was on, oldest first.
            foreach (string message in logs)
            {
                Console.WriteLine(message);
            }
        }
    }
}
