/*
 * Filter on rights held by a legitimate id. Only LegitimateId updates Ident, so changing Right or
 * the flags leaves Ident unchanged.
 */
using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    public class PsrListFilterObjectRight : PsrListFilterObject
    {
        private Guid _legitimateId;
        public Guid LegitimateId
        {
            get { return _legitimateId; }
            set { _legitimateId = value; Ident = _legitimateId.ToString(); }
        }

        public PsrRights Right { get; set; }

        public bool CheckRightKey { get; set; }

        // interne Verwendung
        public bool SearchMembers { get; set; }

        /// <summary>
        /// Nullable and null by default, unlike the plain bool OwnerRight on PsrDataRightTemplate.
        /// </summary>
        public bool? OwnerRight { get; set; } = null;
    }
}
