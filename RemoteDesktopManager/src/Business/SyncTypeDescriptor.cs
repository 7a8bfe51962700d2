using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum SyncConnectionType
    {
        EC2
    }

    /// <summary>
    /// What every synchronizer kind shares: its type and sub type, name and image, and one run:
    /// the kind fills an action with the entries to add, update, move, expire or delete, the
    /// action joins the result when it holds any change, and the run counts as done even when it
    /// fails.
    /// </summary>
    public abstract class SyncTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor
    {
        private readonly string name;
        private readonly string svgName;

        protected SyncTypeDescriptor(SyncConnectionType connectionType, string name, string svgName)
        {
            ConnectionType = connectionType;
            this.name = name;
            this.svgName = svgName;
        }

        public SyncConnectionType ConnectionType { get; private set; }

        public Image LargeImage => ImageResources.GetSvgLargeImage(SvgName, ImagePaletteType);

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Sync;

        public override string Name => name;

        public Image SmallImage => ImageResources.GetSvgSmallImage(SvgName, ImagePaletteType);

        /// <summary>
        /// Whether the entries a run creates may come from a template group.
        /// </summary>
        public virtual bool SupportTemplateGroup => false;

        public override string SvgName => svgName;

        public override string TypeID => SyncTypeManager.GetTypeID(ConnectionType, SubType);

        public void Sync(SyncConnectionResult result, Connection connection)
        {
            var action = new SyncConnectionAction(connection);

            try
            {
                Synchronize(action, connection);

                if (action.HasChanges)
                {
                    result.AddAction(action);
                }
            }
            finally
            {
                result.CompleteTask();
            }
        }

        protected abstract void Synchronize(SyncConnectionAction action, Connection connection);
    }
}
