using System;
using System.Diagnostics;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    /// <summary>
    /// The outside program of a session. It wraps a started process and asks it whether it is gone
    /// without throwing once the process has been released.
    /// </summary>
    public class ConnectionProcess
    {
        public ConnectionProcess(Process process)
        {
            this.process = process ?? throw new ArgumentNullException(nameof(process));
            Id = process.Id;
        }

        public static implicit operator ConnectionProcess(Process process)
        {
            return process == null ? null : new ConnectionProcess(process);
        }

        public int Id { get; }

        public Process Process => process;

        public bool HasExited()
        {
            try
            {
                return process.HasExited;
            }
            catch (InvalidOperationException)
            {
                return true;
            }
        }

        public void Kill()
        {
            try
            {
                if (!process.HasExited)
                    process.Kill(true);
            }
            catch (InvalidOperationException)
            {
            }
        }

        public bool WaitForExit(int milliseconds)
        {
            try
            {
                return process.WaitForExit(milliseconds);
            }
            catch (InvalidOperationException)
            {
                return true;
            }
        }

        private readonly Process process;
    }
}
