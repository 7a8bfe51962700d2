/*
 * Runs the program as a separate process on a fresh user folder in each test and checks what its
 * start writes to disk. That covers the quick connect history in the option file, an older entry
 * rewritten in Connections.xml, and the older edition's files, which are moved only after the user
 * agrees. Each test prepares the folder with StartUser helpers, edits files between runs and reads
 * the results back, so each run sees what the earlier runs saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.App.Start
{
    /// <summary>Start-up jobs of the program run as a user runs it: its history, its data migration, the older edition's files.</summary>
    public class ProgramJobsTests
    {
        [Fact]
        public void QuickConnectHistoryKeepsTheMostRecentFirstUpToTwiceTheMaximum()
        {
            using (var runner = new ProgramRunner())
            {
                StartUser.Start(runner);
                string options = Path.Combine(StartUser.Folder(runner), "RemoteDesktopManager.cfg");
                // The maximum is set to 1 by inserting the element just before the closing Option
                // tag.
                StartUser.Insert(options, "</Option>", "<QuickConnectMaxItem>1</QuickConnectMaxItem>");

                // Four runs: a, b, a again, then c; each /host run adds its host to the history.
                foreach (string host in new[] { "a.invalid", "b.invalid", "a.invalid", "c.invalid" })
                {
                    runner.Run(string.Empty, "/host:" + host);
                }

                // The QuickConnectArray element is matched first, so strings elsewhere in the
                // option file are not counted.
                var history = Regex.Matches(Regex.Match(File.ReadAllText(options), "<QuickConnectArray>(.*?)</QuickConnectArray>", RegexOptions.Singleline).Value, "<string>([^<]*)</string>");
                // Twice the maximum of 1 keeps two hosts, newest first. After a, b, a, c the list
                // is c then a: the repeated a appears once and b is dropped.
                Assert.Equal(new[] { "c.invalid", "a.invalid" }, history.Select(m => m.Groups[1].Value));
            }
        }

        [Fact]
        public void ALegacyEntryIsMigratedWhenTheProgramLoadsIt()
        {
            using (var runner = new ProgramRunner())
            {
                StartUser.Start(runner);
                // The entry has the type Custom and a group that ends in a backslash.
                StartUser.AddEntry(runner, $"<Connection><ID>{StartUser.EntryID}</ID><Name>Old</Name><ConnectionType>Custom</ConnectionType><Group>Servers\\</Group></Connection>");

                var result = runner.Run(string.Empty);

                // The listing shows it as RDP under Servers\Old, so both the type and the group
                // were changed on load.
                Assert.Contains(@"Servers\Old [RDP] " + StartUser.EntryID, result.Output);
                string saved = File.ReadAllText(Path.Combine(StartUser.Folder(runner), "Connections.xml"));
                // The change is also saved to the file, not only shown.
                Assert.Matches(@"<Name>Old</Name>\s*<ConnectionType>RDP</ConnectionType>", saved);
                Assert.Contains("<Group>Servers</Group>", saved);
            }
        }

        [Fact]
        public void TheOlderEditionsFilesAreMigratedOnlyWhenTheUserSaysSo()
        {
            using (var runner = new ProgramRunner())
            {
                StartUser.Start(runner);
                string folder = StartUser.Folder(runner);
                File.WriteAllText(Path.Combine(folder, "RemoteDesktopManagerFree.log"), "free edition");
                string bin = Directory.CreateDirectory(Path.Combine(runner.Home, "bin")).FullName;
                string opened = Path.Combine(runner.Home, "opened");
                File.WriteAllText(Path.Combine(bin, "xdg-open"), $"#!/bin/sh\necho \"$1\" > {opened}\n");
                File.SetUnixFileMode(Path.Combine(bin, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserExecute);
                runner.Environment["PATH"] = bin + ":" + System.Environment.GetEnvironmentVariable("PATH");

                // The default answer declines, and the question is not asked again.
                Assert.Contains("Some Remote Desktop Manager Free option files were found.", runner.Run(string.Empty).Output);
                // The second run no longer asks, and the older file stays where it was.
                Assert.DoesNotContain("Free option files", runner.Run(string.Empty).Output);
                Assert.True(File.Exists(Path.Combine(folder, "RemoteDesktopManagerFree.log")));

                string options = Path.Combine(folder, "RemoteDesktopManager.cfg");
                // Removing the EditionMigrationDisabled element lets the question come back; the
                // answer 1 agrees to the migration.
                File.WriteAllText(options, File.ReadAllText(options).Replace("<EditionMigrationDisabled>true</EditionMigrationDisabled>", string.Empty));
                var migrated = runner.Run("1\n", "/filter:x");

                Assert.Equal(0, migrated.ExitCode);
                Assert.DoesNotContain("Entries", migrated.Output);
                // The Free log takes the current edition's name, and the old file is kept in a
                // sibling folder with .bak appended.
                Assert.Equal("free edition", File.ReadAllText(Path.Combine(folder, "RemoteDesktopManager.log")));
                Assert.False(File.Exists(Path.Combine(folder, "RemoteDesktopManagerFree.log")));
                Assert.True(File.Exists(Path.Combine(folder + ".bak", "RemoteDesktopManagerFree.log")));
                // After the migration, the program opens the user's settings folder.
                Assert.Equal(folder, File.ReadAllText(opened).Trim());
            }
        }
    }
}
