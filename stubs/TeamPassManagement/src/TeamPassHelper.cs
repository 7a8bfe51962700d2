// Stands in for TeamPassManagement (the TeamPass client library, served by no registry): reads items through a TeamPass server's REST API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace TeamPassManagement
{
    /// <summary>The login and password of one TeamPass item.</summary>
    public class TeamPassItem
    {
        public string Id { get; set; }

        public string Label { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string Url { get; set; }
    }

    /// <summary>
    /// Client of the TeamPass REST API: GET {Uri}/api/index.php/read/items/{id}?apikey={ApiKey}.
    /// The answer is a JSON object of items keyed by id (or an array of items) with the fields
    /// "id", "label", "login", "pw" and "url"; an answer with "err" is an error.
    /// </summary>
    public static class TeamPassHelper
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>The server address, for example "https://teampass.example.org".</summary>
        public static string Uri { get; set; }

        public static string ApiKey { get; set; }

        public static async Task<List<TeamPassItem>> GetItemInformation(string id)
        {
            if (string.IsNullOrEmpty(Uri))
                throw new InvalidOperationException("The TeamPass server address is not set.");
            if (string.IsNullOrEmpty(id))
                throw new ArgumentException("An item id is required.", nameof(id));

            string address = Uri.TrimEnd('/') + "/api/index.php/read/items/" + System.Uri.EscapeDataString(id) + "?apikey=" + System.Uri.EscapeDataString(ApiKey ?? string.Empty);

            using (var response = await client.GetAsync(address).ConfigureAwait(false))
            {
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                return ParseItems(body);
            }
        }

        public static List<TeamPassItem> ParseItems(string json)
        {
            var root = JToken.Parse(json);

            if (root is JObject rootObject && rootObject["err"] != null)
                throw new InvalidOperationException("TeamPass: " + rootObject["err"]);

            IEnumerable<JToken> itemTokens;
            if (root is JArray array)
                itemTokens = array;
            else if (root is JObject obj && (obj["login"] != null || obj["pw"] != null))
                itemTokens = new[] { obj };
            else
                itemTokens = ((JObject)root).Properties().Select(p => p.Value).Where(v => v is JObject);

            return itemTokens.Select(item => new TeamPassItem
            {
                Id = (string)item["id"],
                Label = (string)item["label"],
                Login = (string)item["login"],
                Password = (string)(item["pw"] ?? item["password"]),
                Url = (string)item["url"]
            }).ToList();
        }
    }
}
