using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>Helpers of the business layer: running command lines, reading and writing settings by name, memory use.</summary>
    public static class BusinessHelper
    {
        /// <summary>The memory this process uses, in MB.</summary>
        public static long CurrentMemoryUsage
        {
            get
            {
                using (var process = Process.GetCurrentProcess())
                {
                    return process.WorkingSet64 / (1024 * 1024);
                }
            }
        }

        /// <summary>
        /// Runs a command line through the shell (sh -c), in the home folder or in the working
        /// directory given. Variables ($NAME$, %NAME%) are replaced first when asked. The start
        /// waits waitBeforeStart seconds; waitForExit waits for the end (timeout seconds, 0 for no
        /// limit). pause keeps the output on screen (asks for Enter) before the shell ends. Running as
        /// administrator goes through sudo; a 64-bit choice means nothing here.
        /// </summary>
        public static Process RunCommandLine(string commandLine, bool useDefaultWorkingDirectory, string workingDirectory, bool waitForExit, int timeout,
            bool runAsAdmin, bool runIn64Bits, bool expandVariables, bool pause, int waitBeforeStart)
        {
            if (string.IsNullOrWhiteSpace(commandLine))
                return null;

            if (expandVariables)
                commandLine = VariableManager.ExpandVariables(commandLine);

            if (pause)
                commandLine += "; printf 'Press Enter to continue...'; read _";

            if (runAsAdmin)
                commandLine = "sudo " + commandLine;

            if (useDefaultWorkingDirectory || string.IsNullOrEmpty(workingDirectory))
                workingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

            if (waitBeforeStart > 0)
                Thread.Sleep(TimeSpan.FromSeconds(waitBeforeStart));

            var startInfo = new ProcessStartInfo("/bin/sh")
            {
                UseShellExecute = false,
                WorkingDirectory = workingDirectory
            };
            startInfo.ArgumentList.Add("-c");
            startInfo.ArgumentList.Add(commandLine);

            Process process;
            try
            {
                process = Process.Start(startInfo);
            }
            catch (Exception ex) when (ex is System.ComponentModel.Win32Exception || ex is InvalidOperationException)
            {
                LogManager.LogError(ex);
                Kernel.UIService.ShowErrorMessage(ex.Message);
                return null;
            }

            if (process != null && waitForExit)
            {
                if (timeout > 0)
                {
                    if (!process.WaitForExit(timeout * 1000))
                        LogManager.LogInfo($"The command did not end within {timeout} s: {commandLine}");
                }
                else
                {
                    process.WaitForExit();
                }
            }

            return process;
        }

        /// <summary>The value of a property of an object held by a property of target (or of target itself when containerName is empty).</summary>
        public static object GetProperty(object target, string containerName, string propertyName)
        {
            var container = string.IsNullOrEmpty(containerName) ? target : GetPath(target, containerName);
            if (container == null || string.IsNullOrEmpty(propertyName))
                return null;

            var property = container.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return property != null && property.CanRead && property.GetIndexParameters().Length == 0 ? property.GetValue(container) : null;
        }

        /// <summary>
        /// Sets a property of the object reached from target by path (property names separated by
        /// '.'); the value is converted to the property's type. False when the property is not
        /// there or the value does not fit.
        /// </summary>
        public static bool SetProperty(object target, string path, string propertyName, object value)
        {
            var container = string.IsNullOrEmpty(path) ? target : GetPath(target, path);
            if (container == null || string.IsNullOrEmpty(propertyName))
                return false;

            var property = container.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || !property.CanWrite || property.GetIndexParameters().Length > 0)
                return false;

            try
            {
                property.SetValue(container, ConvertTo(value, property.PropertyType));
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException)
            {
                LogManager.LogDebug(ex);
                return false;
            }
        }

        private static object GetPath(object target, string path)
        {
            foreach (var name in path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (target == null)
                    return null;

                var property = target.GetType().GetProperty(name.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null || !property.CanRead || property.GetIndexParameters().Length > 0)
                    return null;

                target = property.GetValue(target);
            }

            return target;
        }

        private static object ConvertTo(object value, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (value == null || (value is string s && s.Length == 0 && underlying != null))
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;

            type = underlying ?? type;
            if (type.IsInstanceOfType(value))
                return value;

            if (type.IsEnum)
                return value is string text ? Enum.Parse(type, text, true) : Enum.ToObject(type, value);

            if (type == typeof(Guid))
                return Guid.Parse(value.ToString());

            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
