/*
 * Option groups; OptionGroupSystem is 0, OptionGroupSecurity1 through OptionGroupSecurity5 are 1
 * through 5, and OptionGroupUserRights is 6.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrOptionGroup
    {
        OptionGroupSystem,
        OptionGroupSecurity1,
        OptionGroupSecurity2,
        OptionGroupSecurity3,
        OptionGroupSecurity4,
        OptionGroupSecurity5,
        OptionGroupUserRights
    }
}
