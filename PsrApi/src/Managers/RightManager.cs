/*
 * Thin managers over one session. Each method except the password check hands its arguments
 * straight to the session's service client and returns that task unawaited. RightManager covers
 * data rights, TemplateManager covers right templates, and the others cover the organisation tree,
 * seals and a local password-strength score. The constructors are internal, so managers can be
 * built only within this assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PsrApi.Data;
using PsrApi.Data.Enums;

namespace PsrApi.Managers
{
    public class RightManager : BaseManager
    {
        internal RightManager(PsrApi psrApi) : base(psrApi)
        {
        }

        public Task BatchUpdateRights(List<PsrBatchRightItem> items)
        {
            return _psrApi.ServiceClient.BatchUpdateRights(items);
        }

        public Task<IEnumerable<PsrDataRight>> GetLegitimateDataRights(Guid dataId, bool checkRights, bool showDeletedNames)
        {
            return _psrApi.ServiceClient.GetLegitimateDataRights(dataId, checkRights, showDeletedNames);
        }

        public Task<PsrDataRight> GetLegitimateDataRight(Guid dataId, Guid legitimateId, PsrRights rights)
        {
            return _psrApi.ServiceClient.GetLegitimateDataRight(dataId, legitimateId, rights);
        }

        public Task<Guid?> RemoveAllLegitimateDataRights(Guid dataId, bool allRights)
        {
            return _psrApi.ServiceClient.RemoveAllLegitimateDataRights(dataId, allRights);
        }

        public Task<IEnumerable<PsrDataRight>> GetLegitimateDataRightsWithTemporalRights(Guid dataId, DateTime validFrom, DateTime validTo)
        {
            return _psrApi.ServiceClient.GetLegitimateDataRightsWithTemporalRights(dataId, validFrom, validTo);
        }
    }

    public class TemplateManager : BaseManager
    {
        internal TemplateManager(PsrApi psrApi) : base(psrApi)
        {
        }

        /// <summary>
        /// Templates defined on an organisation unit (dataId) for a target such as a form or form item.
        /// </summary>
        public Task<IEnumerable<PsrDataRightTemplate>> GetDataRightTemplates(Guid dataId, PsrEntityObjectType dataType, Guid? targetId, Guid templateGroupId)
        {
            return _psrApi.ServiceClient.GetDataRightTemplates(dataId, dataType, targetId, templateGroupId);
        }

        /// <summary>
        /// Unlike GetDataRightTemplates, the target is required here and the entity type may be
        /// left null.
        /// </summary>
        public Task<IEnumerable<PsrDataRightTemplate>> GetHierarchyDataRightTemplate(Guid dataId, PsrEntityObjectType? dataType, Guid targetId, Guid templateGroupId)
        {
            return _psrApi.ServiceClient.GetHierarchyDataRightTemplate(dataId, dataType, targetId, templateGroupId);
        }
    }

    public class OrganisationUnitManager : BaseManager
    {
        internal OrganisationUnitManager(PsrApi psrApi) : base(psrApi)
        {
        }

        public Task<IEnumerable<PsrOrganisationUnitStructure>> GetOrganisationUnitStructure(PsrListFilter listFilter)
        {
            return _psrApi.ServiceClient.GetOrganisationUnitStructure(listFilter);
        }
    }

    public class SealManager : BaseManager
    {
        internal SealManager(PsrApi psrApi) : base(psrApi)
        {
        }

        public Task<PsrSeal> GetSeal(Guid sealId)
        {
            return _psrApi.ServiceClient.GetSeal(sealId);
        }
    }

    public class PasswordManager : BaseManager
    {
        internal PasswordManager(PsrApi psrApi) : base(psrApi)
        {
        }

        /// <summary>
        /// 0..100: length and the number of character classes used.
        /// </summary>
        public int GetPasswordStrength(string password)
        {
            // Null or empty text scores 0.
            if (string.IsNullOrEmpty(password)) return 0;
            // Counts how many of four classes appear: lower-case letters, upper-case letters,
            // digits, and anything else, including spaces and punctuation.
            var classes = (password.Any(char.IsLower) ? 1 : 0) + (password.Any(char.IsUpper) ? 1 : 0)
                          + (password.Any(char.IsDigit) ? 1 : 0) + (password.Any(c => !char.IsLetterOrDigit(c)) ? 1 : 0);
            // The score is length times classes times 3, capped at 100. "Abc1!" gives 5*4*3=60 and
            // "abcdefgh" gives 8*1*3=24, while twelve characters using all four classes give 144,
            // cut to 100.
            return Math.Min(100, password.Length * classes * 3);
        }
    }
}
