namespace Daldevel.Localization
{
    /// <summary>
    /// Holds the namespace that ImageResources.8.cs imports; nothing in it is used yet.
    /// </summary>
    internal static class LocalizationNamespace
    {
    }
}
