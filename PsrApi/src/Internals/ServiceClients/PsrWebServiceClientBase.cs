/*
 * Shared HTTP handling for the service clients. A derived class calls Get or Post from its own
 * methods; the compiler-supplied caller name and, for Post, the JSON body go to a PsrHttp instance
 * built once per client. Every response body is read first, then the status decides the outcome. A
 * 200 is deserialised with type-name handling, a 401 becomes an Unauthorized PsrApiException, and
 * anything else is searched for a server fault message. A token set on a client is forwarded to
 * its PsrHttp for later requests.
 */
namespace PsrApi.Internals.ServiceClients
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Threading.Tasks;

    using Newtonsoft.Json;

    internal class PsrWebServiceClientBase
    {
        private AuthenticationToken _token;

        /// <summary>
        /// Assigning a token also copies it into the HTTP helper the constructor created, so it
        /// applies to every later request from this client.
        /// </summary>
        internal AuthenticationToken Token
        {
            get => this._token;
            set
            {
                this._token = value;
                this._httpClient.AuthenticationToken = value;
            }
        }

        private PsrHttp _httpClient { get; set; }
        private string _baseUrl { get; set; }

        protected PsrWebServiceClientBase(string baseUrl)
        {
            this._baseUrl = baseUrl + "/";
            if (!baseUrl.StartsWith("https://"))
            {
                this._baseUrl = "https://" + this._baseUrl;
            }

            this._httpClient = new PsrHttp(this._baseUrl);
        }

        /// <summary>
        /// The compiler fills caller with the calling method's name, so derived methods pass no
        /// operation name. The body is read before the status check because the error path parses
        /// it.
        /// </summary>
        protected async Task<T> PostAndReturn<T>(
            object request,
            [CallerMemberName]string caller = null)
        {
            var response = await this._httpClient.Post(caller, this.SerializeObject(request));

            var responseString = await response.Content.ReadAsStringAsync();
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    return this.DeserializeObject<T>(responseString);
                case HttpStatusCode.Unauthorized:
                    throw new PsrApiException(PsrApiExceptionCode.Unauthorized);
                default:
                    // Throws PsrServiceException when the body carries a Message; otherwise
                    // control leaves the switch and reaches the generic exception below.
                    this.ParseResponseForServiceException(responseString);
                    break;
            }

            // Reached only for a status other than 200 or 401 whose body gave no usable Message.
            throw new Exception("Error while parsing the response from Password Safe Server");
        }


        /// <summary>
        /// Same flow as PostAndReturn, but any 200 body is ignored.
        /// </summary>
        protected async Task Post(
            object request,
            [CallerMemberName]string caller = null)
        {
            var response = await this._httpClient.Post(caller, this.SerializeObject(request));

            var responseString = await response.Content.ReadAsStringAsync();
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    return;
                case HttpStatusCode.Unauthorized:
                    throw new PsrApiException(PsrApiExceptionCode.Unauthorized);
                default:
                    this.ParseResponseForServiceException(responseString);
                    break;
            }

            throw new Exception("Error while parsing the response from Password Safe Server");
        }

        /// <summary>
        /// GET with no body; the caller name alone identifies the operation to PsrHttp.
        /// </summary>
        protected async Task<T> Get<T>([CallerMemberName]string caller = null)
        {
            var response = await this._httpClient.Get(caller);

            var responseString = await response.Content.ReadAsStringAsync();
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    return this.DeserializeObject<T>(responseString);
                case HttpStatusCode.Unauthorized:
                    throw new PsrApiException(PsrApiExceptionCode.Unauthorized);
                default:
                    this.ParseResponseForServiceException(responseString);
                    break;
            }

            throw new Exception("Error while parsing the response from Password Safe Server");
        }


        protected async Task Get([CallerMemberName]string caller = null)
        {
            var response = await this._httpClient.Get(caller);

            var responseString = await response.Content.ReadAsStringAsync();
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    return;
                case HttpStatusCode.Unauthorized:
                    throw new PsrApiException(PsrApiExceptionCode.Unauthorized);
                default:
                    this.ParseResponseForServiceException(responseString);
                    break;
            }

            throw new Exception("Error while parsing the response from Password Safe Server");
        }

        /// <summary>
        /// Reference loops in the object graph are skipped instead of throwing. The final Replace
        /// rewrites every "__type" in the JSON text, including inside string values, into
        /// Json.NET's "$type" marker.
        /// </summary>
        private string SerializeObject(object o, bool addType = false)
        {
            var settings = new JsonSerializerSettings() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
            if (addType)
            {
                settings.TypeNameHandling = TypeNameHandling.None;
            }

            return JsonConvert.SerializeObject(o, settings).Replace("__type", "$type");
        }

        private T DeserializeObject<T>(string serializedString)
        {
            try
            {
                // TypeNameHandling.Objects lets a "$type" in the response choose the concrete
                // class, which InheritanceSerializationBinder resolves.
                return JsonConvert.DeserializeObject<T>(
                    serializedString,
                    new JsonSerializerSettings()
                    {
                        TypeNameHandling = TypeNameHandling.Objects,
                        SerializationBinder = new InheritanceSerializationBinder()
                    });
            }
            catch (JsonReaderException e)
            {
                // Only malformed JSON, such as an HTML error page, maps to ConnectionToServerDown;
                // other Json.NET exceptions propagate unchanged.
                throw new PsrApiException(PsrApiExceptionCode.ConnectionToServerDown, "The server response could not be parsed. The server may be unreachable.", e);
            }
        }

        private void ParseResponseForServiceException(string responseString)
        {
            // Reading the body as dynamic lets the fault fields be looked up by name without a
            // fixed class. A null result or a blank Message returns without throwing.
            dynamic serializedObject = this.DeserializeObject<dynamic>(responseString);
            if (serializedObject != null && !string.IsNullOrWhiteSpace((string)serializedObject.Message))
            {
                // ExceptionCode is assigned from the dynamic value without a cast, so its
                // conversion to the property's type happens at runtime.
                throw new PsrServiceException((string)serializedObject.Message)
                {
                    ExceptionCode = serializedObject.ExceptionCode,
                    AdditionalData = (string)serializedObject.AdditionalData,
                    FaultCode = (string)serializedObject.FaultCode,
                    FaultNameSpace = (string)serializedObject.FaultNameSpace
                };
            }
        }
    }


}
