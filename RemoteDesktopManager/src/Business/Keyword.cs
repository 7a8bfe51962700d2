namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// One tag of an entry's keyword list, with how many of the given entries carry it.
    /// </summary>
    public class Keyword
    {
        public string Name { get; set; }

        public bool Selected { get; set; }

        public int Count { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
