/*
 * Log severity bits that combine as flags; All sets every bit, giving 63.
 */
using System;

namespace Daldevel.Rpc.Utils
{
    [Flags]
    public enum LogType
    {
        Message = 1,
        Debug = 2,
        Trace = 4,
        Warning = 8,
        Error = 16,
        Fatal = 32,
        All = Message | Debug | Trace | Warning | Error | Fatal
    }
}
