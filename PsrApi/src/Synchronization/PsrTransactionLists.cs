/*
 * Declares four synchronization types that have no members; PsrTransaction<T> is generic.
 */
namespace PsrApi.Synchronization
{
    public class PsrTransactionLists { }
    public class PsrTransactionReport { }
    public class PsrIdMap { }
    public class PsrTransaction<T> { }
}
