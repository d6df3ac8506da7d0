/*
 * Fetches news content for a language. GetNewsAsync posts a message with the configured game id, a
 * new GUID request id and the language code to the NewsServer base plus the news path, with a
 * checksum header keyed by the game key; the callback overload awaits it and passes on the result.
 */
using System;
using System.Threading.Tasks;
using Renvetra.Gems.Messages.News;
using Renvetra.Gems.Reponses.News;
using Renvetra.Gems.Utils;

namespace Renvetra.Gems.Services
{
    [Obsolete("Use Renvetra Platform (topaz) news instead")]
    public class News
    {
        public delegate void OnRequestCompleted(NewsContentResponse result);

        private readonly Configurations _config;
        private readonly HttpRequest _httpRequest;

        public News(Configurations config)
        {
            _config = config;
            _httpRequest = new HttpRequest(config);
        }

        public virtual async Task GetNewsAsync(string langCode, OnRequestCompleted callback)
        {
            var result = await GetNewsAsync(langCode);
            callback?.Invoke(result);
        }

        public virtual async Task<NewsContentResponse> GetNewsAsync(string langCode)
        {
            // PlayerID is fixed at "-1" here, so the request carries no player id from the caller.
            var newsMessage = new GetNewsMessage
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                LanguageCode = langCode
            };

            return await _httpRequest.PostRequest<NewsContentResponse>(ServerAPIUrl.NewsServer + ServerAPIUrl.GetNews,
                                   newsMessage, new ChecksumGenerator().GenerateChecksum(newsMessage, _config.GameKey));
        }
    }
}
