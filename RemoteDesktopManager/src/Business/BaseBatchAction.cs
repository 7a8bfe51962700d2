/*
 * Default base for batch actions run over selected connections: Setup builds the parameter object,
 * CanExecute decides per connection whether the action applies, Execute turns one connection into
 * a result, and Commit shows the gathered results. Every default does nothing useful, so a derived
 * action must override Name, CanExecute and Execute to do any work.
 */
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BaseBatchAction
    {
        #region Properties

        /// <summary>
        /// Both image fields start from the same ribbon resource; a derived class can replace them
        /// through the protected setters, as it would in its constructor.
        /// </summary>
        private Image largeImage = ImageResources.RibbonEditBatchLarge;
        private Image smallImage = ImageResources.RibbonEditBatchLarge;

        public virtual BatchActionCategory Category
        {
            get
            {
                return BatchActionCategory.None;
            }
        }

        public Image LargeImage
        {
            get { return largeImage; }
            protected set { largeImage = value; }
        }

        public virtual string Name
        {
            get { return null; }
        }

        public Image SmallImage
        {
            get { return smallImage; }
            protected set { smallImage = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Check if selected connection are valid for batchaction
        /// </summary>
        public virtual bool CanExecute(Connection connection, BatchActionParameter parameter)
        {
            // Returning false means no connection qualifies unless a derived class overrides this.
            return false;
        }

        /// <summary>
        /// Display result
        /// </summary>
        public virtual void Commit(BatchActionResults batchActionResults)
        {
            UIService.ShowBatchActionResults(batchActionResults);
        }

        /// <summary>
        /// Execution unit
        /// </summary>
        /// <param name="connection">connection to work with</param>
        /// <param name="parameter">setup result (also global parameters from BatchActionParameter)</param>
        public virtual BatchActionResult Execute(Connection connection, BatchActionParameter parameter)
        {
            return null;
        }

        /// <summary>
        /// ShowDialog dialog. Setup and return Parameters
        /// </summary>
        public virtual BatchActionParameter Setup(Connection[] connections)
        {
            // The default parameter is a new empty instance, and no dialog is shown.
            return new BatchActionParameter();
        }


        #endregion
    }
}
