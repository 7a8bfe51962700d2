/*
 * Filter group listing credential check result filters. The constructor starts that list empty,
 * and __type holds a fixed string distinct from the other groups.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupCredentialCheckResult : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupCredentialCheckResult";

        public PsrListFilterGroupCredentialCheckResult()
        {
            CredentialCheckResults = new List<PsrListFilterObjectCredentialCheckResult>();
        }

        public List<PsrListFilterObjectCredentialCheckResult> CredentialCheckResults { get; set; }
    }
}
