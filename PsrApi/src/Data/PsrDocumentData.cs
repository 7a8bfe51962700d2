/*
 * Holds a document's raw bytes under an id, with a fixed __type marker.
 */
using System;

namespace PsrApi.Data
{
    public class PsrDocumentData
    {
        public Guid Id { get; set; }
        public byte[] DocumentData { get; set; }
        // Interne Referenzierung
        public string __type { get; set; } = "JalrotorDocumentData";
    }
}
