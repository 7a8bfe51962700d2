/*
 * Trigger reasons as bit flags, one bit each from 0x1 to 0x4000, so one trigger can hold several
 * reasons, for example TriggerNew | TriggerDelete = 0x5.
 */
using System;

namespace PsrApi.Data.Enums
{
    [Flags]
    public enum PsrNotifyTriggerReasons
    {
        /// <summary>
        /// No member is 0, so an empty set has no name.
        /// </summary>
        TriggerNew = 0x1,
        TriggerEdit = 0x2,
        TriggerDelete = 0x4,
        TriggerRightChange = 0x8,
        TriggerUse = 0x10,
        TriggerPasswordShow = 0x20,
        TriggerPasswordExpires = 0x40,
        TriggerPasswordExpired = 0x80,
        TriggerSystemError = 0x100,
        TriggerSealRequest = 0x200,
        TriggerSealEdit = 0x400,
        TriggerSealReaction = 0x800,
        TriggerRightRequest = 0x1000,
        TriggerSealBreak = 0x2000,
        TriggerSealRelease = 0x4000
    }
}
