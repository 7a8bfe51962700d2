namespace PsrApi.Data
{
    /// <summary>
    /// Base of single filter entries. Ident identifies an entry within its group.
    /// </summary>
    public class PsrListFilterObject
    {
        public PsrListFilterObject()
        {
            // New entries start inactive.
            FilterActive = false;
        }

        public bool? FilterActive { get; set; }

        public string Ident { get; set; }

        /// <summary>
        /// Darf von der Application gesetzt werden um im UI die Löschtaste immer anzuzeigen
        /// </summary>
        public bool ForceShowRemoveButton { get; set; }
    }
}
