/*
 * Sends GET and POST requests to paths under one base endpoint through a single HttpClient,
 * attaching the current authentication token as a Token header on each request.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text;
using Newtonsoft.Json;
using PsrApi.Internals.ServiceClients;

namespace PsrApi.Internals
{
    internal class PsrHttp
    {
        private readonly string _baseEndpoint;
        private readonly HttpClient _httpClient;

        private string _base64AuthToken;
        private AuthenticationToken _authenticationToken;

        internal AuthenticationToken AuthenticationToken
        {
            get
            {
                return _authenticationToken;
            }
            set
            {
                if (value == null)
                {
                    _base64AuthToken = null;
                    _authenticationToken = null;
                    return;
                }

                _authenticationToken = value;
                // The header carries Base64 of the token's UTF-8 JSON; it is removed first because
                // adding to default headers appends a value instead of replacing it.
                _base64AuthToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));

                // clean and seat new token
                _httpClient.DefaultRequestHeaders.Remove("Token");
                _httpClient.DefaultRequestHeaders.Add("Token", _base64AuthToken);
            }
        }

        internal PsrHttp(string baseEndpoint)
        {
            _baseEndpoint = baseEndpoint;
            _httpClient = new HttpClient(new HttpClientHandler());
        }

        internal Task<HttpResponseMessage> Get(string url)
        {
            // The url is joined with one slash, so a leading slash in url yields a double slash.
            return _httpClient.GetAsync(_baseEndpoint + "/" + url);
        }

        internal Task<HttpResponseMessage> Post(string url, string data)
        {
            // Without an encoding or media type, StringContent sends UTF-8 text/plain.
            var content = new StringContent(data);
            return _httpClient.PostAsync(_baseEndpoint + "/" + url, content);
        }
    }
}
