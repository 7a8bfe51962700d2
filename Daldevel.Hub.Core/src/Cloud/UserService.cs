namespace Daldevel.Cloud.ApiWrapper.Models
{
    /// <summary>
    /// A service of the user's cloud account, e.g. a Password Hub, and where it is reached.
    /// </summary>
    public class UserService
    {
        public string Name { get; set; }

        public string Url { get; set; }
    }

    /// <summary>
    /// The cloud API's envelope of a list answer.
    /// </summary>
    public class InfoMultipleDataEntity<T>
    {
        public T[] Data { get; set; }
    }
}
