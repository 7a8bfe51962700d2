/*
 * Callback that may rewrite username, password and domain through ref parameters.
 */
namespace Daldevel.NativeSessions
{
    public delegate bool OnAuthentication(ref string username, ref string password, ref string domain);
}
