/*
 * Record states as bit flags, so StateActive | StateHistory gives 0x3.
 */
using System;

namespace PsrApi.Data.Enums
{
    [Flags]
    public enum PsrDataStates
    {
        StateActive = 0x1,
        StateHistory = 0x2,
        StateDeleted = 0x4
    }
}
