/*
 * Combinable profiler flags, one power of two each, e.g. Loads | Debug is 33; zero has no name.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Flags]
    public enum ProfilerLevel
    {
        Loads = 1,
        DataLoad = 2,
        ConnectionsSave = 4,
        RDCPreload = 8,
        Medium = 16,
        Debug = 32,
        TraceVerbose = 64
    }
}
