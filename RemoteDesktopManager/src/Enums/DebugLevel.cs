/*
 * Debug levels as bit flags; each is a distinct power of two, so Debug|Error is 12.
 */
using System;

namespace Daldevel.RemoteDesktopManager
{
    [Flags]
    public enum DebugLevel
    {
        Normal = 1,
        Level1 = 2,
        Debug = 4,
        Error = 8,
        Delta = 16,
        Dev = 32
    }
}
