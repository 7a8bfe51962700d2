using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// JSON serialization of objects to and from strings.
    /// </summary>
    public static class JsonManager
    {
        public static T LoadObjectFromString<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string SaveObjectToString(object data, Formatting formatting = Formatting.Indented)
        {
            return JsonConvert.SerializeObject(data, formatting);
        }
    }
}
