/*
 * Empty behaviour types that carry no data or members.
 */
namespace PsrApi.Data.Behaviours
{
    public class PsrBehaviours { }
    public class PsrBehaviour { }
    public class PsrIncludeBehaviour { }
}
