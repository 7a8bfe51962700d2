/*
 * Add (0), Update (1), Remove (2); same values as PsrTransactionOperationType, but converting
 * between them needs a cast.
 */
namespace PsrApi.Internals.Synchronization
{
    public enum TransactionOperationType
    {
        Add,
        Update,
        Remove
    }
}
