/*
 * Internal authentication outcome; Failure is 0, so an unset result reads as failure.
 */
namespace PsrApi.Internals.InternalObjects
{
    enum PsrAuthenticationResult
    {
        Failure,

        Success,

        MoreClientDataRequired
    }
}
