/*
 * Gives each manager the owning PsrApi session, fixed at construction.
 */
namespace PsrApi.Managers
{
    public abstract class BaseManager
    {
        protected readonly PsrApi _psrApi;

        internal BaseManager(PsrApi psrApi)
        {
            _psrApi = psrApi;
        }
    }
}
