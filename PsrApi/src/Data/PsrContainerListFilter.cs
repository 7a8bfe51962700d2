/*
 * Extends the list filter with a container type and an ordering field given by item type, name and
 * ascending flag.
 */
using PsrApi.Data.Enums;

namespace PsrApi.Data
{
    public class PsrContainerListFilter : PsrListFilter
    {
        public PsrContainerType ContainerType { get; set; }
        public PsrContainerItemType OrderFieldType { get; set; }
        public string OrderFieldName { get; set; }
        public bool OrderFieldAsc { get; set; }

        public string __type = "ContainerListFilter";
    }
}
