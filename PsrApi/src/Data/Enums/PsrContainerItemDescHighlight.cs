/*
 * Highlight levels for an item description, numbered 0 to 3, with None as the default.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrContainerItemDescHighlight
    {
        ContainerItemDescHighlightNone,
        ContainerItemDescHighlightInfo,
        ContainerItemDescHighlightWarning,
        ContainerItemDescHighlightError
    }
}
