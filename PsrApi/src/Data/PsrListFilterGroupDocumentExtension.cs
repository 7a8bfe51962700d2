/*
 * String-list group of document extension searches with its own __type marker.
 */
namespace PsrApi.Data
{
    public class PsrListFilterGroupDocumentExtension : PsrListFilterGroupForStringLists<PsrListFilterObjectDocumentExtension>
    {
        public string __type { get; set; } = "ListFilterGroupDocumentExtension";
    }
}
