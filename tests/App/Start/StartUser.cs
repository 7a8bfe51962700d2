using System.IO;
using System.Linq;
using System.Security;

namespace Tests.App.Start
{
    /// <summary>
    /// A user folder that the program has started in once (its options and its local XML data
    /// source made), with entries and templates added to its files as the program writes them.
    /// </summary>
    internal static class StartUser
    {
        public const string EntryID = "11111111-2222-3333-4444-555555555555";

        public static string Folder(ProgramRunner runner) => Path.Combine(runner.ConfigDirectory, "Daldevel");

        /// <summary>Starts the program once; returns the ID of the data source it made.</summary>
        public static string Start(ProgramRunner runner)
        {
            var result = runner.Run(string.Empty);
            Xunit.Assert.True(result.ExitCode == 0, result.Error);
            return Path.GetFileName(Directory.GetDirectories(Path.Combine(Folder(runner), "DataSources")).Single());
        }

        /// <summary>A command line entry (EntryID) whose command appends the text to the file; an embedded one is left to the main window.</summary>
        public static string CommandEntry(string id, string outputFile, string text = "opened", bool embedded = false)
        {
            return $"<Connection><ID>{id}</ID><Name>Touch</Name><ConnectionType>Cmd</ConnectionType><OpenEmbedded>{(embedded ? "true" : "false")}</OpenEmbedded>" +
                   $"<Cmd><CommandLine>echo {text} &gt;&gt; {SecurityElement.Escape(outputFile)}</CommandLine></Cmd></Connection>";
        }

        /// <summary>Adds an entry to the data source's file.</summary>
        public static void AddEntry(ProgramRunner runner, string entryXml)
        {
            Insert(Path.Combine(Folder(runner), "Connections.xml"), "</Connections>", entryXml);
        }

        /// <summary>Adds a local template (kept in the options).</summary>
        public static void AddTemplate(ProgramRunner runner, string entryXml)
        {
            Insert(Path.Combine(Folder(runner), "RemoteDesktopManager.cfg"), "</Option>", "<TemplateArray>" + entryXml + "</TemplateArray>");
        }

        public static void Insert(string file, string before, string xml)
        {
            string text = File.ReadAllText(file);
            int index = text.LastIndexOf(before);
            File.WriteAllText(file, text.Substring(0, index) + xml + text.Substring(index));
        }
    }
}
