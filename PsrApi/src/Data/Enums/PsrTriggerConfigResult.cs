/*
 * Three trigger configuration results, None (0), Own and Any, with None as the default.
 */
#pragma warning disable CA1008 // Enums müssen einen Null-Wert besitzen

namespace PsrApi.Data.Enums
{
    public enum PsrTriggerConfigResult
    {
        None,

        Own,

        Any
    }
}
