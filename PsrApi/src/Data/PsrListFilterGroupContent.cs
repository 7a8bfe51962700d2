/*
 * String-list group of content searches with its own __type marker.
 */
namespace PsrApi.Data
{
    public class PsrListFilterGroupContent : PsrListFilterGroupForStringLists<PsrListFilterObjectContent>
    {
        public string __type { get; set; } = "ListFilterGroupContent";
    }
}
