/*
 * Transaction outcome; Success is 0, so a default value reads as success.
 */
namespace PsrApi.Synchronization
{
    public enum PsrTransactionState
    {
        Success,

        RightLost,

        ServerError
    }
}
