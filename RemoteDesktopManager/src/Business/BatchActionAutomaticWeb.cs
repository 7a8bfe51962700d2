/*
 * Batch action that, for web browser connections only, writes fixed placeholder control IDs for
 * the user name and password fields into the connection's web settings, saves the connection
 * inside a data source batch and refreshes the main view.
 */
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BatchActionAutomaticWeb : BaseBatchAction
    {
        #region Constructors

        public BatchActionAutomaticWeb()
        {
            SmallImage = ImageResources.BatchActionAutomaticAutofillWebSmall;
            LargeImage = ImageResources.BatchActionAutomaticAutofillWebLarge;
        }

        #endregion

        #region Properties

        public override BatchActionCategory Category
        {
            get { return BatchActionCategory.Web; }
        }

        public override string Name
        {
            get { return UIResources.mnuAutomaticAutofillWeb; }
        }

        #endregion

        #region Methods

        public override bool CanExecute(Connection connection, BatchActionParameter batchActionParameter)
        {
            return connection.ConnectionType == ConnectionType.WebBrowser;
        }

        public override BatchActionResult Execute(Connection connection, BatchActionParameter batchActionParameter)
        {
            BatchActionResult result = new BatchActionResult();
            result.ConnectionId = connection.ID;
            // Status starts as Failed and becomes Success only after the save returns; if the save
            // throws, the exception leaves the method once EndBatch has run.
            result.Status = BatchActionResultStatus.Failed;

            ConnectionService.DataSource.BeginBatch();

            try
            {
                connection.Web.UserNameControlId = "[UserName]";
                connection.Web.PasswordControlId = "[Password]";

                ConnectionService.SaveConnection(ConnectionService.DataSource, connection);
                result.Status = BatchActionResultStatus.Success;
            }
            finally
            {
                // EndBatch sits in finally so the batch opened above is closed even when the save
                // throws.
                ConnectionService.DataSource.EndBatch();
            }

            // Runs once for each executed connection, after its batch is closed.
            UIService.FrmMain.RefreshView();

            return result;
        }

        #endregion
    }
}
