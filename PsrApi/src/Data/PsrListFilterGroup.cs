/*
 * Base of every filter group, carrying an expanded flag and an and-link flag.
 */
namespace PsrApi.Data
{
    public class PsrListFilterGroup
    {
        public bool Expanded { get; set; }

        public bool AndLinkedGroup { get; set; }
    }
}
