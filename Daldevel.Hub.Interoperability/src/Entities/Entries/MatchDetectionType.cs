namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// How a website entry's URL is matched; the Hub stores it as an integer.
    /// </summary>
    public enum MatchDetectionType : long
    {
    }
}
