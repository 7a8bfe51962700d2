/*
 * Holds the fixed list of batch actions, seeded once by the static constructor, and runs a chosen
 * action against a connection only after that action's CanExecute check passes.
 */
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class BatchActionManager
    {
        static BatchActionManager()
        {
            batchActions = new List<BaseBatchAction>();

            batchActions.Add(new BatchActionAutomaticWeb());
        }

        /// <summary>
        /// Returns a new array on each read, so callers cannot change the registered list.
        /// </summary>
        public static BaseBatchAction[] Actions => batchActions.ToArray();

        public static BatchActionResult ExecuteBatchAction(BaseBatchAction baseBatchAction, Connection connection, BatchActionParameter batchActionParameter)
        {
            if (baseBatchAction.CanExecute(connection, batchActionParameter))
            {
                return baseBatchAction.Execute(connection, batchActionParameter);
            }

            // A refused action yields an Error result carrying the connection's ID instead of
            // throwing.
            return new BatchActionResult
            {
                Status = BatchActionResultStatus.Error,
                Message = MsgResources.BatchActionCouldNotBeExecuted,
                ConnectionId = connection.ID
            };
        }

        private static readonly List<BaseBatchAction> batchActions;
    }
}
