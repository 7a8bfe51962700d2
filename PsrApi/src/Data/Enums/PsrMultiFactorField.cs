/*
 * Bit flags that name which multi-factor fields apply; for example OneTimeToken | Pin = 5, and
 * None (0) means no field.
 */
using System;

namespace PsrApi.Data.Enums
{
    [Flags]
    public enum PsrMultiFactorField
    {
        None = 0,
        OneTimeToken = 1,
        NextOneTimeToken = 2,
        Pin = 4,
        NewPinRequired = 8,
        CertificateThumbPrint = 16,
        SignedDataId = 32,
        LogonAction = 64
    }
}
