using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Amazon EC2 instances as entries. The AWS service cannot be reached from here: a run says so
    /// and changes nothing.
    /// </summary>
    public class EC2SyncDescriptor : SyncTypeDescriptor
    {
        public EC2SyncDescriptor() : base(SyncConnectionType.EC2, "Amazon EC2", SvgNames.AwsConsole) { }

        protected override void Synchronize(SyncConnectionAction action, Connection connection)
        {
            UIService.ShowMessage(string.Format("{0}: the Amazon EC2 synchronizer is not available here.", connection.Name));
        }
    }
}
