using System;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Shows the wait progress for the length of a using block.
    /// </summary>
    public sealed class WaitProgressHandler : IDisposable
    {
        private bool disposed;

        public WaitProgressHandler(string message, int delay = 0)
        {
            UIService.ShowWaitProgress(message, delay);
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            UIService.HideWaitProgress();
        }
    }
}
