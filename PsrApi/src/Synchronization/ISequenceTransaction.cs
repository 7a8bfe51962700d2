/*
 * Marks a transaction with its operation kind and date, both settable.
 */
using System;

namespace PsrApi.Synchronization
{
    public interface ISequenceTransaction
    {
        PsrTransactionOperationType TransactionOperation { get; set; }

        DateTime TransactionDate { get; set; }
    }
}
