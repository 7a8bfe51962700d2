/*
 * Policy categories numbered 0 to 2.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrPolicyCategory
    {
        PolicyCategoryUser,
        PolicyCategoryWebview,
        PolicyCategoryDatabase
    }
}
