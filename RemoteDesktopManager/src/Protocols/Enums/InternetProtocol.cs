/*
 * Names three Internet Protocol choices: dual stack, IPv4 or IPv6.
 */
namespace Daldevel.Protocols
{
    public enum InternetProtocol
    {
        DualStack,
        IPv4,
        IPv6
    }
}
