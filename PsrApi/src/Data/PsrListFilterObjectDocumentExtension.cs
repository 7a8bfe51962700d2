/*
 * String search on document extensions, using the base Search and Ident behaviour.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectDocumentExtension : PsrListFilterObjectByString
    {
    }
}
