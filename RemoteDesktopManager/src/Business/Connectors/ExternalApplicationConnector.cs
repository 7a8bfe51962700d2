/*
 * Starts an outside program for an entry and hands back a result that holds its process.
 * ExternalApplicationConnector looks up the program through InstallationPathManager, checks that
 * the file exists and takes its arguments from the descriptor. CommandLineConnector instead gives
 * the expanded command to /bin/sh -c. Both go through Start, which turns a failed start into a
 * logged error and a null result, so callers only need to test for null to know that nothing was
 * opened.
 */
using System;
using System.Diagnostics;
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Types that start an external program: the program (its configured installation path, else
    /// the PATH) is started with the arguments the descriptor builds. A missing program is
    /// reported through UIService and nothing is opened.
    /// </summary>
    public class ExternalApplicationConnector : BaseConnector
    {
        public ExternalApplicationConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            string program = InstallationPathManager.GetPath(Descriptor.Name, true, true, false);
            // An empty path and a path with no file behind it both count as not installed. The
            // message names the descriptor's ProgramName, not the path that was looked up.
            if (string.IsNullOrEmpty(program) || !File.Exists(program))
            {
                UIService.ShowErrorMessage(string.Format(MsgResources.ProgramXWasNotFound, Descriptor.ProgramName));
                return null;
            }

            // With UseShellExecute false, the file is run directly as an executable, and the
            // Process object refers to that program.
            return Start(connection, mode, new ProcessStartInfo(program, Descriptor.GetArguments(connection)) { UseShellExecute = false });
        }

        protected ConnectionResult Start(Connection connection, OpenConnectionMode mode, ProcessStartInfo startInfo)
        {
            try
            {
                Process process = Process.Start(startInfo);
                // A null process gives a null result, just as an exception does.
                return process == null ? null : CreateResult(connection, mode, process);
            }
            catch (Exception e)
            {
                // Any exception from starting the program is logged and shown to the user, then
                // swallowed here.
                LogManager.LogError(e);
                UIService.ShowErrorMessage(MsgResources.UnableToExecuteAction + Environment.NewLine + e.Message);
                return null;
            }
        }
    }

    /// <summary>
    /// A command line entry runs its command through the shell, in its working directory.
    /// </summary>
    public class CommandLineConnector : ExternalApplicationConnector
    {
        public CommandLineConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            // Variables are expanded before the empty check, so a command that expands to nothing
            // is refused too.
            string command = VariableManager.ExpandVariables(Descriptor.GetParameter(connection));
            if (string.IsNullOrEmpty(command))
            {
                UIService.ShowErrorMessage(MsgResources.UnableToExecuteAction);
                return null;
            }

            var startInfo = new ProcessStartInfo("/bin/sh") { UseShellExecute = false };
            // The whole command goes in as one argument after -c, so the shell, not this code,
            // splits and interprets it.
            startInfo.ArgumentList.Add("-c");
            startInfo.ArgumentList.Add(command);
            string directory = connection.CommandLineWorkingDirectory;
            // The entry's directory is used only when the entry does not ask for the default and
            // the directory exists at this moment. Otherwise the child inherits this process's
            // working directory.
            if (!connection.Cmd.UseDefaultWorkingDirectory && !string.IsNullOrEmpty(directory) && Directory.Exists(directory))
            {
                startInfo.WorkingDirectory = directory;
            }

            return Start(connection, mode, startInfo);
        }
    }
}
