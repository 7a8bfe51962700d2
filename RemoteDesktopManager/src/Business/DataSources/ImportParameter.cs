using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// How an .rdm import goes: saving, and the answers given in advance to the questions it
    /// would ask.
    /// </summary>
    public class ImportParameter
    {
        /// <summary>The accepted entries are saved to the data source at once.</summary>
        public bool AutomaticallySaveToDataSource { get; set; }

        /// <summary>Ignore, Overwrite or CreateNew is applied to every duplicate without asking; any other value asks.</summary>
        public DuplicateAction DuplicationAction { get; set; } = DuplicateAction.Apply;

        /// <summary>The import brings back deleted entries; every refusal is logged.</summary>
        public bool IsResurrection { get; set; }

        /// <summary>Skip: entries without add rights are skipped silently; null: the user is asked.</summary>
        public MissingRightsAction? MissingRightsAction { get; set; }
    }
}
