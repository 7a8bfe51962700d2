/*
 * Filter object for one credential check result; it sets no Ident of its own.
 */
using PsrApi.Data.Enums;

namespace PsrApi.Data
{
    public class PsrListFilterObjectCredentialCheckResult : PsrListFilterObject
    {
        public PsrCredentialCheckResult Result { get; set; }
    }
}
