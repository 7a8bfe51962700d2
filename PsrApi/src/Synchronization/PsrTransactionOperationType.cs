/*
 * Operation kinds used by ISequenceTransaction: Add (0), Update (1), Remove (2).
 */
namespace PsrApi.Synchronization
{
    public enum PsrTransactionOperationType
    {
        Add,
        Update,
        Remove
    }
}
