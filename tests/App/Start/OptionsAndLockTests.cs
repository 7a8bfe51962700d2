/*
 * Exercises option saving and the application lock inside this process through OptionManager and
 * ILockService. XDG_CONFIG_HOME is pointed at a ProgramRunner's user folder, then the program is
 * started as a separate process on that same folder. The option test writes, reloads, backs up and
 * imports the option file. The lock test saves an application password, answers the password
 * prompt through swapped Console streams, and then checks the real program's prompt at start.
 * Console.In and Console.Error are restored in a finally block because they belong to the whole
 * process.
 */
using System;
using System.IO;
using System.Reflection;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Xunit;

namespace Tests.App.Start
{
    /// <summary>
    /// The option and lock jobs the console has no command for, run in this process through the
    /// program's own managers on a user folder of their own; the program then starts on it.
    /// </summary>
    [Collection("Program")]
    public class OptionsAndLockTests
    {
        [Fact]
        public void OptionsAreSavedReloadedBackedUpAndImported()
        {
            using (var runner = new ProgramRunner())
            {
                InUserFolder(runner, () =>
                {
                    // The forced save writes 17; the 3 set after it lives only in memory and is
                    // dropped by the reload below.
                    OptionManager.Options.NotificationDelay = 17;
                    OptionManager.SaveOptions(true);
                    OptionManager.Options.NotificationDelay = 3;
                    // Not forced and the main window not ready: nothing is written.
                    OptionManager.SaveOptions();
                    // Reading the file again brings back 17, which proves the unforced save wrote
                    // nothing.
                    OptionManager.LoadOptions();
                    Assert.Equal(17, OptionManager.Options.NotificationDelay);

                    OptionManager.BackupCurrentOptionFileName();
                    // The backup sits beside the option file with .bak appended and holds the same
                    // text.
                    string backup = FileManager.CurrentOptionFileName + ".bak";
                    Assert.Equal(File.ReadAllText(FileManager.CurrentOptionFileName), File.ReadAllText(backup));
                    Assert.Equal(17, OptionManager.LoadImportOption(backup).NotificationDelay);

                    string broken = Path.Combine(runner.Home, "broken.cfg");
                    File.WriteAllText(broken, "<Option><NotificationDelay>x");
                    // A truncated XML file makes LoadImportOption return null.
                    Assert.Null(OptionManager.LoadImportOption(broken));
                });
            }
        }

        [Fact]
        public void ApplicationPasswordLocksAndUnlocksAndIsAskedAtStart()
        {
            using (var runner = new ProgramRunner())
            {
                StartUser.Start(runner);
                InUserFolder(runner, () =>
                {
                    var lockService = ServiceRegistry.Get<ILockService>();
                    // Before any password is saved, this lock call leaves IsLocked false.
                    lockService.Lock(false, true);
                    Assert.False(lockService.IsLocked);

                    lockService.SaveApplicationLogon("right");
                    TextReader input = Console.In;
                    TextWriter error = Console.Error;
                    var said = new StringWriter();
                    try
                    {
                        // Two answers are given: the first is refused with "Invalid password." on
                        // the swapped error stream, and the second unlocks, so IsLocked ends
                        // false.
                        Console.SetIn(new StringReader("wrong\nright\n"));
                        Console.SetError(said);
                        lockService.Lock(false);
                    }
                    finally
                    {
                        Console.SetIn(input);
                        Console.SetError(error);
                    }

                    Assert.Contains("Invalid password.", said.ToString());
                    Assert.False(lockService.IsLocked);

                    // The program asks for it at its start: a wrong one is refused, the right one unlocks.
                    var unlocked = runner.Run("wrong\nright\n", "/filter:x");
                    // The error text is the failure message, so a nonzero exit code shows why.
                    Assert.True(unlocked.ExitCode == 0, unlocked.Error);
                    Assert.Contains("Invalid password.", unlocked.Error);
                    // The /filter:x listing is printed only after the unlock, and nothing matches.
                    Assert.Contains("Entries matching \"x\" (0):", unlocked.Output);

                    // One wrong answer and then the end of input: the program exits with code 2
                    // and lists nothing.
                    var cancelled = runner.Run("wrong\n");
                    Assert.Equal(2, cancelled.ExitCode);
                    Assert.Contains("The application is locked.", cancelled.Error);
                    Assert.DoesNotContain("Entries", cancelled.Output);

                    lockService.ClearApplicationLogon();
                });
            }
        }
        /// <summary>
        /// Runs the action with the program's services and options bound to the runner's folder,
        /// then restores the process's earlier XDG_CONFIG_HOME.
        /// </summary>
        private static void InUserFolder(ProgramRunner runner, Action action)
        {
            runner.InProcess(action);
        }
    }
}
