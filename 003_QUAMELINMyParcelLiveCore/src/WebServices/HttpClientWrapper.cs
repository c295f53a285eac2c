/*
 * Sends JSON requests to the app's API and turns replies into typed results or exceptions. Each
 * method appends its relative url to ApiBaseUrl, stamps headers through ConfigureRequest and
 * sends, then either deserialises the body or maps the failure status. GetAsync, PostAsync and
 * PutAsync share ReadResponseAsync. GetWithCustomErrorAsync throws the server's own message
 * instead, and DeleteAsync only checks the status.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.WebServices.Models;

namespace QUAMELIN.MyParcelLive.Core.WebServices
{
    /// <summary>
    /// Every call goes through one shared HttpClient, and each request carries its own key and
    /// token headers.
    /// </summary>
    public static class HttpClientWrapper
    {
        /// <summary>
        /// Read on every call, not cached, and joined to the relative url by plain concatenation
        /// with no separator added.
        /// </summary>
        private static string ApiBaseUrl => Configuration.AppConfig.ApiBaseUrl;
        
        /// <summary>
        /// Created once for the class and reused by every request; the handler allows only TLS 1.2
        /// and leaves certificate acceptance to ServicePointConfiguration.
        /// </summary>
        private static readonly HttpClient HttpClient = new HttpClient (new HttpClientHandler{
            SslProtocols = SslProtocols.Tls12,
            ServerCertificateCustomValidationCallback = ServicePointConfiguration.ValidateServerCertficate
        });

        public static async Task<TOut> GetAsync<TOut>(string url, string apiKey, string authToken)
        {
            var fullUrl = ApiBaseUrl + url;
            var request = ConfigureRequest (new HttpRequestMessage(HttpMethod.Get, fullUrl), apiKey, authToken);
            // The inner await sends and the outer reads the body; ConfigureAwait(false) lets both
            // continue without returning to the caller's context.
            return await ReadResponseAsync<TOut>(await HttpClient.SendAsync(request).ConfigureAwait(false)).ConfigureAwait(false);
        }

        public static async Task<TOut> GetWithCustomErrorAsync<TOut>(string url, string apiKey, string authToken)
        {
            var fullUrl = ApiBaseUrl + url;
            var request = ConfigureRequest (new HttpRequestMessage(HttpMethod.Get, fullUrl), apiKey, authToken);
            HttpResponseMessage response = await HttpClient.SendAsync(request).ConfigureAwait(false);
            // The body is read before the status check, so a failed reply's text is still
            // available for its error message.
            var responseAsText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                var message = JsonConvert.DeserializeObject<HttpCustomResponseMessage>(responseAsText);
                // If the error body deserialises to null, Message is null and the exception
                // carries the default text; a body that is not JSON throws from Newtonsoft
                // instead.
                throw new System.Exception(message?.Message);
            }

            return JsonConvert.DeserializeObject<TOut>(responseAsText);
        }

        public static async Task<TOut> PostAsync<TIn,TOut>(string url, TIn objectToSend, string apiKey, string authToken)
        {
            var fullUrl = ApiBaseUrl + url;
            // A null object gives an empty body, not the text null; the content type comes from
            // Strings.HttpContentType with UTF-8.
            var content = new StringContent(GetContentBody(objectToSend), Encoding.UTF8, Strings.HttpContentType);
            var request = ConfigureRequest (new HttpRequestMessage(HttpMethod.Post, fullUrl) { Content = content }, apiKey, authToken);
            return await ReadResponseAsync<TOut>(await HttpClient.SendAsync(request).ConfigureAwait(false)).ConfigureAwait(false);
        }

        public static async Task<TOut> PutAsync<TIn, TOut>(string url, TIn objectToSend, string apiKey, string authToken)
        {
            var fullUrl = ApiBaseUrl + url;
            var content = new StringContent(GetContentBody(objectToSend), Encoding.UTF8, Strings.HttpContentType);
            var request = ConfigureRequest (new HttpRequestMessage(HttpMethod.Put, fullUrl) { Content = content }, apiKey, authToken);
            return await ReadResponseAsync<TOut>(await HttpClient.SendAsync(request).ConfigureAwait(false)).ConfigureAwait(false);
        }
        
        public static async Task DeleteAsync<T>(string url, T objectToSend, string apiKey, string authToken)
        {
            var fullUrl = ApiBaseUrl + url;
            var message = ConfigureRequest (new HttpRequestMessage(HttpMethod.Delete, fullUrl) { Content = new StringContent(GetContentBody(objectToSend), Encoding.UTF8, Strings.HttpContentType) }, apiKey, authToken);
            var response = await HttpClient.SendAsync(message).ConfigureAwait(false);
            // No body is read: success returns, and any failure status throws.
            CheckForServerError(response);
        }

        /// <summary>
        /// Sets the headers on the new request itself, never on the shared client: Accept as the
        /// content type, followed by the key and token.
        /// </summary>
        private static HttpRequestMessage ConfigureRequest(HttpRequestMessage request, string apiKey, string authToken)
        {
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(Strings.HttpContentType));
            request.Headers.Add(Strings.APIKeyHeader, apiKey);
            request.Headers.Add(Strings.UserTokenHeader, authToken);
            return request;
        }

        private static string GetContentBody<TIn>(TIn objectToSend) => objectToSend == null ? string.Empty : JsonConvert.SerializeObject(objectToSend);

        private static async Task<TOut> ReadResponseAsync<TOut>(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                // On success the whole body is parsed as TOut; a JSON null body gives
                // default(TOut).
                return JsonConvert.DeserializeObject<TOut>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }

            // For a failure status this always throws, since every status lands in one of its
            // cases.
            HttpClientWrapper.CheckForServerError(response);
            return default(TOut);
        }

        /// <summary>
        ///     Checks the status code of the response and throws the appropriate exception
        /// </summary>
        /// <param name="response">HTTP response from the server</param>
        private static void CheckForServerError(HttpResponseMessage response)
        {
            // Success returns at once, so callers may pass any response.
            if (response.IsSuccessStatusCode)
            {
                return;
            }

            Exception ex;
            // 500 and 503 both become ServerUnavailableException, 400 passes the whole response to
            // ServerValidationException, and 401 keeps only the reason phrase. Any other failure,
            // such as 404, becomes ArgumentOutOfRangeException naming Content.
            switch (response.StatusCode)
            {
                case HttpStatusCode.ServiceUnavailable:
                    ex = new ServerUnavailableException();
                    break;
                case HttpStatusCode.InternalServerError:
                    ex = new ServerUnavailableException();
                    break;
                case HttpStatusCode.BadRequest:
                    ex = new ServerValidationException(response);
                    break;
                case HttpStatusCode.Unauthorized:
                    ex = new UnauthorisedException(response.ReasonPhrase);
                    break;
                default:
                    ex = new ArgumentOutOfRangeException(nameof(response.Content));
                    break;
            }

            throw ex;
        }
    }
}
