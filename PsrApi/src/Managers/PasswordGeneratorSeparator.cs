/*
 * Separator options: none (0), upper-case letter, space, hyphen or underscore.
 */
namespace PsrApi.Managers
{
    public enum PasswordGeneratorSeparator
    {
        None,

        UpperCaseLetter,

        Space,

        Hyphen,

        Underscore
    }
}
