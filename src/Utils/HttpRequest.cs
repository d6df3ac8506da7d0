/*
 * Sends JSON requests and turns replies into response objects. PostRequest serializes the body
 * with Json.NET, adds the checksum header when one is given and appends the api-version query from
 * the shared configuration. GetRequestAsync does the same without a body or header. Each returns
 * null on HttpRequestException, a fresh T with only Error filled on a non-success status, and the
 * deserialized T on success.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Renvetra.Gems.Models.Base;
using Renvetra.Gems.Responses.Base;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Renvetra.Gems.Utils
{
    internal class HttpRequest
    {
        private readonly Configurations _config;
        private ILogger _logger;

        internal HttpRequest(Configurations config)
        {
            _config = config;

            var loggerFactory = new LoggerFactory();
            // Each instance builds its own LoggerFactory and a logger named after this class's
            // full name.
            _logger = loggerFactory.CreateLogger(typeof(HttpRequest).FullName);
        }

        /// <summary>
        /// T must derive from BasicResponse and have a parameterless constructor, so that an empty
        /// instance can carry the Error on failure.
        /// </summary>
        internal async Task<T> PostRequest<T>(string URL, object values, string checksumHeader)
            where T : BasicResponse, new()
        {
            // A new client is made per call, and it is disposed with its response on every return.
            var client = new HttpClient();
            var content = new StringContent(JsonConvert.SerializeObject(values), Encoding.UTF8,
                "application/json");

            var responseObj = new T();
            HttpResponseMessage response;

            try
            {
                _logger.LogInformation("POST Request: " + URL + "?api-version=" + _config.APIVersion);
                // A null or empty checksum sends the request without the header at all.
                if (!string.IsNullOrEmpty(checksumHeader))
                    client.DefaultRequestHeaders.Add("Checksum", checksumHeader);

                // For example, a base address, the path "/News/GetAll" and version "1.0" give base
                // + "/News/GetAll?api-version=1.0".
                response = await client.PostAsync(URL + "?api-version=" + _config.APIVersion, content);
            }
            catch (HttpRequestException ex)
            {
                _logger.LogCritical(ex.StackTrace);
                client.Dispose();
                return null;
            }


            // The body is read before the status check so that the same text can be parsed as
            // either an Error or a T.
            var responseString = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                // Only HttpRequestException is caught, so other exceptions propagate to the caller.
                responseObj.Error = JsonConvert.DeserializeObject<Error>(responseString);
                _logger.LogError("Error Return Value: \n" + JsonConvert.SerializeObject(responseObj));
                response.Dispose();
                client.Dispose();
                return responseObj;
            }

            _logger.LogInformation("Return Value: \n" + responseString);
            response.Dispose();
            client.Dispose();
            // Deserializing after disposal works because responseString is already a separate
            // string.
            return JsonConvert.DeserializeObject<T>(responseString);
        }

        /// <summary>
        /// Mirrors PostRequest's three outcomes, but sends no body and no checksum header.
        /// </summary>
        internal async Task<T> GetRequestAsync<T>(string URL) where T : BasicResponse, new()
        {
            var client = new HttpClient();

            var responseObj = new T();
            HttpResponseMessage response;

            try
            {
                _logger.LogInformation("GET Request: " + URL + "?api-version=" + _config.APIVersion);
                response = await client.GetAsync(URL + "?api-version=" + _config.APIVersion);
            }
            catch (HttpRequestException ex)
            {
                _logger.LogCritical(ex.StackTrace);
                client.Dispose();
                return null;
            }

            var responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                responseObj.Error = JsonConvert.DeserializeObject<Error>(responseString);
                _logger.LogError("Error Return Value: \n" + JsonConvert.SerializeObject(responseObj));
                response.Dispose();
                client.Dispose();
                return responseObj;
            }

            _logger.LogInformation("Return Value: \n" + responseString);
            response.Dispose();
            client.Dispose();
            return JsonConvert.DeserializeObject<T>(responseString);
        }
    }
}
