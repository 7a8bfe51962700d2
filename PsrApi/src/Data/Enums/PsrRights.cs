/*
 * Access rights as bit flags, one bit per right from RightRead 0x1 to RightPropagate 0x100,
 * combined with bitwise OR and tested with a mask.
 */
using System;
using System.Runtime.Serialization;

namespace PsrApi.Data.Enums
{
    [Flags]
    public enum PsrRights
    {
        [EnumMember]
        RightRead = 0x1,
        [EnumMember]
        RightWrite = 0x2,
        [EnumMember]
        RightDelete = 0x4,
        [EnumMember]
        RightRight = 0x8,
        [EnumMember]
        RightMove = 0x10,
        [EnumMember]
        RightExport = 0x20,
        [EnumMember]
        RightPrint = 0x40,
        [EnumMember]
        RightAppend = 0x80,
        [EnumMember]
        RightPropagate = 0x100,

        /// <summary>
        /// Equals 0x7F, the lower seven rights; RightAppend 0x80 and RightPropagate 0x100 lie
        /// outside it.
        /// </summary>
        RightAll = RightRead | RightWrite | RightDelete | RightRight | RightMove | RightExport | RightPrint
    }
}
